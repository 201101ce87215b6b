/*
 * Builds a small notice control: a link label in one panel above a wrapped text label in another,
 * with its height fitted to both. Clicking the link hands the stored URL to Process.Start. A
 * mouse-down on either panel or on the text label releases mouse capture and sends a message to
 * the parent form's window. Every method except Dispose runs inside trace hooks: OnEntry first,
 * OnException on failure, OnExit always.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;


public class LinkNoticeControl : UserControl
{
    /// <summary>
    /// Set by the constructor and read by OnLinkClicked when the link is clicked.
    /// </summary>
    private string url;
    /// <summary>
    /// Dispose releases this container only when it is non-null.
    /// </summary>
    private IContainer components;
    private Panel linkPanel;
    private LinkLabel linkLabel;
    private Panel textPanel;
    private Label textLabel;

    public LinkNoticeControl(string linkText, string url, string noticeText)
    {
        // Packs the constructor arguments so the trace hooks can see them.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, new Arguments<string, string, string> { Arg0 = linkText, Arg1 = url, Arg2 = noticeText });
        MouseEventTraceAspects.ConstructorTrace.OnEntry(executionArgs);
        try
        {
            // Must run first, because it creates the child controls that the next lines use.
            this.InitializeComponent();
            // Caps the auto-sized label's width to the space right of its left edge, so long
            // notice text wraps instead of widening the control.
            this.textLabel.MaximumSize = new System.Drawing.Size(this.Width - this.textLabel.Left - TableAccessor.IntAt(41), TableAccessor.IntAt(0));
            this.linkLabel.Text = linkText;
            this.url = url;
            this.textLabel.Text = noticeText;
            // Heights are set after the texts so the auto-sized labels have already been measured;
            // total height is the link panel plus the text label.
            this.linkPanel.Height = this.linkLabel.Height + TableAccessor.IntAt(119);
            this.Height = this.linkPanel.Height + this.textLabel.Height;
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            MouseEventTraceAspects.ConstructorTrace.OnException(executionArgs);
            // Continue and Return swallow the exception; ThrowException throws the exception held
            // in the args, which OnException may have replaced; any other value rethrows the
            // original.
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            // Runs on success and on failure alike.
            MouseEventTraceAspects.ConstructorTrace.OnExit(executionArgs);
        }
    }

    private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, new Arguments<object, LinkLabelLinkClickedEventArgs> { Arg0 = sender, Arg1 = e });
        MouseEventTraceAspects.LinkClickedTrace.OnEntry(executionArgs);
        try
        {
            // Any failure to start the URL goes through OnException.
            Process.Start(this.url);
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            MouseEventTraceAspects.LinkClickedTrace.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MouseEventTraceAspects.LinkClickedTrace.OnExit(executionArgs);
        }
    }

    private void OnPanelMouseDown(object sender, MouseEventArgs e)
    {
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, new Arguments<object, MouseEventArgs> { Arg0 = sender, Arg1 = e });
        MouseEventTraceAspects.MouseHandlerTrace.OnEntry(executionArgs);
        try
        {
            // Returns at once for any button other than the one read from the table.
            if ((int)e.Button != TableAccessor.IntAt(211))
                return;
            // Capture is released before the message goes to the parent form; a null ParentForm
            // would throw into the OnException path.
            OperatorPair.ReleaseCapture();
            OperatorPair.SendMessage(this.ParentForm.Handle, TableAccessor.IntAt(141), TableAccessor.IntAt(4), TableAccessor.IntAt(0));
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            MouseEventTraceAspects.MouseHandlerTrace.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MouseEventTraceAspects.MouseHandlerTrace.OnExit(executionArgs);
        }
    }

    /// <summary>
    /// Not wrapped in trace hooks, unlike the other methods.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The two panels and the text label share OnPanelMouseDown as their mouse-down handler.
    /// </summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        MouseEventTraceAspects.PlainHandlerTrace.OnEntry(executionArgs);
        try
        {
            this.linkPanel = new Panel();
            this.linkLabel = new LinkLabel();
            this.textPanel = new Panel();
            this.textLabel = new Label();
            this.linkPanel.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.SuspendLayout();
            this.linkPanel.BackColor = System.Drawing.SystemColors.Control;
            this.linkPanel.Controls.Add(this.linkLabel);
            this.linkPanel.Dock = (DockStyle)TableAccessor.IntAt(1);
            this.linkPanel.Location = new System.Drawing.Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
            this.linkPanel.Name = StringTable.Get(36171);
            this.linkPanel.Size = new System.Drawing.Size(TableAccessor.IntAt(109), TableAccessor.IntAt(279));
            this.linkPanel.TabIndex = TableAccessor.IntAt(0);
            this.linkPanel.MouseDown += new MouseEventHandler(this.OnPanelMouseDown);
            this.linkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
            this.linkLabel.AutoSize = TableAccessor.IntAt(1) != 0;
            this.linkLabel.BackColor = System.Drawing.SystemColors.Control;
            this.linkLabel.DisabledLinkColor = System.Drawing.Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
            this.linkLabel.Font = new System.Drawing.Font(StringTable.Get(36346), TableAccessor.SingleAt(9), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
            this.linkLabel.LinkColor = System.Drawing.Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
            this.linkLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(44), TableAccessor.IntAt(44));
            this.linkLabel.Name = StringTable.Get(36118);
            this.linkLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(150), TableAccessor.IntAt(27));
            this.linkLabel.TabIndex = TableAccessor.IntAt(1);
            this.linkLabel.TabStop = TableAccessor.IntAt(1) != 0;
            this.linkLabel.Text = StringTable.Get(36176);
            this.linkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
            this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            this.textPanel.BackColor = System.Drawing.SystemColors.Control;
            this.textPanel.Controls.Add(this.textLabel);
            this.textPanel.Dock = (DockStyle)TableAccessor.IntAt(22);
            this.textPanel.Location = new System.Drawing.Point(TableAccessor.IntAt(0), TableAccessor.IntAt(279));
            this.textPanel.Name = StringTable.Get(36113);
            this.textPanel.Size = new System.Drawing.Size(TableAccessor.IntAt(109), TableAccessor.IntAt(196));
            this.textPanel.TabIndex = TableAccessor.IntAt(1);
            this.textPanel.MouseDown += new MouseEventHandler(this.OnPanelMouseDown);
            this.textLabel.AutoSize = TableAccessor.IntAt(1) != 0;
            this.textLabel.BackColor = System.Drawing.SystemColors.Control;
            this.textLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(60), TableAccessor.IntAt(0));
            this.textLabel.Name = StringTable.Get(36149);
            this.textLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(184), TableAccessor.IntAt(28));
            this.textLabel.TabIndex = TableAccessor.IntAt(0);
            this.textLabel.Text = StringTable.Get(36189);
            this.textLabel.MouseDown += new MouseEventHandler(this.OnPanelMouseDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)TableAccessor.IntAt(1);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.textPanel);
            this.Controls.Add(this.linkPanel);
            this.Name = StringTable.Get(36134);
            this.Size = new System.Drawing.Size(TableAccessor.IntAt(109), TableAccessor.IntAt(164));
            this.linkPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
            this.linkPanel.PerformLayout();
            this.textPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
            this.textPanel.PerformLayout();
            this.ResumeLayout(TableAccessor.IntAt(0) != 0);
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            MouseEventTraceAspects.PlainHandlerTrace.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MouseEventTraceAspects.PlainHandlerTrace.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static LinkNoticeControl()
    {
        // Runs once, before the first instance is built.
        MouseEventTraceAspects.Anchor();
    }
}
