/*
 * Shows a title and message in a rich text box next to a bar and stripe that share one color. The
 * constructor compares a ratio with two looked-up thresholds to pick that color and puts the
 * scaled ratio in the bar's tooltip. InitializeComponent must run first, since it creates every
 * control the constructor then sets.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal sealed class ResultView : UserControl
{
    private System.ComponentModel.IContainer components;

    private Panel barPanel;

    private ToolTip toolTip;

    private RichTextBox messageTextBox;

    private Panel stripePanel;

    private Panel topLinePanel;

    private Panel contentPanel;

    /// <summary>
    /// Uses a looked-up default ratio with an empty title and message.
    /// </summary>
    public ResultView()
        : this(ConstantLookup.GetDouble(2), "", "")
    {
    }

    public ResultView(double ratio, string title, string message)
    {
        InitializeComponent();
        messageTextBox.Text = string.Concat(title, Environment.NewLine, Environment.NewLine, message);

        Color color = Color.DarkRed;
        // Ratios below the first threshold give green, those from it up to below the second give
        // orange, and all others, NaN included since every comparison fails, stay dark red.
        if (ratio < ConstantLookup.GetDouble(6))
        {
            color = Color.DarkGreen;
        }
        else if (ratio >= ConstantLookup.GetDouble(6) && ratio < ConstantLookup.GetDouble(3))
        {
            color = Color.DarkOrange;
        }

        double shown = ratio * ConstantLookup.GetDouble(8);
        toolTip.SetToolTip(barPanel, string.Concat(shown.ToString(), StringTable.GetString(16804)));

        stripePanel.BackColor = color;
        barPanel.BackColor = color;
    }

    /// <summary>
    /// Disposing the container also disposes the tooltip, which was registered with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        barPanel = new Panel();
        toolTip = new ToolTip(components);
        messageTextBox = new RichTextBox();
        stripePanel = new Panel();
        topLinePanel = new Panel();
        contentPanel = new Panel();
        contentPanel.SuspendLayout();
        SuspendLayout();

        barPanel.BackColor = Color.Black;
        barPanel.Dock = (DockStyle)ConstantLookup.GetInt(7);
        barPanel.Location = new Point(ConstantLookup.GetInt(349), ConstantLookup.GetInt(1));
        barPanel.Name = StringTable.GetString(16822);
        barPanel.Size = new Size(ConstantLookup.GetInt(42), ConstantLookup.GetInt(200));
        barPanel.TabIndex = ConstantLookup.GetInt(41);

        toolTip.AutoPopDelay = ConstantLookup.GetInt(338);
        toolTip.InitialDelay = ConstantLookup.GetInt(65);
        toolTip.ReshowDelay = ConstantLookup.GetInt(63);

        messageTextBox.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
        messageTextBox.BackColor = Color.White;
        messageTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)ConstantLookup.GetInt(0);
        messageTextBox.DetectUrls = ConstantLookup.GetInt(0) != 0;
        messageTextBox.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(4));
        messageTextBox.Name = StringTable.GetString(16708);
        messageTextBox.ReadOnly = ConstantLookup.GetInt(1) != 0;
        messageTextBox.Size = new Size(ConstantLookup.GetInt(349), ConstantLookup.GetInt(135));
        messageTextBox.TabIndex = ConstantLookup.GetInt(42);
        messageTextBox.Text = StringTable.GetString(16731);

        stripePanel.BackColor = Color.Black;
        stripePanel.Dock = (DockStyle)ConstantLookup.GetInt(1);
        stripePanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        stripePanel.Name = StringTable.GetString(16651);
        stripePanel.Size = new Size(ConstantLookup.GetInt(349), ConstantLookup.GetInt(4));
        stripePanel.TabIndex = ConstantLookup.GetInt(42);

        topLinePanel.BackColor = Color.White;
        topLinePanel.Dock = (DockStyle)ConstantLookup.GetInt(1);
        topLinePanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        topLinePanel.Name = StringTable.GetString(16806);
        topLinePanel.Size = new Size(ConstantLookup.GetInt(350), ConstantLookup.GetInt(1));
        topLinePanel.TabIndex = ConstantLookup.GetInt(30);

        contentPanel.BackColor = SystemColors.Control;
        contentPanel.Controls.Add(messageTextBox);
        contentPanel.Controls.Add(stripePanel);
        contentPanel.Dock = (DockStyle)ConstantLookup.GetInt(22);
        contentPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(1));
        contentPanel.Name = StringTable.GetString(16722);
        contentPanel.Size = new Size(ConstantLookup.GetInt(349), ConstantLookup.GetInt(200));
        contentPanel.TabIndex = ConstantLookup.GetInt(49);

        AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ConstantLookup.GetInt(1);
        BackColor = Color.White;
        Controls.Add(contentPanel);
        Controls.Add(barPanel);
        Controls.Add(topLinePanel);
        Name = StringTable.GetString(16758);
        Size = new Size(ConstantLookup.GetInt(350), ConstantLookup.GetInt(201));
        contentPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        ResumeLayout(ConstantLookup.GetInt(0) != 0);
    }
}
