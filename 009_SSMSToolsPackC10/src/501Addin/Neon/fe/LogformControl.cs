using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal sealed class AboutForm : Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.LinkLabel linkLabel1;
	private System.Windows.Forms.Button button1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label1;

	static AboutForm()
	{
		// Runs once per type before the first instance is built, so Warmup precedes every hook
		// call.
		LinkDialogInterceptors.Warmup();
	}

	public AboutForm()
	{
		// The hooks receive no instance and no arguments.
		MethodExecutionArgs eventArgs = new MethodExecutionArgs(null, Arguments.Empty);
		LinkDialogInterceptors.LinkDialogCtorAspect.OnEntry(eventArgs);
		try
		{
			this.InitializeComponent();
			// This overwrites the link's designer text with the company string, which is what a
			// click later launches.
			this.linkLabel1.Text = this.GetCompany();
			// The version is appended to the heading's designer text rather than replacing it.
			this.label1.Text += this.GetVersion();
			this.label2.Text = this.GetCopyright();
		}
		catch (Exception ex)
		{
			eventArgs.Exception = ex;
			LinkDialogInterceptors.LinkDialogCtorAspect.OnException(eventArgs);
			// Continue and Return both end construction quietly, and any assignments after the
			// failure are skipped. ThrowException throws whatever exception the hook left in the
			// args. Any other value rethrows the original with its stack.
			switch (eventArgs.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					eventArgs.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw eventArgs.Exception;
				default:
					throw;
			}
		}
		finally
		{
			LinkDialogInterceptors.LinkDialogCtorAspect.OnExit(eventArgs);
		}
	}

	public string GetVersion()
	{
		string result = null;
		MethodExecutionArgs eventArgs = new MethodExecutionArgs(null, Arguments.Empty);
		LinkDialogInterceptors.LoadAspect.OnEntry(eventArgs);
		try
		{
			result = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
		}
		catch (Exception ex)
		{
			eventArgs.Exception = ex;
			LinkDialogInterceptors.LoadAspect.OnException(eventArgs);
			// Under Continue the method returns null. Return takes the hook's ReturnValue cast to
			// string, which throws if the hook set a non-string.
			switch (eventArgs.FlowBehavior)
			{
				case FlowBehavior.Continue:
					eventArgs.Exception = null;
					break;
				case FlowBehavior.Return:
					eventArgs.Exception = null;
					result = (string)eventArgs.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw eventArgs.Exception;
				default:
					throw;
			}
		}
		finally
		{
			LinkDialogInterceptors.LoadAspect.OnExit(eventArgs);
		}
		return result;
	}

	public string GetCopyright()
	{
		string result = null;
		MethodExecutionArgs eventArgs = new MethodExecutionArgs(null, Arguments.Empty);
		LinkDialogInterceptors.ShowAspect.OnEntry(eventArgs);
		try
		{
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			// A missing attribute gives an empty string, not null, so the label assignment never
			// receives null from this path.
			if (customAttributes.Length == 0)
			{
				result = "";
			}
			else
			{
				result = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
			}
		}
		catch (Exception ex)
		{
			eventArgs.Exception = ex;
			LinkDialogInterceptors.ShowAspect.OnException(eventArgs);
			switch (eventArgs.FlowBehavior)
			{
				case FlowBehavior.Continue:
					eventArgs.Exception = null;
					break;
				case FlowBehavior.Return:
					eventArgs.Exception = null;
					result = (string)eventArgs.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw eventArgs.Exception;
				default:
					throw;
			}
		}
		finally
		{
			LinkDialogInterceptors.ShowAspect.OnExit(eventArgs);
		}
		return result;
	}

	public string GetCompany()
	{
		string result = null;
		MethodExecutionArgs eventArgs = new MethodExecutionArgs(null, Arguments.Empty);
		LinkDialogInterceptors.ShutdownAspect.OnEntry(eventArgs);
		try
		{
			// When attributes exist, the first one found supplies the company.
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			if (customAttributes.Length == 0)
			{
				result = "";
			}
			else
			{
				result = ((AssemblyCompanyAttribute)customAttributes[0]).Company;
			}
		}
		catch (Exception ex)
		{
			eventArgs.Exception = ex;
			LinkDialogInterceptors.ShutdownAspect.OnException(eventArgs);
			switch (eventArgs.FlowBehavior)
			{
				case FlowBehavior.Continue:
					eventArgs.Exception = null;
					break;
				case FlowBehavior.Return:
					eventArgs.Exception = null;
					result = (string)eventArgs.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw eventArgs.Exception;
				default:
					throw;
			}
		}
		finally
		{
			LinkDialogInterceptors.ShutdownAspect.OnExit(eventArgs);
		}
		return result;
	}

	private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Sender and event args are packed so the hooks can inspect the call's inputs.
		Arguments<object, LinkLabelLinkClickedEventArgs> arguments = new Arguments<object, LinkLabelLinkClickedEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs eventArgs = new MethodExecutionArgs(null, arguments);
		LinkDialogInterceptors.LinkClickedAspect.OnEntry(eventArgs);
		try
		{
			// A sender that is not a Control becomes null through "as", and the resulting
			// exception goes to OnException.
			Process.Start((sender as Control).Text);
		}
		catch (Exception ex)
		{
			eventArgs.Exception = ex;
			LinkDialogInterceptors.LinkClickedAspect.OnException(eventArgs);
			switch (eventArgs.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					eventArgs.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw eventArgs.Exception;
				default:
					throw;
			}
		}
		finally
		{
			LinkDialogInterceptors.LinkClickedAspect.OnExit(eventArgs);
		}
	}

	protected override void Dispose(bool disposing)
	{
		// The container is released only on explicit disposal, not from the finalizer path.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the panel, link, close button and two labels. The button is both AcceptButton and
	/// CancelButton and carries DialogResult.Cancel, so Enter, Escape or a click all close the
	/// dialog with Cancel.
	/// </summary>
	private void InitializeComponent()
	{
		MethodExecutionArgs eventArgs = new MethodExecutionArgs(null, Arguments.Empty);
		LinkDialogInterceptors.CloseAspect.OnEntry(eventArgs);
		try
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.linkLabel1);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(468, 357);
			this.panel1.TabIndex = 0;
			this.linkLabel1.ActiveLinkColor = Color.FromArgb(0, 102, 103);
			this.linkLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.BackColor = SystemColors.Control;
			this.linkLabel1.DisabledLinkColor = Color.FromArgb(0, 102, 103);
			this.linkLabel1.Font = new Font("Segoe UI", 15f, FontStyle.Regular, GraphicsUnit.Point, 50);
			this.linkLabel1.ForeColor = Color.FromArgb(0, 102, 103);
			this.linkLabel1.LinkColor = Color.FromArgb(0, 102, 103);
			this.linkLabel1.Location = new System.Drawing.Point(38, 306);
			this.linkLabel1.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.linkLabel1.Name = "linkLabelProjektwebseite";
			this.linkLabel1.Size = new System.Drawing.Size(143, 67);
			this.linkLabel1.TabIndex = 32;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "https://www.vendor.example";
			this.linkLabel1.TextAlign = ContentAlignment.MiddleLeft;
			this.linkLabel1.VisitedLinkColor = Color.FromArgb(0, 102, 103);
			this.linkLabel1.LinkClicked += this.linkLabel1_LinkClicked;
			this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.button1.BackColor = SystemColors.Control;
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.FlatAppearance.BorderColor = Color.Black;
			this.button1.Font = new System.Drawing.Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 50);
			this.button1.ForeColor = SystemColors.ControlText;
			this.button1.Location = new System.Drawing.Point(98, 29);
			this.button1.Margin = new System.Windows.Forms.Padding(2);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(48, 53);
			this.button1.TabIndex = 0;
			this.button1.Text = "X";
			this.button1.UseVisualStyleBackColor = false;
			this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Segoe UI", 15f, FontStyle.Regular, GraphicsUnit.Point, 50);
			this.label2.Location = new System.Drawing.Point(38, 504);
			this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(314, 67);
			this.label2.TabIndex = 51;
			this.label2.Text = "Copyright © 2017 by Sample Vendor";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label1.BackColor = Color.FromArgb(0, 102, 103);
			this.label1.Font = new Font("Segoe UI", 19f, FontStyle.Regular, GraphicsUnit.Point, 50);
			this.label1.ForeColor = Color.White;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
			this.label1.Size = new System.Drawing.Size(505, 61);
			this.label1.TabIndex = 262;
			this.label1.Text = "MACC2SQL: ";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			base.AcceptButton = this.button1;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			base.CancelButton = this.button1;
			base.ClientSize = new System.Drawing.Size(468, 357);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "LogformClass";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "\u00dcber MACC2SQL";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
		catch (Exception ex)
		{
			eventArgs.Exception = ex;
			LinkDialogInterceptors.CloseAspect.OnException(eventArgs);
			switch (eventArgs.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					eventArgs.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw eventArgs.Exception;
				default:
					throw;
			}
		}
		finally
		{
			LinkDialogInterceptors.CloseAspect.OnExit(eventArgs);
		}
	}
}
