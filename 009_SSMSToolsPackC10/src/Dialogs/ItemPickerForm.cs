/*
 * Shows a borderless dialog listing three fixed entries, with Save and X buttons, and returns the
 * chosen entry's text through GetSelectedItem. Each method body runs between OnEntry and OnExit
 * calls on ResourceAspectHooks. When a method throws, the FlowBehavior set by OnException decides
 * whether the exception is swallowed, replaced or rethrown. The static constructor calls
 * ResourceAspectHooks.Initialize before any instance is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class ItemPickerForm : Form
{
	public ItemPickerForm()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		ResourceAspectHooks.ParameterlessCtorAspect.OnEntry(args);
		try
		{
			this.InitializeComponent();
			this.listBox1.Items.Add(".NET Answers");
			this.listBox1.Items.Add("SQL Answers");
			this.listBox1.Items.Add("VC# Optimization");
			// Preselecting index 0 makes GetSelectedItem return the first entry unless the user
			// picks another.
			this.listBox1.SelectedIndex = 0;
		}
		catch (Exception Exception)
		{
			args.Exception = Exception;
			ResourceAspectHooks.ParameterlessCtorAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			// Continue and Return both swallow the exception and end the constructor early, and
			// the finally block still calls OnExit.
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
			ResourceAspectHooks.ParameterlessCtorAspect.OnExit(args);
		}
	}

	public string GetSelectedItem()
	{
		string result = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		ResourceAspectHooks.NoArgMethodAspect.OnEntry(args);
		try
		{
			if (this.listBox1.SelectedItem != null)
			{
				result = this.listBox1.SelectedItem.ToString();
			}
			else
			{
				// An empty string, not null, is what callers get when nothing is selected.
				result = "";
			}
		}
		catch (Exception Exception)
		{
			args.Exception = Exception;
			ResourceAspectHooks.NoArgMethodAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				// On Return, the hook's ReturnValue is cast to string, so the hook must set a
				// string or null.
				result = (string)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			ResourceAspectHooks.NoArgMethodAspect.OnExit(args);
		}
		return result;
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
		ResourceAspectHooks.PrivateMethodAspect.OnEntry(args);
		try
		{
			this.panel1 = new Panel();
			this.listBox1 = new ListBox();
			this.btnSave = new Button();
			this.btnCancel = new Button();
			this.panel3 = new Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.panel1.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.listBox1);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(179, 180);
			this.panel1.TabIndex = 3;
			this.listBox1.BorderStyle = BorderStyle.None;
			this.listBox1.Dock = DockStyle.Fill;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.IntegralHeight = false;
			this.listBox1.Location = new Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(181, 182);
			this.listBox1.TabIndex = 0;
			this.btnSave.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnSave.BackColor = SystemColors.Control;
			this.btnSave.DialogResult = DialogResult.OK;
			this.btnSave.Font = new Font("Verdana", 7.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSave.Location = new Point(100, 24);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(27, 27);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnCancel.BackColor = SystemColors.Control;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Verdana", 7.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new Point(147, 24);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(27, 27);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "X";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.panel3.BackColor = Color.FromArgb(0, 102, 103);
			this.panel3.Dock = DockStyle.Bottom;
			this.panel3.Location = new Point(0, 52);
			this.panel3.Margin = new Padding(2);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(179, 17);
			this.panel3.TabIndex = 20;
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(179, 185);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SSMSToolsDlg3";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "M$";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		catch (Exception Exception)
		{
			args.Exception = Exception;
			ResourceAspectHooks.PrivateMethodAspect.OnException(args);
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
			ResourceAspectHooks.PrivateMethodAspect.OnExit(args);
		}
	}

	[DebuggerAspectGeneratedCode]
	static ItemPickerForm()
	{
		ResourceAspectHooks.Initialize();
	}

	private IContainer components;

	private Panel panel1;

	private ListBox listBox1;

	private Button btnSave;

	private Button btnCancel;

	private Panel panel3;
}
