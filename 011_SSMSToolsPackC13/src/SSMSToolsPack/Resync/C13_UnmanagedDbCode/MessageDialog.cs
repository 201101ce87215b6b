/*
 * A message box that shows the text passed to its constructor. The OK button is both AcceptButton
 * and CancelButton, so Enter and Esc both press it. A mouse-down handler on the title label reacts
 * to one particular mouse button. The constructor, the handler and InitializeComponent each run
 * inside TraceHookSetFive hooks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public partial class MessageDialog : Form
	{
		public MessageDialog(string message)
		{
			Arguments<string> arguments = new Arguments<string>();
			// The message is stored in the hook arguments so OnEntry and OnException can see the
			// constructor's input.
			arguments.Arg0 = message;
			MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
			TraceHookSetFive.TraceAspect1.OnEntry(args);
			try
			{
				this.InitializeComponent();
				// This is set after InitializeComponent, which creates messageLabel.
				this.messageLabel.Text = message;
			}
			catch (Exception ex)
			{
				args.Exception = ex;
				TraceHookSetFive.TraceAspect1.OnException(args);
				// Continue or Return swallows the error and leaves the label possibly without the
				// message; other values rethrow.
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
				TraceHookSetFive.TraceAspect1.OnExit(args);
			}
		}

		private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
		{
			Arguments<object, MouseEventArgs> arguments = new Arguments<object, MouseEventArgs>();
			arguments.Arg0 = sender;
			arguments.Arg1 = e;
			MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
			TraceHookSetFive.TraceAspect2.OnEntry(args);
			try
			{
				// Only the mouse button equal to this table value triggers the two calls; other
				// presses do nothing.
				if ((int)e.Button == TableAccessor.IntAt(211))
				{
					OperatorPair.e();
					// Reading Handle creates the window handle if it does not exist yet.
					OperatorPair.c(this.Handle, TableAccessor.IntAt(141), TableAccessor.IntAt(4), TableAccessor.IntAt(0));
				}
			}
			catch (Exception ex)
			{
				args.Exception = ex;
				TraceHookSetFive.TraceAspect2.OnException(args);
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
				TraceHookSetFive.TraceAspect2.OnExit(args);
			}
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
			TraceHookSetFive.TraceAspect3.OnEntry(args);
			try
			{
				this.messageLabel = new Label();
				this.buttonPanel = new Panel();
				this.okButton = new Button();
				this.framePanel = new Panel();
				this.messagePanel = new Panel();
				this.titleLabel = new Label();
				this.buttonPanel.SuspendLayout();
				this.framePanel.SuspendLayout();
				this.messagePanel.SuspendLayout();
				base.SuspendLayout();
				this.messageLabel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
				this.messageLabel.BackColor = Color.White;
				this.messageLabel.Font = new Font(StringTable.fh(16738), TableAccessor.SingleAt(11), (FontStyle)TableAccessor.IntAt(0), (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
				this.messageLabel.ForeColor = Color.DarkRed;
				this.messageLabel.Location = new Point(TableAccessor.IntAt(30), TableAccessor.IntAt(0));
				this.messageLabel.Margin = new Padding(TableAccessor.IntAt(0));
				this.messageLabel.Name = StringTable.fh(16549);
				this.messageLabel.Size = new Size(TableAccessor.IntAt(212), TableAccessor.IntAt(213));
				this.messageLabel.TabIndex = TableAccessor.IntAt(0);
				this.messageLabel.TextAlign = (ContentAlignment)TableAccessor.IntAt(40);
				this.buttonPanel.Controls.Add(this.okButton);
				this.buttonPanel.Dock = (DockStyle)TableAccessor.IntAt(4);
				this.buttonPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(214));
				this.buttonPanel.Name = StringTable.fh(16686);
				this.buttonPanel.Size = new Size(TableAccessor.IntAt(61), TableAccessor.IntAt(215));
				this.buttonPanel.TabIndex = TableAccessor.IntAt(1);
				this.okButton.Anchor = (AnchorStyles)TableAccessor.IntAt(32);
				this.okButton.DialogResult = (DialogResult)TableAccessor.IntAt(1);
				this.okButton.Location = new Point(TableAccessor.IntAt(216), TableAccessor.IntAt(30));
				this.okButton.Name = StringTable.fh(16709);
				this.okButton.Size = new Size(TableAccessor.IntAt(217), TableAccessor.IntAt(79));
				this.okButton.TabIndex = TableAccessor.IntAt(0);
				this.okButton.Text = StringTable.fh(16715);
				this.okButton.UseVisualStyleBackColor = TableAccessor.IntAt(1) != 0;
				this.framePanel.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
				this.framePanel.Controls.Add(this.messagePanel);
				this.framePanel.Controls.Add(this.titleLabel);
				this.framePanel.Controls.Add(this.buttonPanel);
				this.framePanel.Dock = (DockStyle)TableAccessor.IntAt(22);
				this.framePanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
				this.framePanel.Name = StringTable.fh(16695);
				this.framePanel.Size = new Size(TableAccessor.IntAt(218), TableAccessor.IntAt(160));
				this.framePanel.TabIndex = TableAccessor.IntAt(4);
				this.messagePanel.BackColor = Color.White;
				this.messagePanel.Controls.Add(this.messageLabel);
				this.messagePanel.Dock = (DockStyle)TableAccessor.IntAt(22);
				this.messagePanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(54));
				this.messagePanel.Name = StringTable.fh(16700);
				this.messagePanel.Size = new Size(TableAccessor.IntAt(61), TableAccessor.IntAt(35));
				this.messagePanel.TabIndex = TableAccessor.IntAt(24);
				this.titleLabel.BackColor = Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
				this.titleLabel.Dock = (DockStyle)TableAccessor.IntAt(1);
				this.titleLabel.Font = new Font(StringTable.fh(16738), TableAccessor.SingleAt(12), (FontStyle)TableAccessor.IntAt(0), (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
				this.titleLabel.ForeColor = Color.White;
				this.titleLabel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
				this.titleLabel.Margin = new Padding(TableAccessor.IntAt(0));
				this.titleLabel.Name = StringTable.fh(16539);
				this.titleLabel.Size = new Size(TableAccessor.IntAt(61), TableAccessor.IntAt(54));
				this.titleLabel.TabIndex = TableAccessor.IntAt(47);
				this.titleLabel.Text = StringTable.fh(16761);
				this.titleLabel.TextAlign = (ContentAlignment)TableAccessor.IntAt(40);
				this.titleLabel.MouseDown += new MouseEventHandler(this.TitleLabel_MouseDown);
				base.AcceptButton = this.okButton;
				this.AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
				this.AutoScaleMode = (AutoScaleMode)TableAccessor.IntAt(1);
				base.CancelButton = this.okButton;
				base.ClientSize = new Size(TableAccessor.IntAt(218), TableAccessor.IntAt(160));
				base.Controls.Add(this.framePanel);
				base.FormBorderStyle = (FormBorderStyle)TableAccessor.IntAt(0);
				this.Name = StringTable.fh(16658);
				base.ShowInTaskbar = TableAccessor.IntAt(0) != 0;
				base.StartPosition = (FormStartPosition)TableAccessor.IntAt(1);
				this.Text = StringTable.fh(16674);
				this.buttonPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
				this.framePanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
				this.messagePanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
				base.ResumeLayout(TableAccessor.IntAt(0) != 0);
			}
			catch (Exception ex)
			{
				args.Exception = ex;
				TraceHookSetFive.TraceAspect3.OnException(args);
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
				TraceHookSetFive.TraceAspect3.OnExit(args);
			}
		}
	}
