/*
 * A Windows Forms user control that shows an image with a colored footer strip and a tooltip, and
 * keeps a page number, page size, score and active flag for it. Clicks on the image or on any of
 * its four panels raise one click event carrying the page number and page size; only the progress
 * panel adds an extra flag. Subscribers are added and removed with a lock-free compare-and-swap
 * loop. The footer color comes from the stored score once ApplyScoreColor is called, and
 * ResetFooterColor returns it to white.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class ThumbnailControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Backing delegate for the click event; it is changed only through AddClickHandler and
    /// RemoveClickHandler.
    /// </summary>
    private System.EventHandler<TimestampedEventArgs> clickHandler;

    private string tooltipText;

    /// <summary>
    /// Created only by the parameterized constructor, so it stays null when the parameterless
    /// constructor is used alone.
    /// </summary>
    internal IList<Item> Items;

    private long pageNumber;

    private int pageSize;

    private double score;

    private bool isActive;

    /// <summary>
    /// Owns the tooltip, which is constructed with this container, so disposing it also disposes
    /// the tooltip.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.PictureBox pictureBox;

    private System.Windows.Forms.Panel leftPanel;

    private System.Windows.Forms.Panel contentPanel;

    private System.Windows.Forms.Panel progressPanel;

    private System.Windows.Forms.ToolTip toolTip;

    private System.Windows.Forms.Panel footerPanel;

    internal void AddClickHandler(EventHandler<TimestampedEventArgs> handler)
    {
        var current = clickHandler;

        while (true)
        {
            var previous = current;
            // CompareExchange stores the combined delegate only if the field still holds previous,
            // and it returns whatever the field held; if another thread changed the field in
            // between, the loop retries with that newer value.
            current = Interlocked.CompareExchange(ref clickHandler, (EventHandler<TimestampedEventArgs>)Delegate.Combine(previous, handler), previous);
            if ((object)current == (object)previous)
            {
                return;
            }
        }
    }

    internal void RemoveClickHandler(EventHandler<TimestampedEventArgs> handler)
    {
        var current = clickHandler;

        while (true)
        {
            var previous = current;
            // Same retry loop as AddClickHandler, but it stores the delegate with the handler
            // removed.
            current = Interlocked.CompareExchange(ref clickHandler, (EventHandler<TimestampedEventArgs>)Delegate.Remove(previous, handler), previous);
            if ((object)current == (object)previous)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Chaining to this() runs InitializeComponent first, so pictureBox exists before its Image is
    /// assigned.
    /// </summary>
    internal ThumbnailControl(Image image, long page, int size, string name) : this()
    {
        Name = name;
        SetPageNumber(page);
        SetPageSize(size);
        pictureBox.Image = image;
        SetActive(ConstantLookup.GetInt(0) != 0);
        Items = new List<Item>();
    }

    internal ThumbnailControl()
    {
        InitializeComponent();
    }

    internal string GetTooltipText()
    {
        var text = tooltipText;
        return text;
    }

    internal void SetTooltipText(string note)
    {
        // For page 5 and Name "x", the text is "5", then the looked-up separator, then "x". A null
        // note also passes the check, and Concat treats null as empty, which leaves two trailing
        // newlines.
        tooltipText = string.Concat(GetPageNumber().ToString(), StringTable.fi(17425), Name);
        if (note != "")
        {
            tooltipText = string.Concat(tooltipText, Environment.NewLine, Environment.NewLine, note);
        }
        // The same text goes on all five child controls, so it shows wherever the pointer rests on
        // the control.
        toolTip.SetToolTip(pictureBox, tooltipText);
        toolTip.SetToolTip(leftPanel, tooltipText);
        toolTip.SetToolTip(contentPanel, tooltipText);
        toolTip.SetToolTip(progressPanel, tooltipText);
        toolTip.SetToolTip(footerPanel, tooltipText);
    }

    internal long GetPageNumber()
    {
        var page = pageNumber;
        return page;
    }

    private void SetPageNumber(long page)
    {
        pageNumber = page;
    }

    internal int GetPageSize()
    {
        var size = pageSize;
        return size;
    }

    private void SetPageSize(int size)
    {
        pageSize = size;
    }

    internal double GetScore()
    {
        var value = score;
        return value;
    }

    private void SetScore(double value)
    {
        score = value;
    }

    internal bool IsActive()
    {
        var active = isActive;
        return active;
    }

    private void SetActive(bool active)
    {
        isActive = active;
    }

    /// <summary>
    /// Stores the score before handing value to q.
    /// </summary>
    internal void Update(double newScore, int value)
    {
        SetScore(newScore);
        q(value);
    }

    internal void ResetFooterColor()
    {
        footerPanel.BackColor = Color.White;
        SetActive(ConstantLookup.GetInt(0) != 0);
    }

    internal void ApplyScoreColor()
    {
        footerPanel.BackColor = GetScoreColor();
        SetActive(ConstantLookup.GetInt(1) != 0);
    }

    /// <summary>
    /// The first looked-up value is the upper bound for green and the second is the upper bound for
    /// orange; anything above both is red. A NaN score fails every comparison and gives DarkRed.
    /// </summary>
    private Color GetScoreColor()
    {
        if (GetScore() <= ConstantLookup.GetDouble(6))
        {
            return Color.DarkGreen;
        }
        if (GetScore() > ConstantLookup.GetDouble(6) && GetScore() <= ConstantLookup.GetDouble(3))
        {
            return Color.DarkOrange;
        }
        return Color.DarkRed;
    }

    private void OnPictureBoxMouseClick(object sender, MouseEventArgs e)
    {
        // Raises the event only when both the button and the click count match looked-up
        // constants.
        if ((int)e.Button == ConstantLookup.GetInt(211) && e.Clicks == ConstantLookup.GetInt(1))
        {
            if (clickHandler != null)
            {
                clickHandler(this, new TimestampedEventArgs(GetPageNumber(), GetPageSize()));
            }
        }
    }

    private void OnProgressPanelMouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == ConstantLookup.GetInt(211) && e.Clicks == ConstantLookup.GetInt(1))
        {
            if (clickHandler != null)
            {
                // Unlike the other click handlers, this one passes a third argument to the event
                // args.
                clickHandler(this, new TimestampedEventArgs(GetPageNumber(), GetPageSize(), ConstantLookup.GetInt(1) != 0));
            }
        }
    }

    private void OnLeftPanelMouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == ConstantLookup.GetInt(211) && e.Clicks == ConstantLookup.GetInt(1))
        {
            if (clickHandler != null)
            {
                clickHandler(this, new TimestampedEventArgs(GetPageNumber(), GetPageSize()));
            }
        }
    }

    private void OnContentPanelMouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == ConstantLookup.GetInt(211) && e.Clicks == ConstantLookup.GetInt(1))
        {
            if (clickHandler != null)
            {
                clickHandler(this, new TimestampedEventArgs(GetPageNumber(), GetPageSize()));
            }
        }
    }

    private void OnFooterPanelMouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == ConstantLookup.GetInt(211) && e.Clicks == ConstantLookup.GetInt(1))
        {
            if (clickHandler != null)
            {
                clickHandler(this, new TimestampedEventArgs(GetPageNumber(), GetPageSize()));
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposing components also disposes the tooltip registered with it.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Nests pictureBox and footerPanel inside leftPanel, and progressPanel inside contentPanel,
    /// then wires each click handler. BeginInit and SuspendLayout are paired with EndInit and
    /// ResumeLayout at the end, so layout runs only once everything is set.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        pictureBox = new System.Windows.Forms.PictureBox();
        leftPanel = new System.Windows.Forms.Panel();
        footerPanel = new System.Windows.Forms.Panel();
        contentPanel = new System.Windows.Forms.Panel();
        progressPanel = new System.Windows.Forms.Panel();
        toolTip = new System.Windows.Forms.ToolTip(components);
        ((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
        leftPanel.SuspendLayout();
        contentPanel.SuspendLayout();
        SuspendLayout();
        // 
        // pictureBox
        // 
        pictureBox.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(24);
        pictureBox.BackColor = System.Drawing.Color.White;
        pictureBox.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(8));
        pictureBox.Name = "pictureBox";
        pictureBox.Size = new System.Drawing.Size(ConstantLookup.GetInt(19), ConstantLookup.GetInt(19));
        pictureBox.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)ConstantLookup.GetInt(1);
        pictureBox.TabIndex = ConstantLookup.GetInt(0);
        pictureBox.TabStop = ConstantLookup.GetInt(0) != 0;
        pictureBox.MouseClick += OnPictureBoxMouseClick;
        // 
        // panelLeft
        // 
        leftPanel.BackColor = System.Drawing.Color.White;
        leftPanel.Controls.Add(footerPanel);
        leftPanel.Controls.Add(pictureBox);
        leftPanel.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(22);
        leftPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        leftPanel.Name = "panelLeft";
        leftPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(60), ConstantLookup.GetInt(262));
        leftPanel.TabIndex = ConstantLookup.GetInt(4);
        leftPanel.MouseClick += OnLeftPanelMouseClick;
        // 
        // footerPanel
        // 
        footerPanel.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(8);
        footerPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        footerPanel.Name = StringTable.fi(17441);
        footerPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(262));
        footerPanel.TabIndex = ConstantLookup.GetInt(1);
        footerPanel.MouseClick += OnFooterPanelMouseClick;
        // 
        // contentPanel
        // 
        contentPanel.BackColor = System.Drawing.Color.White;
        contentPanel.Controls.Add(progressPanel);
        contentPanel.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(7);
        contentPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(60), ConstantLookup.GetInt(0));
        contentPanel.Name = StringTable.fi(17469);
        contentPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(44), ConstantLookup.GetInt(262));
        contentPanel.TabIndex = ConstantLookup.GetInt(1);
        contentPanel.MouseClick += OnContentPanelMouseClick;
        // 
        // panelProgress
        // 
        progressPanel.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(24);
        progressPanel.BackColor = System.Drawing.Color.White;
        progressPanel.BorderStyle = (System.Windows.Forms.BorderStyle)ConstantLookup.GetInt(1);
        progressPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(1), ConstantLookup.GetInt(8));
        progressPanel.Name = "panelProgress";
        progressPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(30), ConstantLookup.GetInt(19));
        progressPanel.TabIndex = ConstantLookup.GetInt(4);
        progressPanel.MouseClick += OnProgressPanelMouseClick;
        // 
        // toolTip
        // 
        toolTip.AutomaticDelay = ConstantLookup.GetInt(63);
        toolTip.AutoPopDelay = ConstantLookup.GetInt(225);
        toolTip.InitialDelay = ConstantLookup.GetInt(63);
        toolTip.ReshowDelay = ConstantLookup.GetInt(65);
        // 
        // taskbar_status_circle_control
        // 
        AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ConstantLookup.GetInt(0);
        BackColor = System.Drawing.Color.White;
        CausesValidation = ConstantLookup.GetInt(0) != 0;
        Controls.Add(leftPanel);
        Controls.Add(contentPanel);
        DoubleBuffered = ConstantLookup.GetInt(1) != 0;
        Name = "taskbar_status_circle_control";
        Size = new System.Drawing.Size(ConstantLookup.GetInt(104), ConstantLookup.GetInt(262));
        ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
        leftPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        contentPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        ResumeLayout(ConstantLookup.GetInt(0) != 0);
    }
}
