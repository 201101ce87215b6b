/*
 * Builds a small form with a list of three fixed entries and two buttons, and returns the selected
 * entry as text. The constructor, GetSelectedItem and InitializeComponent each wrap their body the
 * same way: OnEntry first, then OnException in a catch that uses FlowBehavior to decide whether
 * the exception is swallowed or rethrown, and OnExit in finally whatever the outcome. The static
 * constructor calls MethodBindingSet07.Initialize once, before the type is first used.
 */
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ItemPickerForm : Form
{
    private IContainer components;
    private Panel listPanel;
    private ListBox itemsListBox;
    private Button okButton;
    private Button cancelButton;
    private Panel headerPanel;

    public ItemPickerForm()
    {
        MethodExecutionArgs args = new MethodExecutionArgs((object)null, Arguments.Empty);
        MethodBindingSet07.b.OnEntry(args);
        try
        {
            // Must run first, because it creates itemsListBox; adding items before it would hit a
            // null field.
            this.InitializeComponent();
            this.itemsListBox.Items.Add((object)StringLookup.fh(6124));
            this.itemsListBox.Items.Add((object)StringLookup.fh(6036));
            this.itemsListBox.Items.Add((object)StringLookup.fh(5897));
            // Runs after the three adds. An index outside the list's range makes ListBox throw,
            // and that exception then goes through OnException.
            this.itemsListBox.SelectedIndex = EmbeddedDataReader.GetInt(0);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodBindingSet07.b.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    // A bare throw rethrows the original exception with its stack trace intact.
                    throw;
            }
        }
        finally
        {
            MethodBindingSet07.b.OnExit(args);
        }
    }

    public string GetSelectedItem()
    {
        string str = null;
        MethodExecutionArgs args = new MethodExecutionArgs((object)null, Arguments.Empty);
        MethodBindingSet07.d.OnEntry(args);
        try
        {
            // Yields "" rather than null when nothing is selected. If ToString throws and the
            // exception is swallowed, str is still null, so null is returned.
            str = this.itemsListBox.SelectedItem == null ? "" : this.itemsListBox.SelectedItem.ToString();
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodBindingSet07.d.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return str;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodBindingSet07.d.OnExit(args);
        }
        return str;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        MethodExecutionArgs args = new MethodExecutionArgs((object)null, Arguments.Empty);
        MethodBindingSet07.f.OnEntry(args);
        try
        {
            this.listPanel = new Panel();
            this.itemsListBox = new ListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.headerPanel = new Panel();
            this.listPanel.SuspendLayout();
            this.SuspendLayout();
            this.listPanel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(27);
            this.listPanel.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
            this.listPanel.Controls.Add((Control)this.itemsListBox);
            this.listPanel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
            this.listPanel.Name = StringLookup.fh(5855);
            this.listPanel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(208), EmbeddedDataReader.GetInt(209));
            this.listPanel.TabIndex = EmbeddedDataReader.GetInt(80);
            this.itemsListBox.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(0);
            this.itemsListBox.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
            this.itemsListBox.FormattingEnabled = EmbeddedDataReader.GetInt(1) != 0;
            this.itemsListBox.IntegralHeight = EmbeddedDataReader.GetInt(0) != 0;
            this.itemsListBox.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
            this.itemsListBox.Name = StringLookup.fh(5781);
            this.itemsListBox.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(210), EmbeddedDataReader.GetInt(211));
            this.itemsListBox.TabIndex = EmbeddedDataReader.GetInt(0);
            this.okButton.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(35);
            this.okButton.BackColor = SystemColors.Control;
            this.okButton.DialogResult = (DialogResult)EmbeddedDataReader.GetInt(1);
            this.okButton.Font = new System.Drawing.Font(StringLookup.fh(5708), EmbeddedDataReader.GetFloat(6), (FontStyle)EmbeddedDataReader.GetInt(0), (GraphicsUnit)EmbeddedDataReader.GetInt(8), (byte)EmbeddedDataReader.GetInt(60));
            this.okButton.ImageAlign = (ContentAlignment)EmbeddedDataReader.GetInt(30);
            this.okButton.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(212), EmbeddedDataReader.GetInt(79));
            this.okButton.Name = StringLookup.fh(5665);
            this.okButton.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(58), EmbeddedDataReader.GetInt(63));
            this.okButton.TabIndex = EmbeddedDataReader.GetInt(31);
            this.okButton.Text = StringLookup.fh(5798);
            this.okButton.UseVisualStyleBackColor = EmbeddedDataReader.GetInt(0) != 0;
            this.cancelButton.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(35);
            this.cancelButton.BackColor = SystemColors.Control;
            this.cancelButton.DialogResult = (DialogResult)EmbeddedDataReader.GetInt(4);
            this.cancelButton.Font = new System.Drawing.Font(StringLookup.fh(5708), EmbeddedDataReader.GetFloat(6), (FontStyle)EmbeddedDataReader.GetInt(0), (GraphicsUnit)EmbeddedDataReader.GetInt(8), (byte)EmbeddedDataReader.GetInt(60));
            this.cancelButton.ImageAlign = (ContentAlignment)EmbeddedDataReader.GetInt(30);
            this.cancelButton.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(213), EmbeddedDataReader.GetInt(79));
            this.cancelButton.Name = StringLookup.fh(5771);
            this.cancelButton.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(58), EmbeddedDataReader.GetInt(63));
            this.cancelButton.TabIndex = EmbeddedDataReader.GetInt(47);
            this.cancelButton.Text = StringLookup.fh(5764);
            this.cancelButton.UseVisualStyleBackColor = EmbeddedDataReader.GetInt(0) != 0;
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
            this.headerPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(4);
            this.headerPanel.Location = new System.Drawing.Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(55));
            this.headerPanel.Margin = new Padding(EmbeddedDataReader.GetInt(4));
            this.headerPanel.Name = StringLookup.fh(5738);
            this.headerPanel.Size = new System.Drawing.Size(EmbeddedDataReader.GetInt(208), EmbeddedDataReader.GetInt(25));
            this.headerPanel.TabIndex = EmbeddedDataReader.GetInt(132);
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
            this.AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.GetInt(1);
            this.CancelButton = (IButtonControl)this.cancelButton;
            this.ClientSize = new System.Drawing.Size(EmbeddedDataReader.GetInt(208), EmbeddedDataReader.GetInt(214));
            this.Controls.Add((Control)this.headerPanel);
            this.Controls.Add((Control)this.okButton);
            this.Controls.Add((Control)this.cancelButton);
            this.Controls.Add((Control)this.listPanel);
            this.FormBorderStyle = (FormBorderStyle)EmbeddedDataReader.GetInt(44);
            this.MaximizeBox = EmbeddedDataReader.GetInt(0) != 0;
            this.MinimizeBox = EmbeddedDataReader.GetInt(0) != 0;
            this.Name = StringLookup.fh(5803);
            this.StartPosition = (FormStartPosition)EmbeddedDataReader.GetInt(1);
            this.Text = StringLookup.fh(5745);
            this.listPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
            this.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodBindingSet07.f.OnException(args);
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
            MethodBindingSet07.f.OnExit(args);
        }
    }

    [DebuggerAspectGeneratedCode]
    static ItemPickerForm()
    {
        MethodBindingSet07.Initialize();
    }
}
