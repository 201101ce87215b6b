/*
 * A Windows Forms user control that shows a clickable title above a block of wrapped text, and
 * opens a stored URL when the title is clicked. The constructor builds the child controls through
 * InitializeComponent, then sizes the header and the whole control to fit the given title and
 * text. Every method except Dispose uses the same PostSharp aspect pattern: OnEntry runs first,
 * then the body. On an error, OnException sets a FlowBehavior that decides whether the error is
 * swallowed or rethrown, and OnExit runs in a finally block.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class C12LinkNoticeControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Set by the constructor and read by OnLinkClicked.
    /// </summary>
    private string url;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.LinkLabel linkLabel;
    private System.Windows.Forms.Panel textPanel;
    private System.Windows.Forms.Label textLabel;

    /// <summary>
    /// Runs once, before the first instance is created or any static member of the type is used.
    /// </summary>
    static C12LinkNoticeControl()
    {
        ToolbarEventAspects.Placeholder();
    }

    public C12LinkNoticeControl(string title, string url, string text)
        : base()
    {
        Arguments<string, string, string> arguments = new Arguments<string, string, string>();
        arguments.Arg0 = title;
        arguments.Arg1 = url;
        arguments.Arg2 = text;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        ToolbarEventAspects.OpenAspect.OnEntry(executionArgs);
        try
        {
            // The child controls must exist before the lines below assign their text and sizes.
            this.InitializeComponent();
            this.url = url;
            this.linkLabel.Text = title;
            // The header is as tall as the link label plus a fixed margin taken from the constant
            // table.
            this.headerPanel.Height = this.linkLabel.Height + ConstantLookup.GetInt(119);
            this.textLabel.Text = text;
            // Capping the width makes the auto-sized label wrap. The cap is the control width less
            // the label's left offset and a margin, so the height read on the next line reflects
            // the wrapped text.
            this.textLabel.MaximumSize = new Size(this.Width - this.textLabel.Left - ConstantLookup.GetInt(41), ConstantLookup.GetInt(0));
            this.Height = this.headerPanel.Height + this.textLabel.Height;
        }
        catch (System.Exception ex)
        {
            executionArgs.Exception = ex;
            ToolbarEventAspects.OpenAspect.OnException(executionArgs);
            // Continue and Return both clear the exception and leave quietly. ThrowException
            // throws whatever exception the handler left in the args, which may differ from the
            // caught one. Any other value rethrows the original with its stack trace.
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            // OnExit runs on every path, including the early return and the rethrows.
            ToolbarEventAspects.OpenAspect.OnExit(executionArgs);
        }
    }

    private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Arguments<object, LinkLabelLinkClickedEventArgs> arguments = new Arguments<object, LinkLabelLinkClickedEventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        ToolbarEventAspects.CloseAspect.OnEntry(executionArgs);
        try
        {
            // Hands the stored URL to the shell. Any exception it raises goes to
            // CloseAspect.OnException.
            Process.Start(this.url);
        }
        catch (System.Exception ex)
        {
            executionArgs.Exception = ex;
            ToolbarEventAspects.CloseAspect.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ToolbarEventAspects.CloseAspect.OnExit(executionArgs);
        }
    }

    /// <summary>
    /// Shared MouseDown handler for both panels and the text label, so a press anywhere on the
    /// control except the link reaches it.
    /// </summary>
    private void OnPanelMouseDown(object sender, MouseEventArgs e)
    {
        Arguments<object, MouseEventArgs> arguments = new Arguments<object, MouseEventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        ToolbarEventAspects.StartAspect.OnEntry(executionArgs);
        try
        {
            // Acts only for the mouse button whose value matches the constant. Any other button
            // does nothing.
            if ((int)e.Button == ConstantLookup.GetInt(211))
            {
                OperatorPair.e();
                // Uses the parent form's handle, so the control must be hosted on a form when this
                // runs.
                OperatorPair.c(this.ParentForm.Handle, ConstantLookup.GetInt(141), ConstantLookup.GetInt(4), ConstantLookup.GetInt(0));
            }
        }
        catch (System.Exception ex)
        {
            executionArgs.Exception = ex;
            ToolbarEventAspects.StartAspect.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ToolbarEventAspects.StartAspect.OnExit(executionArgs);
        }
    }

    /// <summary>
    /// The component container is released only on explicit disposal, not from a finalizer. The
    /// base class then frees the control itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the panels and labels and suspends layout while it sets docking, colors, fonts and
    /// sizes. It also wires the MouseDown and LinkClicked handlers and adds both panels to the
    /// control before resuming layout.
    /// </summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
        ToolbarEventAspects.StopAspect.OnEntry(executionArgs);
        try
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.textPanel = new System.Windows.Forms.Panel();
            this.textLabel = new System.Windows.Forms.Label();
            this.headerPanel.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.SuspendLayout();
            this.headerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.headerPanel.Controls.Add(this.linkLabel);
            this.headerPanel.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(1);
            this.headerPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
            this.headerPanel.Name = StringTable.fi(57408);
            this.headerPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(279));
            this.headerPanel.TabIndex = ConstantLookup.GetInt(0);
            this.headerPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnPanelMouseDown);
            this.linkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
            this.linkLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
            this.linkLabel.BackColor = System.Drawing.SystemColors.Control;
            this.linkLabel.DisabledLinkColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
            this.linkLabel.Font = new System.Drawing.Font(StringTable.fi(57592), ConstantLookup.GetFloat(9), (System.Drawing.FontStyle)ConstantLookup.GetInt(0), (System.Drawing.GraphicsUnit)ConstantLookup.GetInt(8), (byte)ConstantLookup.GetInt(57));
            this.linkLabel.LinkColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
            this.linkLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(44));
            this.linkLabel.Name = StringTable.fi(57520);
            this.linkLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(150), ConstantLookup.GetInt(27));
            this.linkLabel.TabIndex = ConstantLookup.GetInt(1);
            this.linkLabel.TabStop = ConstantLookup.GetInt(1) != 0;
            this.linkLabel.Text = StringTable.fi(57430);
            this.linkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            this.textPanel.BackColor = System.Drawing.SystemColors.Control;
            this.textPanel.Controls.Add(this.textLabel);
            this.textPanel.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(22);
            this.textPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(279));
            this.textPanel.Name = StringTable.fi(57417);
            this.textPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(196));
            this.textPanel.TabIndex = ConstantLookup.GetInt(1);
            this.textPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnPanelMouseDown);
            this.textLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
            this.textLabel.BackColor = System.Drawing.SystemColors.Control;
            this.textLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(60), ConstantLookup.GetInt(0));
            this.textLabel.Name = StringTable.fi(57495);
            this.textLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(184), ConstantLookup.GetInt(28));
            this.textLabel.TabIndex = ConstantLookup.GetInt(0);
            this.textLabel.Text = StringTable.fi(57435);
            this.textLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnPanelMouseDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ConstantLookup.GetInt(1);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.textPanel);
            this.Controls.Add(this.headerPanel);
            this.Name = StringTable.fi(57517);
            this.Size = new System.Drawing.Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(164));
            this.headerPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
            this.headerPanel.PerformLayout();
            this.textPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
            this.textPanel.PerformLayout();
            this.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        }
        catch (System.Exception ex)
        {
            executionArgs.Exception = ex;
            ToolbarEventAspects.StopAspect.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    {
                        executionArgs.Exception = null;
                        return;
                    }
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ToolbarEventAspects.StopAspect.OnExit(executionArgs);
        }
    }
}
