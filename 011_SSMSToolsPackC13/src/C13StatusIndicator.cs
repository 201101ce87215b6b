/*
 * Builds a Windows Forms control that shows a colored status strip beside a text box, with each
 * constructor and InitializeComponent wrapped in PostSharp MethodExecutionArgs tracing through
 * BbAspectBindings. The parameterized constructor first lays out the child controls, then chooses
 * a color from the ratio, applies it to the indicator and top bar, puts the scaled ratio in a
 * tooltip and writes caption and details into the text box. The default constructor passes a table
 * value and empty strings to it.
 */
#pragma warning disable 1591

using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class C13StatusIndicator : UserControl
{
	private global::System.ComponentModel.IContainer components;
	
	private Panel indicatorPanel;
	
	private ToolTip toolTip;
	
	private RichTextBox messageTextBox;
	
	private Panel topBarPanel;
	
	private Panel separatorPanel;
	
	private Panel contentPanel;
	
	[global::PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode]
	static C13StatusIndicator()
	{
		// Runs once, before any instance constructor and so before any tracing call on
		// BbAspectBindings.
		BbAspectBindings.Empty();
	}
	
	/// <summary>
	/// Constructor chaining runs the parameterized constructor, with its own tracing, before this
	/// body, so only entry and exit tracing happen here.
	/// </summary>
	public C13StatusIndicator() : 
			this(TableAccessor.DoubleAt(2), "", "")
	{
        Arguments arguments = Arguments.Empty;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        BbAspectBindings.DefaultConstructorTracing.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            BbAspectBindings.DefaultConstructorTracing.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                // Continue and Return both clear the exception and end construction quietly,
                // keeping whatever fields were already set.
                case FlowBehavior.Continue:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    {
                        throw executionArgs.Exception;
                    }
                default:
                    {
                        // Rethrows the original exception when the aspect sets no known flow
                        // behavior.
                        throw;
                    }
            }
        }
        finally
        {
            BbAspectBindings.DefaultConstructorTracing.OnExit(executionArgs);
        }
	}

    public C13StatusIndicator(double ratio, string caption, string details)
    {
        Arguments<double, string, string> arguments = new Arguments<double, string, string>();
        arguments.Arg0 = ratio;
        arguments.Arg1 = caption;
        arguments.Arg2 = details;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        BbAspectBindings.ParameterizedConstructorTracing.OnEntry(executionArgs);
        try
        {
            this.InitializeComponent();

            Color statusColor = Color.DarkGreen;

            // Values below DoubleAt(6) give red, values from DoubleAt(6) up to DoubleAt(3) give
            // orange, and all other values stay green; a NaN ratio fails both tests and stays
            // green.
            if (ratio < TableAccessor.DoubleAt(6))
            {
                statusColor = Color.DarkRed;
            }
            else if (ratio >= TableAccessor.DoubleAt(6) && ratio < TableAccessor.DoubleAt(3))
            {
                statusColor = Color.DarkOrange;
            }

            // The product is formatted with the current culture, then the table string is
            // appended.
            this.toolTip.SetToolTip(this.indicatorPanel, string.Concat((ratio * TableAccessor.DoubleAt(8)).ToString(), StringTable.fh(11294)));

            this.indicatorPanel.BackColor = statusColor;
            this.topBarPanel.BackColor = statusColor;
            // string.Concat treats a null caption or details as empty, so null input still gives
            // the two line breaks.
            this.messageTextBox.Text = string.Concat(caption, Environment.NewLine, Environment.NewLine, details);

        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            BbAspectBindings.ParameterizedConstructorTracing.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    {
                        throw executionArgs.Exception;
                    }
                default:
                    {
                        throw;
                    }
            }
        }
        finally
        {
            BbAspectBindings.ParameterizedConstructorTracing.OnExit(executionArgs);
        }
    }
	
	/// <summary>
	/// components owns the ToolTip, so disposing it releases the tooltip; the base call disposes
	/// the child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Creates and configures all child controls with layout suspended, nests the text box and top
	/// bar inside contentPanel, adds the three panels to the control, and then resumes layout. It
	/// must run before the constructor sets colors, because those fields are null until then.
	/// </summary>
	private void InitializeComponent()
	{
        Arguments arguments = Arguments.Empty;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        BbAspectBindings.MethodATracing.OnEntry(executionArgs);
        try
        {
            this.components = new global::System.ComponentModel.Container();
            this.indicatorPanel = new Panel();
            this.toolTip = new ToolTip(this.components);
            this.messageTextBox = new RichTextBox();
            this.topBarPanel = new Panel();
            this.separatorPanel = new Panel();
            this.contentPanel = new Panel();

            this.contentPanel.SuspendLayout();

            this.SuspendLayout();

            this.indicatorPanel.BackColor = Color.Black;
            this.indicatorPanel.Dock = (DockStyle)TableAccessor.IntAt(7);
            this.indicatorPanel.Location = new Point(TableAccessor.IntAt(349), TableAccessor.IntAt(1));
            this.indicatorPanel.Name = StringTable.fh(12170);
            this.indicatorPanel.Size = new Size(TableAccessor.IntAt(42), TableAccessor.IntAt(200));
            this.indicatorPanel.TabIndex = TableAccessor.IntAt(41);

            this.messageTextBox.BackColor = Color.White;
            this.messageTextBox.BorderStyle = (BorderStyle)TableAccessor.IntAt(0);
            this.messageTextBox.DetectUrls = TableAccessor.IntAt(0) != 0;
            this.messageTextBox.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(4));
            this.messageTextBox.Name = StringTable.fh(11296);
            this.messageTextBox.ReadOnly = TableAccessor.IntAt(1) != 0;
            this.messageTextBox.Size = new Size(TableAccessor.IntAt(349), TableAccessor.IntAt(135));
            this.messageTextBox.TabIndex = TableAccessor.IntAt(42);
            this.messageTextBox.Text = StringTable.fh(11347);

            this.toolTip.InitialDelay = TableAccessor.IntAt(65);
            this.toolTip.ReshowDelay = TableAccessor.IntAt(63);
            this.messageTextBox.Anchor = (AnchorStyles)TableAccessor.IntAt(24);

            this.toolTip.AutoPopDelay = TableAccessor.IntAt(338);

            this.topBarPanel.BackColor = Color.Black;
            this.topBarPanel.Dock = (DockStyle)TableAccessor.IntAt(1);
            this.topBarPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
            this.topBarPanel.Name = StringTable.fh(11391);
            this.topBarPanel.Size = new Size(TableAccessor.IntAt(349), TableAccessor.IntAt(4));
            this.topBarPanel.TabIndex = TableAccessor.IntAt(42);

            this.separatorPanel.BackColor = Color.White;
            this.separatorPanel.Dock = (DockStyle)TableAccessor.IntAt(1);
            this.separatorPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
            this.separatorPanel.Name = StringTable.fh(11366);
            this.separatorPanel.Size = new Size(TableAccessor.IntAt(350), TableAccessor.IntAt(1));
            this.separatorPanel.TabIndex = TableAccessor.IntAt(30);

            this.contentPanel.BackColor = SystemColors.Control;
            this.contentPanel.Controls.Add(this.messageTextBox);
            this.contentPanel.Controls.Add(this.topBarPanel);
            this.contentPanel.Dock = (DockStyle)TableAccessor.IntAt(22);
            this.contentPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(1));
            this.contentPanel.Name = StringTable.fh(11382);
            this.contentPanel.Size = new Size(TableAccessor.IntAt(349), TableAccessor.IntAt(200));
            this.contentPanel.TabIndex = TableAccessor.IntAt(49);

            this.AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
            this.AutoScaleMode = (AutoScaleMode)TableAccessor.IntAt(1);
            this.BackColor = Color.White;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.indicatorPanel);
            this.Controls.Add(this.separatorPanel);
            this.Name = StringTable.fh(11318);
            this.Size = new Size(TableAccessor.IntAt(350), TableAccessor.IntAt(201));
            this.contentPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
            this.ResumeLayout(TableAccessor.IntAt(0) != 0);
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            BbAspectBindings.MethodATracing.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    {
                        throw executionArgs.Exception;
                    }
                default:
                    {
                        throw;
                    }
            }
        }
        finally
        {
            BbAspectBindings.MethodATracing.OnExit(executionArgs);
        }
	}
}
