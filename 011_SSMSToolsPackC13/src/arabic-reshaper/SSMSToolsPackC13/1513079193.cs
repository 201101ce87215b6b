/*
 * Implements a small WinForms control that shows a picture box beside a bordered panel, swaps the
 * picture between two resource bitmaps for an active or inactive state, puts one tooltip text on
 * itself and both children, and stores a zoom value. Every instance method except Dispose runs its
 * body inside the same PostSharp-style wrapper: OnEntry, then the body, then OnException if the
 * body throws, and OnExit in a finally block. Each wrapped method uses its own processor aspect
 * from ControlMethodAspects. The handler's FlowBehavior decides whether an exception is rethrown,
 * replaced or swallowed. The child controls exist only after the constructor's InitializeComponent
 * call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.Properties;

internal sealed partial class ToggleImageControl : UserControl
{
    /// <summary>
    /// Last text passed to SetToolTipText and returned by GetToolTipText; null until it is first
    /// set.
    /// </summary>
    private string toolTipText;

    /// <summary>
    /// Holds whatever value is passed in, with no range check; it is 0 until ApplyZoomLevel sets
    /// it.
    /// </summary>
    private double zoomLevel;

    /// <summary>
    /// Container that owns the tooltip, so disposing it in Dispose also disposes the tooltip.
    /// </summary>
    private IContainer components;

    private PictureBox pictureBox;

    private Panel panel;

    /// <summary>
    /// One tooltip registered on the control and on both children, so hovering over any of them
    /// shows the same text.
    /// </summary>
    private ToolTip toolTip;

    /// <summary>
    /// The static constructor runs once, before the first instance is built or a static member is
    /// used, so ControlMethodAspects.Reset always runs before any wrapped method is entered.
    /// </summary>
    [DebuggerAspectGeneratedCode]
    static ToggleImageControl()
    {
        ControlMethodAspects.Reset();
    }

    internal ToggleImageControl()
    {
        // The aspect gets no arguments here; OnEntry runs before any child control exists.
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ControlMethodAspects.ProcessorAspectOne.OnEntry(methodExecutionArgs);
        try
        {
            InitializeComponent();
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectOne.OnException(methodExecutionArgs);
            // Default rethrows with throw;, which keeps the original stack trace. Continue and
            // Return swallow the error and leave the control partly built. ThrowException throws
            // whatever exception the handler left in the args.
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectOne.OnExit(methodExecutionArgs);
        }
    }

    internal double GetZoomLevel()
    {
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ControlMethodAspects.ProcessorAspectTwo.OnEntry(methodExecutionArgs);
        // Stays 0 if the body fails and the handler picks Continue.
        double result = default(double);
        try
        {
            result = zoomLevel;
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectTwo.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    // Return takes the result from ReturnValue, which must hold a boxed double; if
                    // it is null, the unboxing cast throws a NullReferenceException.
                    result = (double)methodExecutionArgs.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectTwo.OnExit(methodExecutionArgs);
        }
        return result;
    }

    private void SetZoomLevel(double value)
    {
        // The value is boxed into the arguments so the aspect can inspect it on entry.
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<double> { Arg0 = value });
        ControlMethodAspects.ProcessorAspectThree.OnEntry(methodExecutionArgs);
        try
        {
            zoomLevel = value;
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectThree.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectThree.OnExit(methodExecutionArgs);
        }
    }

    internal void ApplyZoomLevel(double value)
    {
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<double> { Arg0 = value });
        ControlMethodAspects.ProcessorAspectFour.OnEntry(methodExecutionArgs);
        try
        {
            // The field is stored before f runs, so f sees the new value. SetZoomLevel's own
            // aspect entry and exit run nested inside this method's aspect.
            SetZoomLevel(value);
            f();
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectFour.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectFour.OnExit(methodExecutionArgs);
        }
    }

    internal string GetToolTipText()
    {
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ControlMethodAspects.ProcessorAspectFive.OnEntry(methodExecutionArgs);
        // Stays null if the body fails and the handler picks Continue without setting a return
        // value.
        string result = null;
        try
        {
            result = toolTipText;
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectFive.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    // A null ReturnValue casts to a null string without error, unlike the double
                    // getter.
                    result = (string)methodExecutionArgs.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectFive.OnExit(methodExecutionArgs);
        }
        return result;
    }

    internal void SetToolTipText(string text)
    {
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<string> { Arg0 = text });
        ControlMethodAspects.ProcessorAspectSix.OnEntry(methodExecutionArgs);
        try
        {
            // The field is written first, so GetToolTipText returns the new text even if a
            // SetToolTip call then throws and the handler swallows it.
            toolTipText = text;
            toolTip.SetToolTip(pictureBox, toolTipText);
            toolTip.SetToolTip(panel, toolTipText);
            // Registering this control as well covers the areas outside the two children.
            toolTip.SetToolTip(this, toolTipText);
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectSix.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectSix.OnExit(methodExecutionArgs);
        }
    }

    internal void SetIconActive(bool active)
    {
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<bool> { Arg0 = active });
        ControlMethodAspects.ProcessorAspectEight.OnEntry(methodExecutionArgs);
        try
        {
            if (active)
            {
                // pictureBox uses AutoSize mode, so it resizes to whichever bitmap it is given.
                // For example, switching between bitmaps of different sizes changes its bounds.
                pictureBox.Image = Resources.GetBitmapM();
            }
            else
            {
                pictureBox.Image = Resources.GetBitmapN();
            }
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectEight.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectEight.OnExit(methodExecutionArgs);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The components container exists only after InitializeComponent has run; when Dispose is
        // called from a finalizer, disposing is false and managed children are left alone.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the children and adds them to the control between SuspendLayout and
    /// ResumeLayout(false), so layout does not run for each property change. The picture box's
    /// BeginInit/EndInit pair brackets its setup. Both children are anchored to the top right so
    /// they keep their distance from the right edge when the control is resized. The tooltip is
    /// created with the components container as its owner.
    /// </summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ControlMethodAspects.ProcessorAspectNine.OnEntry(methodExecutionArgs);
        try
        {
            components = new Container();
            pictureBox = new PictureBox();
            panel = new Panel();
            toolTip = new ToolTip(components);
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.CausesValidation = false;
            base.Controls.Add(panel);
            base.Controls.Add(pictureBox);
            DoubleBuffered = true;
            base.Name = "FormattedStatebar";
            base.Size = new Size(104, 262);
            pictureBox.BackColor = Color.White;
            pictureBox.Location = new Point(8, 8);
            pictureBox.Name = "pic";
            pictureBox.Size = new Size(19, 19);
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox.TabIndex = 1;
            pictureBox.TabStop = false;
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel.BackColor = Color.White;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Location = new Point(110, 8);
            panel.Name = "p";
            panel.Size = new Size(30, 19);
            panel.TabIndex = 8;
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
        }
        catch (Exception exception)
        {
            methodExecutionArgs.Exception = exception;
            ControlMethodAspects.ProcessorAspectNine.OnException(methodExecutionArgs);
            switch (methodExecutionArgs.FlowBehavior)
            {
                default:
                    throw;
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    methodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw methodExecutionArgs.Exception;
            }
        }
        finally
        {
            ControlMethodAspects.ProcessorAspectNine.OnExit(methodExecutionArgs);
        }
    }
}
