using System;
using PostSharp.Aspects.Internals;

partial class PanelForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private void PanelForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        Arguments<object, System.Windows.Forms.KeyEventArgs> __psArguments = new Arguments<object, System.Windows.Forms.KeyEventArgs>();
        __psArguments.Arg0 = sender;
        __psArguments.Arg1 = e;
        PostSharp.Aspects.MethodExecutionArgs __psAspectArgs = new PostSharp.Aspects.MethodExecutionArgs(null, __psArguments);

        ProbeTraceBindings.Trace02.OnEntry(__psAspectArgs);
        try
        {
            if ((int)e.KeyCode == ResourceTables.IntAt(119))
            {
                Close();
            }
        }
        catch (System.Exception exception)
        {
            __psAspectArgs.Exception = exception;
            ProbeTraceBindings.Trace02.OnException(__psAspectArgs);
            switch (__psAspectArgs.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    __psAspectArgs.Exception = null;
                    return;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __psAspectArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ProbeTraceBindings.Trace02.OnExit(__psAspectArgs);
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        PostSharp.Aspects.MethodExecutionArgs __psAspectArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);

        ProbeTraceBindings.Trace03.OnEntry(__psAspectArgs);
        try
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.C10PreferencesPanel = new HighlightViewer();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(ResourceTables.IntAt(0), ResourceTables.IntAt(102), ResourceTables.IntAt(103));
            this.panel1.Dock = (System.Windows.Forms.DockStyle)ResourceTables.IntAt(4);
            this.panel1.Location = new System.Drawing.Point(ResourceTables.IntAt(0), ResourceTables.IntAt(289));
            this.panel1.Margin = new System.Windows.Forms.Padding(ResourceTables.IntAt(4));
            this.panel1.Name = StringLookup.fg(13004);
            this.panel1.Size = new System.Drawing.Size(ResourceTables.IntAt(290), ResourceTables.IntAt(17));
            this.panel1.TabIndex = ResourceTables.IntAt(105);
            // 
            // C10PreferencesPanel
            // 
            this.C10PreferencesPanel.Dock = (System.Windows.Forms.DockStyle)ResourceTables.IntAt(17);
            this.C10PreferencesPanel.Location = new System.Drawing.Point(ResourceTables.IntAt(0), ResourceTables.IntAt(0));
            this.C10PreferencesPanel.Name = StringLookup.fg(12939);
            this.C10PreferencesPanel.Size = new System.Drawing.Size(ResourceTables.IntAt(290), ResourceTables.IntAt(289));
            this.C10PreferencesPanel.TabIndex = ResourceTables.IntAt(108);
            // 
            // PanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ResourceTables.IntAt(1);
            ClientSize = new System.Drawing.Size(ResourceTables.IntAt(290), ResourceTables.IntAt(291));
            this.Controls.Add(this.C10PreferencesPanel);
            this.Controls.Add(this.panel1);
            KeyPreview = ResourceTables.IntAt(1) != 0;
            this.Name = StringLookup.fg(13012);
            ShowIcon = ResourceTables.IntAt(0) != 0;
            StartPosition = (System.Windows.Forms.FormStartPosition)ResourceTables.IntAt(1);
            this.Text = StringLookup.fg(13024);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PanelForm_KeyDown);
            this.ResumeLayout(ResourceTables.IntAt(0) != 0);
        }
        catch (System.Exception exception)
        {
            __psAspectArgs.Exception = exception;
            ProbeTraceBindings.Trace03.OnException(__psAspectArgs);
            switch (__psAspectArgs.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    __psAspectArgs.Exception = null;
                    return;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __psAspectArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ProbeTraceBindings.Trace03.OnExit(__psAspectArgs);
        }
    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private HighlightViewer C10PreferencesPanel;
}
