/*
 * Shows a caller-supplied message in a form that has a title label and one OK button. The
 * constructor, TitleLabel_MouseDown and InitializeComponent share one wrapping: OnEntry, then
 * OnException with a FlowBehavior switch in the catch, then OnExit in finally. The constructor
 * also passes message in its Arguments so those calls receive it. InitializeComponent wires the
 * title label's MouseDown to TitleLabel_MouseDown, and the static constructor calls
 * MethodBindingSet08.Initialize once, before first use.
 */
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class MessageForm : Form
{
    private IContainer components;
    private Label messageLabel;
    private Panel buttonPanel;
    private Button okButton;
    private Panel borderPanel;
    private Label titleLabel;
    private Panel messagePanel;

    public MessageForm(string message)
    {
        MethodExecutionArgs args = new MethodExecutionArgs((object)null, (Arguments)new Arguments<string>()
        {
            Arg0 = message
        });
        MethodBindingSet08.b.OnEntry(args);
        try
        {
            this.InitializeComponent();
            // Set only after InitializeComponent has created the label. A null message leaves the
            // label empty, since WinForms turns a null Text into "".
            this.messageLabel.Text = message;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodBindingSet08.b.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodBindingSet08.b.OnExit(args);
        }
    }

    private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs((object)null, (Arguments)new Arguments<object, MouseEventArgs>()
        {
            Arg0 = sender,
            Arg1 = e
        });
        MethodBindingSet08.d.OnEntry(args);
        try
        {
            // Only a press of the button that matches the stored value goes on. Any other button
            // returns early and still passes through OnExit in finally.
            if ((int)e.Button != EmbeddedDataReader.GetInt(215))
                return;
            Duplex.e();
            // Reading Handle creates the window handle if it does not exist yet.
            Duplex.c(this.Handle, EmbeddedDataReader.GetInt(144), EmbeddedDataReader.GetInt(4), EmbeddedDataReader.GetInt(0));
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodBindingSet08.d.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodBindingSet08.d.OnExit(args);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// AcceptButton and CancelButton both point at okButton, so Enter and Esc both trigger a click
    /// on it.
    /// </summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs args = new MethodExecutionArgs((object)null, Arguments.Empty);
        MethodBindingSet08.f.OnEntry(args);
        try
        {
            this.messageLabel = new Label();
            this.buttonPanel = new Panel();
            this.okButton = new Button();
            this.borderPanel = new Panel();
            this.messagePanel = new Panel();
            this.titleLabel = new Label();
            this.buttonPanel.SuspendLayout();
            this.borderPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();
            this.messageLabel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(27);
            this.messageLabel.BackColor = System.Drawing.Color.White;
            this.messageLabel.Font = new System.Drawing.Font(StringLookup.fh(5673), EmbeddedDataReader.GetFloat(11), (FontStyle)EmbeddedDataReader.GetInt(0), (GraphicsUnit)EmbeddedDataReader.GetInt(8), (byte)EmbeddedDataReader.GetInt(60));
            this.messageLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.messageLabel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(33), EmbeddedDataReader.GetInt(0));
            this.messageLabel.Margin = new Padding(EmbeddedDataReader.GetInt(0));
            this.messageLabel.Name = StringLookup.fh(4586);
            this.messageLabel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(216), EmbeddedDataReader.GetInt(217));
            this.messageLabel.TabIndex = EmbeddedDataReader.GetInt(0);
            this.messageLabel.TextAlign = (ContentAlignment)EmbeddedDataReader.GetInt(43);
            this.buttonPanel.Controls.Add((Control)this.okButton);
            this.buttonPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(4);
            this.buttonPanel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(218));
            this.buttonPanel.Name = StringLookup.fh(4568);
            this.buttonPanel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(64), EmbeddedDataReader.GetInt(219));
            this.buttonPanel.TabIndex = EmbeddedDataReader.GetInt(1);
            this.okButton.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(35);
            this.okButton.DialogResult = (DialogResult)EmbeddedDataReader.GetInt(1);
            this.okButton.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(220), EmbeddedDataReader.GetInt(33));
            this.okButton.Name = StringLookup.fh(4594);
            this.okButton.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(221), EmbeddedDataReader.GetInt(82));
            this.okButton.TabIndex = EmbeddedDataReader.GetInt(0);
            this.okButton.Text = StringLookup.fh(4600);
            this.okButton.UseVisualStyleBackColor = EmbeddedDataReader.GetInt(1) != 0;
            this.borderPanel.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
            this.borderPanel.Controls.Add((Control)this.messagePanel);
            this.borderPanel.Controls.Add((Control)this.titleLabel);
            this.borderPanel.Controls.Add((Control)this.buttonPanel);
            this.borderPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
            this.borderPanel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
            this.borderPanel.Name = StringLookup.fh(4561);
            this.borderPanel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(222), EmbeddedDataReader.GetInt(163));
            this.borderPanel.TabIndex = EmbeddedDataReader.GetInt(4);
            this.messagePanel.BackColor = System.Drawing.Color.White;
            this.messagePanel.Controls.Add((Control)this.messageLabel);
            this.messagePanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
            this.messagePanel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(57));
            this.messagePanel.Name = StringLookup.fh(4539);
            this.messagePanel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(64), EmbeddedDataReader.GetInt(38));
            this.messagePanel.TabIndex = EmbeddedDataReader.GetInt(27);
            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
            this.titleLabel.Dock = (DockStyle)EmbeddedDataReader.GetInt(1);
            this.titleLabel.Font = new System.Drawing.Font(StringLookup.fh(5673), EmbeddedDataReader.GetFloat(12), (FontStyle)EmbeddedDataReader.GetInt(0), (GraphicsUnit)EmbeddedDataReader.GetInt(8), (byte)EmbeddedDataReader.GetInt(60));
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
            this.titleLabel.Margin = new Padding(EmbeddedDataReader.GetInt(0));
            this.titleLabel.Name = StringLookup.fh(5694);
            this.titleLabel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(64), EmbeddedDataReader.GetInt(57));
            this.titleLabel.TabIndex = EmbeddedDataReader.GetInt(50);
            this.titleLabel.Text = StringLookup.fh(5639);
            this.titleLabel.TextAlign = (ContentAlignment)EmbeddedDataReader.GetInt(43);
            this.titleLabel.MouseDown += new MouseEventHandler(this.TitleLabel_MouseDown);
            this.AcceptButton = (IButtonControl)this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
            this.AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.GetInt(1);
            this.CancelButton = (IButtonControl)this.okButton;
            this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.GetInt(222), EmbeddedDataReader.GetInt(163));
            this.Controls.Add((Control)this.borderPanel);
            this.FormBorderStyle = (FormBorderStyle)EmbeddedDataReader.GetInt(0);
            this.Name = StringLookup.fh(4575);
            this.ShowInTaskbar = EmbeddedDataReader.GetInt(0) != 0;
            this.StartPosition = (FormStartPosition)EmbeddedDataReader.GetInt(1);
            this.Text = StringLookup.fh(4527);
            this.buttonPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
            this.borderPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
            this.messagePanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
            this.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodBindingSet08.f.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodBindingSet08.f.OnExit(args);
        }
    }

    [DebuggerAspectGeneratedCode]
    static MessageForm()
    {
        MethodBindingSet08.Initialize();
    }
}
