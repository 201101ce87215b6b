/*
 * A WinForms user control that shows a colored bar beside a text box. The main constructor builds
 * the child controls, then fills the text box with the tooltip text and message. It also colors
 * both bars according to where a numeric length falls against two thresholds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

internal sealed class StatusIndicator2 : UserControl
{
    private IContainer components;
    private Panel panelBar;
    private ToolTip toolTip1;
    private RichTextBox richTextBox1;
    private Panel panelMidBar;
    private Panel rightWrapper;
    private Panel leftWrapper;

    /// <summary>
    /// The parameterless constructor forwards a table-supplied default length and empty strings to
    /// the main constructor.
    /// </summary>
    public StatusIndicator2() : this(ResourceTables.DoubleAt(3), "", "")
    {
    }

    public StatusIndicator2(double pixels, string tooltip, string msg)
    {
        InitializeComponent();

        richTextBox1.Text = tooltip + Environment.NewLine + Environment.NewLine + msg;

        Color color = Color.DarkRed;
        // A value below the first threshold gives green, one below the second gives orange, and
        // anything else keeps the dark red default.
        if (pixels < ResourceTables.DoubleAt(4))
        {
            color = Color.DarkGreen;
        }
        else if (pixels >= ResourceTables.DoubleAt(4) && pixels < ResourceTables.DoubleAt(5))
        {
            color = Color.DarkOrange;
        }

        // The tooltip shows the length multiplied by a table factor, not the raw argument.
        toolTip1.SetToolTip(panelBar, (pixels * ResourceTables.DoubleAt(7)).ToString() + " pixels long");

        // set the color indicator
        panelBar.BackColor = color;
        panelMidBar.BackColor = color;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // Base disposal runs even when there is no component container.
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        panelBar = new Panel();
        toolTip1 = new ToolTip(components);
        richTextBox1 = new RichTextBox();
        panelMidBar = new Panel();
        rightWrapper = new Panel();
        leftWrapper = new Panel();
        leftWrapper.SuspendLayout();
        SuspendLayout();
        // 
        // panelBar
        // 
        panelBar.BackColor = Color.Black;
        panelBar.Dock = (DockStyle)ResourceTables.IntAt(19);
        panelBar.Location = new Point(ResourceTables.IntAt(325), ResourceTables.IntAt(1));
        panelBar.Name = "panelBar";
        panelBar.Size = new Size(ResourceTables.IntAt(34), ResourceTables.IntAt(326));
        panelBar.TabIndex = ResourceTables.IntAt(33);
        // 
        // toolTip1
        // 
        toolTip1.AutoPopDelay = ResourceTables.IntAt(312);
        toolTip1.InitialDelay = ResourceTables.IntAt(59);
        toolTip1.ReshowDelay = ResourceTables.IntAt(57);
        // 
        // richTextBox1
        // 
        richTextBox1.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
        richTextBox1.BackColor = Color.White;
        richTextBox1.BorderStyle = (BorderStyle)ResourceTables.IntAt(0);
        richTextBox1.DetectUrls = ResourceTables.IntAt(0) != 0;
        richTextBox1.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(4));
        richTextBox1.Name = "richTextBox1";
        richTextBox1.ReadOnly = ResourceTables.IntAt(1) != 0;
        richTextBox1.Size = new Size(ResourceTables.IntAt(325), ResourceTables.IntAt(174));
        richTextBox1.TabIndex = ResourceTables.IntAt(34);
        richTextBox1.Text = "";
        // 
        // panelMidBar
        // 
        panelMidBar.BackColor = Color.Black;
        panelMidBar.Dock = (DockStyle)ResourceTables.IntAt(1);
        panelMidBar.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(0));
        panelMidBar.Name = "panelMidBar";
        panelMidBar.Size = new Size(ResourceTables.IntAt(325), ResourceTables.IntAt(4));
        panelMidBar.TabIndex = ResourceTables.IntAt(34);
        // 
        // leftWrapper
        // 
        leftWrapper.BackColor = SystemColors.Control;
        leftWrapper.Controls.Add(richTextBox1);
        leftWrapper.Controls.Add(panelMidBar);
        leftWrapper.Dock = (DockStyle)ResourceTables.IntAt(17);
        leftWrapper.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(1));
        leftWrapper.Name = "leftWrapper";
        leftWrapper.Size = new Size(ResourceTables.IntAt(325), ResourceTables.IntAt(326));
        leftWrapper.TabIndex = ResourceTables.IntAt(42);
        // 
        // rightWrapper
        // 
        rightWrapper.BackColor = Color.White;
        rightWrapper.Dock = (DockStyle)ResourceTables.IntAt(1);
        rightWrapper.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(0));
        rightWrapper.Name = "rightWrapper";
        rightWrapper.Size = new Size(ResourceTables.IntAt(327), ResourceTables.IntAt(1));
        rightWrapper.TabIndex = ResourceTables.IntAt(23);
        // 
        // ColorIndicatorControl
        // 
        AutoScaleDimensions = new SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
        AutoScaleMode = (AutoScaleMode)ResourceTables.IntAt(1);
        BackColor = Color.White;
        Controls.Add(leftWrapper);
        Controls.Add(panelBar);
        Controls.Add(rightWrapper);
        Name = "ColorIndicatorControl";
        Size = new Size(ResourceTables.IntAt(327), ResourceTables.IntAt(176));
        leftWrapper.ResumeLayout(ResourceTables.IntAt(0) != 0);
        ResumeLayout(ResourceTables.IntAt(0) != 0);
    }
}
