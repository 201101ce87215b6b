using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Versioning;

internal sealed partial class MainForm : Form
{
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    // The main control for this form, which this form entirely wraps.
    private ResultsBrowser resultsBrowser;

    private Panel dummyContainer;

    private void InitializeComponent()
    {
        dummyContainer = new Panel();
        resultsBrowser = new ResultsBrowser();
        SuspendLayout();
        dummyContainer.BackColor = Color.FromArgb(0, 124, 125);
        dummyContainer.Dock = DockStyle.Bottom;
        dummyContainer.Location = new Point(0, 316);
        dummyContainer.Margin = new Padding(4);
        dummyContainer.Name = "DummyContainer";
        dummyContainer.Size = new Size(317, 22);
        dummyContainer.TabIndex = 31;
        Controls.Add(dummyContainer);
        KeyPreview = true;
        ClientSize = new Size(317, 338);
        Controls.Add(resultsBrowser);
        resultsBrowser.Location = new Point(0, 0);
        resultsBrowser.Name = "ScrollBarsControlsGroup";
        resultsBrowser.Dock = DockStyle.Fill;
        resultsBrowser.Size = new Size(317, 316);
        resultsBrowser.TabIndex = 129;
        AutoScaleDimensions = new SizeF(7.0f, 16.0f);
        AutoScaleMode = AutoScaleMode.Font;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "SpecificControlsTester";
        KeyDown += new KeyEventHandler(DetectEscape);
        ResumeLayout(false);
        Name = "SpecificControlsTester";
        ShowIcon = false;
    }

    private void DetectEscape(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }
}
