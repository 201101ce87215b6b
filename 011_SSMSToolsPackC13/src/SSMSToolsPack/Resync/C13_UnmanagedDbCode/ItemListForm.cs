/*
 * A small list-picker dialog. The constructor builds the layout, fills the list with three fixed
 * entries and preselects one, and GetSelectedItem reads the choice back as a string. The
 * constructor, GetSelectedItem and InitializeComponent each run inside TraceHookSetFour hooks:
 * OnEntry first, OnException on failure, and OnExit always.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;

internal sealed partial class ItemListForm : Form
	{
		public ItemListForm()
		{
			MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
			TraceHookSetFour.TraceAspect1.OnEntry(args);
			try
			{
				this.InitializeComponent();
				// Entries go in after InitializeComponent because itemsListBox does not exist
				// before it runs.
				this.itemsListBox.Items.Add(StringTable.fh(24407));
				this.itemsListBox.Items.Add(StringTable.fh(24237));
				this.itemsListBox.Items.Add(StringTable.fh(24096));
				this.itemsListBox.SelectedIndex = TableAccessor.IntAt(0);
			}
			catch (Exception ex)
			{
				args.Exception = ex;
				TraceHookSetFour.TraceAspect1.OnException(args);
				// Continue or Return swallows the exception and leaves the constructor early,
				// possibly with the list unfilled; ThrowException throws whatever exception the
				// hook left in args; any other value rethrows the original.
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
				TraceHookSetFour.TraceAspect1.OnExit(args);
			}
		}

		public string GetSelectedItem()
		{
			string text = default(string);
			MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
			TraceHookSetFour.TraceAspect2.OnEntry(args);
			try
			{
				if (this.itemsListBox.SelectedItem != null)
				{
					text = this.itemsListBox.SelectedItem.ToString();
				}
				else
				{
					// With no selection the result is an empty string, never null.
					text = "";
				}
			}
			catch (Exception ex)
			{
				args.Exception = ex;
				TraceHookSetFour.TraceAspect2.OnException(args);
				switch (args.FlowBehavior)
				{
				case FlowBehavior.Continue:
					args.Exception = null;
					break;
				case FlowBehavior.Return:
					args.Exception = null;
					// On Return the hook supplies the result through ReturnValue; a non-string
					// value would throw InvalidCastException here.
					text = (string)args.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw args.Exception;
				default:
					throw;
				}
			}
			finally
			{
				TraceHookSetFour.TraceAspect2.OnExit(args);
			}
			return text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
			TraceHookSetFour.TraceAspect3.OnEntry(args);
			try
			{
				this.borderPanel = new Panel();
				this.itemsListBox = new ListBox();
				this.okButton = new Button();
				this.cancelButton = new Button();
				this.bottomPanel = new Panel();
				this.borderPanel.SuspendLayout();
				base.SuspendLayout();
				this.borderPanel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
				this.borderPanel.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
				this.borderPanel.Controls.Add(this.itemsListBox);
				this.borderPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
				this.borderPanel.Name = StringTable.fh(16891);
				this.borderPanel.Size = new Size(TableAccessor.IntAt(204), TableAccessor.IntAt(205));
				this.borderPanel.TabIndex = TableAccessor.IntAt(77);
				this.itemsListBox.BorderStyle = (BorderStyle)TableAccessor.IntAt(0);
				this.itemsListBox.Dock = (DockStyle)TableAccessor.IntAt(22);
				this.itemsListBox.FormattingEnabled = TableAccessor.IntAt(1) != 0;
				this.itemsListBox.IntegralHeight = TableAccessor.IntAt(0) != 0;
				this.itemsListBox.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
				this.itemsListBox.Name = StringTable.fh(16836);
				this.itemsListBox.Size = new Size(TableAccessor.IntAt(206), TableAccessor.IntAt(207));
				this.itemsListBox.TabIndex = TableAccessor.IntAt(0);
				this.okButton.Anchor = (AnchorStyles)TableAccessor.IntAt(32);
				this.okButton.BackColor = SystemColors.Control;
				this.okButton.DialogResult = (DialogResult)TableAccessor.IntAt(1);
				this.okButton.Font = new Font(StringTable.fh(16805), TableAccessor.SingleAt(6), (FontStyle)TableAccessor.IntAt(0), (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
				this.okButton.ImageAlign = (ContentAlignment)TableAccessor.IntAt(27);
				this.okButton.Location = new Point(TableAccessor.IntAt(208), TableAccessor.IntAt(76));
				this.okButton.Name = StringTable.fh(16650);
				this.okButton.Size = new Size(TableAccessor.IntAt(55), TableAccessor.IntAt(60));
				this.okButton.TabIndex = TableAccessor.IntAt(28);
				this.okButton.Text = StringTable.fh(16824);
				this.okButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
				this.cancelButton.Anchor = (AnchorStyles)TableAccessor.IntAt(32);
				this.cancelButton.BackColor = SystemColors.Control;
				this.cancelButton.DialogResult = (DialogResult)TableAccessor.IntAt(4);
				this.cancelButton.Font = new Font(StringTable.fh(16805), TableAccessor.SingleAt(6), (FontStyle)TableAccessor.IntAt(0), (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
				this.cancelButton.ImageAlign = (ContentAlignment)TableAccessor.IntAt(27);
				this.cancelButton.Location = new Point(TableAccessor.IntAt(209), TableAccessor.IntAt(76));
				this.cancelButton.Name = StringTable.fh(16640);
				this.cancelButton.Size = new Size(TableAccessor.IntAt(55), TableAccessor.IntAt(60));
				this.cancelButton.TabIndex = TableAccessor.IntAt(44);
				this.cancelButton.Text = StringTable.fh(16859);
				this.cancelButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
				this.bottomPanel.BackColor = Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
				this.bottomPanel.Dock = (DockStyle)TableAccessor.IntAt(4);
				this.bottomPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(52));
				this.bottomPanel.Margin = new Padding(TableAccessor.IntAt(4));
				this.bottomPanel.Name = StringTable.fh(16831);
				this.bottomPanel.Size = new Size(TableAccessor.IntAt(204), TableAccessor.IntAt(22));
				this.bottomPanel.TabIndex = TableAccessor.IntAt(129);
				this.AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
				this.AutoScaleMode = (AutoScaleMode)TableAccessor.IntAt(1);
				base.CancelButton = this.cancelButton;
				base.ClientSize = new Size(TableAccessor.IntAt(204), TableAccessor.IntAt(210));
				base.Controls.Add(this.bottomPanel);
				base.Controls.Add(this.okButton);
				base.Controls.Add(this.cancelButton);
				base.Controls.Add(this.borderPanel);
				base.FormBorderStyle = (FormBorderStyle)TableAccessor.IntAt(41);
				base.MaximizeBox = TableAccessor.IntAt(0) != 0;
				base.MinimizeBox = TableAccessor.IntAt(0) != 0;
				this.Name = StringTable.fh(16864);
				base.StartPosition = (FormStartPosition)TableAccessor.IntAt(1);
				this.Text = StringTable.fh(16776);
				this.borderPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
				base.ResumeLayout(TableAccessor.IntAt(0) != 0);
			}
			catch (Exception ex)
			{
				args.Exception = ex;
				TraceHookSetFour.TraceAspect3.OnException(args);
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
				TraceHookSetFour.TraceAspect3.OnExit(args);
			}
		}
	}
