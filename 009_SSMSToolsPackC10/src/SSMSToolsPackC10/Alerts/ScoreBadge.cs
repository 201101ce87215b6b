/*
 * A Windows Forms control that shows an image inside white panels and turns its main panel a
 * colour for its score band when highlighted. The constructor stores a name, index, image and
 * number, and UpdateTooltip puts one tooltip on every child control. A single left click on any
 * part raises the item-clicked event with the number and index; only the status bar adds a true
 * flag. SetMetrics must store a score before UpdateBadgeColor, which reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class ScoreBadge : UserControl
{
    /// <summary>
    /// Null until a handler is added; every click handler checks for null before invoking it.
    /// </summary>
    private EventHandler<MeasuredEventArgs> itemClicked;
    private string tooltipText;
    internal System.Collections.Generic.IList<SummaryRow> Items;
    private long number;
    private int index;
    private double score;
    private bool highlighted;
    private System.ComponentModel.IContainer components;
    private PictureBox pictureBoxIcon;
    private Panel panelBorderLeft;
    private Panel panelBorderRight;
    private Panel panelStatusBar;
    private ToolTip toolTip;
    private Panel panelMain;

    internal void AddItemClicked(EventHandler<MeasuredEventArgs> handler)
    {
        this.itemClicked += handler;
    }

    internal void RemoveItemClicked(EventHandler<MeasuredEventArgs> handler)
    {
        this.itemClicked -= handler;
    }

    /// <summary>
    /// The chained parameterless constructor builds the child controls first, so the image can be
    /// assigned here. Only this constructor creates the empty Items list; the parameterless one
    /// leaves Items null.
    /// </summary>
    internal ScoreBadge(Image image, long number, int index, string name)
        : this()
    {
        this.Name = name;
        this.SetIndex(index);
        this.pictureBoxIcon.Image = image;
        this.SetNumber(number);
        this.SetHighlighted(false);
        this.Items = new System.Collections.Generic.List<SummaryRow>();
    }

    internal ScoreBadge()
    {
        this.InitializeComponent();
    }

    internal string GetTooltipText()
    {
        return this.tooltipText;
    }

    internal void UpdateTooltip(string detail)
    {
        long num = this.GetNumber();
        // Number, then a resource string, then the control name; number 42 and name "A" give "42",
        // the resource text, then "A".
        this.tooltipText = string.Concat(num.ToString(), SSMSToolsPackFeatures.Properties.Resources.RightBoundAlertID, this.Name);
        // A non-empty detail goes after a blank line, so it reads as a separate paragraph.
        if (detail != "")
        {
            this.tooltipText = string.Concat(this.tooltipText, Environment.NewLine, Environment.NewLine, detail);
        }
        // The same text is set on every child control so the tooltip appears wherever the pointer
        // rests on the badge.
        this.toolTip.SetToolTip(this.pictureBoxIcon, this.tooltipText);
        this.toolTip.SetToolTip(this.panelMain, this.tooltipText);
        this.toolTip.SetToolTip(this.panelStatusBar, this.tooltipText);
        this.toolTip.SetToolTip(this.panelBorderLeft, this.tooltipText);
        this.toolTip.SetToolTip(this.panelBorderRight, this.tooltipText);
    }

    internal long GetNumber()
    {
        return this.number;
    }

    private void SetNumber(long value)
    {
        this.number = value;
    }

    internal int GetIndex()
    {
        return this.index;
    }

    private void SetIndex(int value)
    {
        this.index = value;
    }

    internal double GetScore()
    {
        return this.score;
    }

    private void SetScore(double value)
    {
        this.score = value;
    }

    internal bool IsHighlighted()
    {
        return this.highlighted;
    }

    private void SetHighlighted(bool value)
    {
        this.highlighted = value;
    }

    /// <summary>
    /// Stores the score read by GetBadgeColor; the displayed colour changes only when
    /// UpdateBadgeColor is next called.
    /// </summary>
    internal void SetMetrics(double score, int rank)
    {
        this.SetScore(score);
        this.SetRank(rank);
    }

    internal void ClearHighlight()
    {
        this.panelMain.BackColor = Color.White;
        this.SetHighlighted(false);
    }

    internal void UpdateBadgeColor()
    {
        this.panelMain.BackColor = this.GetBadgeColor();
        this.SetHighlighted(true);
    }

    private Color GetBadgeColor()
    {
        Color result;
        // Scores up to 0.2 (for example 0.2) are green, those above 0.2 up to 0.5 (for example
        // 0.35) are orange, and the rest (for example 0.51) are red. NaN fails both comparisons
        // and also gets red.
        if ((double)this.GetScore() <= 0.2)
        {
            result = Color.DarkGreen;
        }
        else if ((double)this.GetScore() > 0.2 && (double)this.GetScore() <= 0.5)
        {
            result = Color.DarkOrange;
        }
        else
        {
            result = Color.DarkRed;
        }
        return result;
    }

    private void PictureBoxIcon_MouseClick(object sender, MouseEventArgs e)
    {
        // Reacts only to the left button with a click count of one.
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && this.itemClicked != null)
        {
            this.itemClicked(this, new MeasuredEventArgs(this.GetNumber(), this.GetIndex()));
        }
    }

    private void PanelStatusBar_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && this.itemClicked != null)
        {
            // The extra true argument tells handlers that the click came from the status bar
            // rather than another part of the badge.
            this.itemClicked(this, new MeasuredEventArgs(this.GetNumber(), this.GetIndex(), true));
        }
    }

    private void PanelBorderLeft_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && this.itemClicked != null)
        {
            this.itemClicked(this, new MeasuredEventArgs(this.GetNumber(), this.GetIndex()));
        }
    }

    private void PanelBorderRight_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && this.itemClicked != null)
        {
            this.itemClicked(this, new MeasuredEventArgs(this.GetNumber(), this.GetIndex()));
        }
    }

    private void PanelMain_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && this.itemClicked != null)
        {
            this.itemClicked(this, new MeasuredEventArgs(this.GetNumber(), this.GetIndex()));
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The components container owns the tooltip, so disposing it releases the tooltip as well.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The left panel holds the main panel and the icon, and the right panel holds the status bar.
    /// Layout is suspended while they are nested and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pictureBoxIcon = new PictureBox();
        this.panelBorderLeft = new Panel();
        this.panelStatusBar = new Panel();
        this.panelMain = new Panel();
        this.panelBorderRight = new Panel();
        this.toolTip = new ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)this.pictureBoxIcon).BeginInit();
        this.panelBorderLeft.SuspendLayout();
        this.panelBorderRight.SuspendLayout();
        this.SuspendLayout();
        //
        // pictureBoxIcon
        //
        this.pictureBoxIcon.Anchor = ((AnchorStyles)(((AnchorStyles.Right | AnchorStyles.Top) | AnchorStyles.Left)));
        this.pictureBoxIcon.BackColor = Color.White;
        this.pictureBoxIcon.Location = new Point(18, 18);
        this.pictureBoxIcon.Name = "pictureBoxIcon";
        this.pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
        this.pictureBoxIcon.Size = new Size(38, 38);
        this.pictureBoxIcon.TabIndex = 0;
        this.pictureBoxIcon.TabStop = false;
        this.pictureBoxIcon.MouseClick += new MouseEventHandler(this.PictureBoxIcon_MouseClick);
        //
        // panelBorderLeft
        //
        this.panelBorderLeft.BackColor = Color.White;
        this.panelBorderLeft.Controls.Add(this.panelMain);
        this.panelBorderLeft.Controls.Add(this.pictureBoxIcon);
        this.panelBorderLeft.Dock = DockStyle.Left;
        this.panelBorderLeft.Location = new Point(0, 0);
        this.panelBorderLeft.Name = "panelBorderLeft";
        this.panelBorderLeft.Size = new Size(53, 243);
        this.panelBorderLeft.TabIndex = 4;
        this.panelBorderLeft.MouseClick += new MouseEventHandler(this.PanelBorderLeft_MouseClick);
        //
        // panelStatusBar
        //
        this.panelStatusBar.Anchor = ((AnchorStyles)(((AnchorStyles.Right | AnchorStyles.Top) | AnchorStyles.Left)));
        this.panelStatusBar.BackColor = Color.White;
        this.panelStatusBar.BorderStyle = BorderStyle.FixedSingle;
        this.panelStatusBar.Location = new Point(1, 18);
        this.panelStatusBar.Name = "panelStatusBar";
        this.panelStatusBar.Size = new Size(23, 38);
        this.panelStatusBar.TabIndex = 4;
        this.panelStatusBar.MouseClick += new MouseEventHandler(this.PanelStatusBar_MouseClick);
        //
        // panelMain
        //
        this.panelMain.Dock = DockStyle.Fill;
        this.panelMain.Location = new Point(0, 0);
        this.panelMain.Name = "panelMain";
        this.panelMain.Size = new Size(4, 243);
        this.panelMain.TabIndex = 1;
        this.panelMain.MouseClick += new MouseEventHandler(this.PanelMain_MouseClick);
        //
        // panelBorderRight
        //
        this.panelBorderRight.BackColor = Color.White;
        this.panelBorderRight.Controls.Add(this.panelStatusBar);
        this.panelBorderRight.Dock = DockStyle.Right;
        this.panelBorderRight.Location = new Point(53, 0);
        this.panelBorderRight.Name = "panelBorderRight";
        this.panelBorderRight.Size = new Size(36, 243);
        this.panelBorderRight.TabIndex = 1;
        this.panelBorderRight.MouseClick += new MouseEventHandler(this.PanelBorderRight_MouseClick);
        //
        // toolTip
        //
        this.toolTip.AutomaticDelay = 57;
        this.toolTip.AutoPopDelay = 200;
        this.toolTip.InitialDelay = 57;
        this.toolTip.ReshowDelay = 59;
        //
        // control
        //
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.CausesValidation = false;
        this.Controls.Add(this.panelBorderLeft);
        this.Controls.Add(this.panelBorderRight);
        this.DoubleBuffered = true;
        this.Name = "AlertBorderElement";
        this.Size = new Size(44, 243);
        ((System.ComponentModel.ISupportInitialize)this.pictureBoxIcon).EndInit();
        this.panelBorderLeft.ResumeLayout(false);
        this.panelBorderRight.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
