/*
 * Shows a borderless message dialog whose white centre label shows the text given to the
 * constructor. Its single OK button is both the accept and the cancel button. Methods run between
 * ChangeAspectHooks OnEntry and OnExit calls, and the FlowBehavior set by OnException chooses
 * whether a failure is swallowed or rethrown. The static constructor runs
 * ChangeAspectHooks.Initialize first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class MessageForm : Form
{
	public MessageForm(string str)
	{
		Arguments<string> arguments = new Arguments<string>();
		arguments.Arg0 = str;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		ChangeAspectHooks.StringCtorAspect.OnEntry(args);
		try
		{
			this.InitializeComponent();
			// The text is set after InitializeComponent because label1 is only created there.
			this.label1.Text = str;
		}
		catch (Exception Exception)
		{
			args.Exception = Exception;
			ChangeAspectHooks.StringCtorAspect.OnException(args);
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
			ChangeAspectHooks.StringCtorAspect.OnExit(args);
		}
	}

	/// <summary>
	/// This handler is attached only to MouseDown on label2, the coloured strip docked at the top
	/// of the form.
	/// </summary>
	private void Panel1_MouseDown(object sender, MouseEventArgs e)
	{
		Arguments<object, MouseEventArgs> arguments = new Arguments<object, MouseEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		ChangeAspectHooks.MouseHandlerAspect.OnEntry(args);
		try
		{
			// Only a left press is handled: mouse capture is released first, then a message is
			// sent to the form's own handle.
			if (e.Button == MouseButtons.Left)
			{
				NativeDrag.ReleaseCapture();
				NativeDrag.SendMessage(base.Handle, 161, 2, 0);
			}
		}
		catch (Exception Exception)
		{
			args.Exception = Exception;
			ChangeAspectHooks.MouseHandlerAspect.OnException(args);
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
			ChangeAspectHooks.MouseHandlerAspect.OnExit(args);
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
		ChangeAspectHooks.PrivateMethodAspect.OnEntry(args);
		try
		{
			this.label1 = new Label();
			this.panel5 = new Panel();
			this.btnOk = new Button();
			this.panel4 = new Panel();
			this.panel1 = new Panel();
			this.label2 = new Label();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.label1.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.label1.BackColor = Color.White;
			this.label1.Font = new Font("Verdana", 7.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label1.ForeColor = Color.DarkRed;
			this.label1.Location = new Point(23, 0);
			this.label1.Margin = new Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(179, 105);
			this.label1.TabIndex = 0;
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.panel5.Controls.Add(this.btnOk);
			this.panel5.Dock = DockStyle.Bottom;
			this.panel5.Location = new Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new Size(179, 17);
			this.panel5.TabIndex = 1;
			this.btnOk.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new Point(149, 23);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(27, 27);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.panel4.BorderStyle = BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.panel1);
			this.panel4.Controls.Add(this.label2);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Dock = DockStyle.Fill;
			this.panel4.Location = new Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new Size(179, 136);
			this.panel4.TabIndex = 2;
			this.panel1.BackColor = Color.White;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 52);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(179, 105);
			this.panel1.TabIndex = 18;
			this.label2.BackColor = Color.FromArgb(0, 102, 103);
			this.label2.Dock = DockStyle.Top;
			this.label2.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label2.ForeColor = Color.White;
			this.label2.Location = new Point(0, 0);
			this.label2.Margin = new Padding(0);
			this.label2.Name = "btnClose";
			this.label2.Size = new Size(148, 18);
			this.label2.TabIndex = 39;
			this.label2.Text = "M$";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.MouseDown += new MouseEventHandler(this.Panel1_MouseDown);
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnOk;
			this.ClientSize = new Size(179, 136);
			this.Controls.Add(this.panel4);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "SSMSToolsDlg2";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "M$";
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		catch (Exception Exception)
		{
			args.Exception = Exception;
			ChangeAspectHooks.PrivateMethodAspect.OnException(args);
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
			ChangeAspectHooks.PrivateMethodAspect.OnExit(args);
		}
	}

	[DebuggerAspectGeneratedCode]
	static MessageForm()
	{
		ChangeAspectHooks.Initialize();
	}

	private IContainer components;

	private Label label1;

	private Panel panel5;

	private Button btnOk;

	private Panel panel4;

	private Label label2;

	private Panel panel1;
}
