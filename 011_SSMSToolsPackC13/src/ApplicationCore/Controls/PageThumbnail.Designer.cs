using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class PageThumbnail : UserControl
{
    private System.EventHandler<TimedRequestArgs> _thumbnailClick;
    private string _text;
    internal IList<LabeledSample> Items;
    private long _position;
    private int _pageCount;
    private double _zoom;
    private bool _isSelected;
    private IContainer components;
    private PictureBox pbx_Thumbnail;
    private Panel pnl_Left;
    private Panel pnl_Right;
    private Panel pnl_Marker;
    private ToolTip toolTip;
    private Panel pnl_Edge;

    internal void AddClicked(System.EventHandler<TimedRequestArgs> value)
    {
        System.EventHandler<TimedRequestArgs> eventHandler = this._thumbnailClick;
        System.EventHandler<TimedRequestArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            eventHandler = Interlocked.CompareExchange<System.EventHandler<TimedRequestArgs>>(ref this._thumbnailClick, (System.EventHandler<TimedRequestArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    internal void RemoveClicked(System.EventHandler<TimedRequestArgs> value)
    {
        System.EventHandler<TimedRequestArgs> eventHandler = this._thumbnailClick;
        System.EventHandler<TimedRequestArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            eventHandler = Interlocked.CompareExchange<System.EventHandler<TimedRequestArgs>>(ref this._thumbnailClick, (System.EventHandler<TimedRequestArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    internal PageThumbnail(Image thumbnailImage, long position, int pageCount, string name)
        : this()
    {
        base.Name = name;
        this.SetPosition(position);
        this.SetPageCount(pageCount);
        this.pbx_Thumbnail.Image = thumbnailImage;
        this.SetSelected(TableAccessor.IntAt(0) != 0);
        this.Items = new List<LabeledSample>();
    }

    internal PageThumbnail()
    {
        this.InitializeComponent();
    }

    internal string GetTooltipText()
    {
        return this._text;
    }

    internal void UpdateToolTips(string details)
    {
        this._text = string.Concat(this.GetPosition().ToString(), StringTable.GetString(10387), this.Name);
        if (details != "")
        {
            this._text = string.Concat(this._text, Environment.NewLine, Environment.NewLine, details);
        }
        this.toolTip.SetToolTip(this.pbx_Thumbnail, this._text);
        this.toolTip.SetToolTip(this.pnl_Left, this._text);
        this.toolTip.SetToolTip(this.pnl_Right, this._text);
        this.toolTip.SetToolTip(this.pnl_Marker, this._text);
        this.toolTip.SetToolTip(this.pnl_Edge, this._text);
    }

    internal long GetPosition()
    {
        return this._position;
    }

    private void SetPosition(long value)
    {
        this._position = value;
    }

    internal int GetPageCount()
    {
        return this._pageCount;
    }

    private void SetPageCount(int value)
    {
        this._pageCount = value;
    }

    internal double GetZoom()
    {
        return this._zoom;
    }

    private void SetZoom(double value)
    {
        this._zoom = value;
    }

    internal bool IsSelected()
    {
        return this._isSelected;
    }

    private void SetSelected(bool value)
    {
        this._isSelected = value;
    }

    internal void SetZoomAndPage(double zoom, int page)
    {
        this.SetZoom(zoom);
        this.SetPage(page);
    }

    internal void ResetEdgeColor()
    {
        this.pnl_Edge.BackColor = Color.White;
        this.SetSelected(TableAccessor.IntAt(0) != 0);
    }

    internal void UpdateEdgeColor()
    {
        this.pnl_Edge.BackColor = this.GetEdgeColor();
        this.SetSelected(TableAccessor.IntAt(1) != 0);
    }

    private Color GetEdgeColor()
    {
        if (this.GetZoom() <= TableAccessor.DoubleAt(6))
        {
            return Color.DarkGreen;
        }
        if (this.GetZoom() > TableAccessor.DoubleAt(6) && this.GetZoom() <= TableAccessor.DoubleAt(3))
        {
            return Color.DarkOrange;
        }
        return Color.DarkRed;
    }

    private void pbx_Thumbnail_MouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211) && e.Clicks == TableAccessor.IntAt(1))
        {
            if (this._thumbnailClick != null)
            {
                this._thumbnailClick(this, new TimedRequestArgs(this.GetPosition(), this.GetPageCount()));
            }
        }
    }

    private void pnl_Marker_MouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211) && e.Clicks == TableAccessor.IntAt(1))
        {
            if (this._thumbnailClick != null)
            {
                this._thumbnailClick(this, new TimedRequestArgs(this.GetPosition(), this.GetPageCount(), TableAccessor.IntAt(1) != 0));
            }
        }
    }

    private void pnl_Left_MouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211) && e.Clicks == TableAccessor.IntAt(1))
        {
            if (this._thumbnailClick != null)
            {
                this._thumbnailClick(this, new TimedRequestArgs(this.GetPosition(), this.GetPageCount()));
            }
        }
    }

    private void pnl_Right_MouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211) && e.Clicks == TableAccessor.IntAt(1))
        {
            if (this._thumbnailClick != null)
            {
                this._thumbnailClick(this, new TimedRequestArgs(this.GetPosition(), this.GetPageCount()));
            }
        }
    }

    private void pnl_Edge_MouseClick(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211) && e.Clicks == TableAccessor.IntAt(1))
        {
            if (this._thumbnailClick != null)
            {
                this._thumbnailClick(this, new TimedRequestArgs(this.GetPosition(), this.GetPageCount()));
            }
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
        this.components = new Container();
        this.pbx_Thumbnail = new PictureBox();
        this.pnl_Left = new Panel();
        this.pnl_Edge = new Panel();
        this.pnl_Right = new Panel();
        this.pnl_Marker = new Panel();
        this.toolTip = new ToolTip(this.components);
        ((ISupportInitialize)this.pbx_Thumbnail).BeginInit();
        this.pnl_Left.SuspendLayout();
        this.pnl_Right.SuspendLayout();
        this.SuspendLayout();
        this.pbx_Thumbnail.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        this.pbx_Thumbnail.BackColor = Color.White;
        this.pbx_Thumbnail.Location = new Point(TableAccessor.IntAt(8), TableAccessor.IntAt(8));
        this.pbx_Thumbnail.Name = StringTable.GetString(10397);
        this.pbx_Thumbnail.Size = new Size(TableAccessor.IntAt(19), TableAccessor.IntAt(19));
        this.pbx_Thumbnail.SizeMode = (PictureBoxSizeMode)TableAccessor.IntAt(1);
        this.pbx_Thumbnail.TabIndex = TableAccessor.IntAt(0);
        this.pbx_Thumbnail.TabStop = TableAccessor.IntAt(0) != 0;
        this.pbx_Thumbnail.MouseClick += new MouseEventHandler(this.pbx_Thumbnail_MouseClick);
        this.pnl_Left.BackColor = Color.White;
        this.pnl_Left.Controls.Add(this.pnl_Edge);
        this.pnl_Left.Controls.Add(this.pbx_Thumbnail);
        this.pnl_Left.Dock = (DockStyle)TableAccessor.IntAt(22);
        this.pnl_Left.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        this.pnl_Left.Name = StringTable.GetString(10427);
        this.pnl_Left.Size = new Size(TableAccessor.IntAt(60), TableAccessor.IntAt(262));
        this.pnl_Left.TabIndex = TableAccessor.IntAt(4);
        this.pnl_Left.MouseClick += new MouseEventHandler(this.pnl_Left_MouseClick);
        this.pnl_Edge.Dock = (DockStyle)TableAccessor.IntAt(8);
        this.pnl_Edge.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        this.pnl_Edge.Name = StringTable.GetString(10432);
        this.pnl_Edge.Size = new Size(TableAccessor.IntAt(4), TableAccessor.IntAt(262));
        this.pnl_Edge.TabIndex = TableAccessor.IntAt(1);
        this.pnl_Edge.MouseClick += new MouseEventHandler(this.pnl_Edge_MouseClick);
        this.pnl_Right.BackColor = Color.White;
        this.pnl_Right.Controls.Add(this.pnl_Marker);
        this.pnl_Right.Dock = (DockStyle)TableAccessor.IntAt(7);
        this.pnl_Right.Location = new Point(TableAccessor.IntAt(60), TableAccessor.IntAt(0));
        this.pnl_Right.Name = StringTable.GetString(10388);
        this.pnl_Right.Size = new Size(TableAccessor.IntAt(44), TableAccessor.IntAt(262));
        this.pnl_Right.TabIndex = TableAccessor.IntAt(1);
        this.pnl_Right.MouseClick += new MouseEventHandler(this.pnl_Right_MouseClick);
        this.pnl_Marker.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        this.pnl_Marker.BackColor = Color.White;
        this.pnl_Marker.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
        this.pnl_Marker.Location = new Point(TableAccessor.IntAt(1), TableAccessor.IntAt(8));
        this.pnl_Marker.Name = StringTable.GetString(10403);
        this.pnl_Marker.Size = new Size(TableAccessor.IntAt(30), TableAccessor.IntAt(19));
        this.pnl_Marker.TabIndex = TableAccessor.IntAt(4);
        this.pnl_Marker.MouseClick += new MouseEventHandler(this.pnl_Marker_MouseClick);
        this.toolTip.AutomaticDelay = TableAccessor.IntAt(63);
        this.toolTip.AutoPopDelay = TableAccessor.IntAt(225);
        this.toolTip.InitialDelay = TableAccessor.IntAt(63);
        this.toolTip.ReshowDelay = TableAccessor.IntAt(65);
        this.AutoScaleMode = (AutoScaleMode)TableAccessor.IntAt(0);
        this.BackColor = Color.White;
        this.CausesValidation = TableAccessor.IntAt(0) != 0;
        this.Controls.Add(this.pnl_Left);
        this.Controls.Add(this.pnl_Right);
        this.DoubleBuffered = TableAccessor.IntAt(1) != 0;
        this.Name = StringTable.GetString(10412);
        this.Size = new Size(TableAccessor.IntAt(104), TableAccessor.IntAt(262));
        ((ISupportInitialize)this.pbx_Thumbnail).EndInit();
        this.pnl_Left.ResumeLayout(TableAccessor.IntAt(0) != 0);
        this.pnl_Right.ResumeLayout(TableAccessor.IntAt(0) != 0);
        this.ResumeLayout(TableAccessor.IntAt(0) != 0);
    }
}
