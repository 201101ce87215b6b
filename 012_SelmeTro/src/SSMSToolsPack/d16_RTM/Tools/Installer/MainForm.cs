/*
 * A window that holds a RegexHighlightView and a bottom panel, sized and styled from
 * EmbeddedDataReader values and named through StringLookup; a KeyDown handler closes it on one
 * key.
 */
using PostSharp.Patterns.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[Log]
internal sealed class SelmeTroMainForm : Form
{
	private void OnFormKeyDown(object sender, KeyEventArgs e)
	{
		// The target key code is read from EmbeddedDataReader, not fixed in code.
		if ((int)e.KeyCode == EmbeddedDataReader.GetInt(146))
		{
			base.Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		// The components container is only released on an explicit Dispose call, not on the
		// finalizer path.
		if (disposing)
		{
			IContainer container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.bottomPanel = new Panel();
		this.regexView = new RegexHighlightView();
		base.SuspendLayout();
		this.bottomPanel.BackColor = Color.FromArgb(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
		this.bottomPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(4);
		this.bottomPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(319));
		this.bottomPanel.Margin = new Padding(EmbeddedDataReader.GetInt(4));
		this.bottomPanel.Name = StringLookup.fh(30287);
		this.bottomPanel.Size = new Size(EmbeddedDataReader.GetInt(320), EmbeddedDataReader.GetInt(25));
		this.bottomPanel.TabIndex = EmbeddedDataReader.GetInt(38);
		this.regexView.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
		this.regexView.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
		this.regexView.Name = StringLookup.fh(30250);
		this.regexView.Size = new Size(EmbeddedDataReader.GetInt(320), EmbeddedDataReader.GetInt(319));
		this.regexView.TabIndex = EmbeddedDataReader.GetInt(132);
		base.AutoScaleDimensions = new SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
		base.AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.GetInt(1);
		base.ClientSize = new Size(EmbeddedDataReader.GetInt(320), EmbeddedDataReader.GetInt(321));
		base.Controls.Add(this.regexView);
		base.Controls.Add(this.bottomPanel);
		base.KeyPreview = (EmbeddedDataReader.GetInt(1) != 0);
		base.Name = StringLookup.fh(30209);
		base.ShowIcon = (EmbeddedDataReader.GetInt(0) != 0);
		base.StartPosition = (FormStartPosition)EmbeddedDataReader.GetInt(1);
		base.Text = StringLookup.fh(30294);
		base.KeyDown += this.OnFormKeyDown;
		base.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
	}

	private IContainer components;

	private Panel bottomPanel;

	private RegexHighlightView regexView;
}
