/*
 * A WinForms user control that shows one of two bitmaps in a picture box beside a bordered white
 * panel, and keeps a zoom level and a tooltip string. SetTooltipText stores the string and shows
 * it as the tooltip; UpdateValue stores the zoom level and then calls SetImageScale. The
 * constructor builds the child controls through InitializeComponent, and Dispose releases them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

sealed partial class StatusIndicator : UserControl
{
    private string _buildNumber;
    private double _zoomLevel;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pbQueryPlanImage;
    private System.Windows.Forms.Panel pnlImageContainer;
    private System.Windows.Forms.ToolTip utilTooltip;

    internal StatusIndicator()
    {
        this.InitializeComponent();
    }

    internal double GetValue()
    {
        return _zoomLevel;
    }

    private void SetZoomLevel(double zoomLevel)
    {
        _zoomLevel = zoomLevel;
    }

    internal void UpdateValue(double zoomLevel)
    {
        this.SetZoomLevel(zoomLevel);
        this.SetImageScale();
    }

    internal string GetTooltipText()
    {
        return _buildNumber;
    }

    internal void SetTooltipText(string buildNumber)
    {
        _buildNumber = buildNumber;
        
        // The same text is registered on the picture box, the control and the panel, so it appears
        // over each of them.
        this.utilTooltip.SetToolTip(this.pbQueryPlanImage, _buildNumber);
        this.utilTooltip.SetToolTip(this, _buildNumber);
        this.utilTooltip.SetToolTip(this.pnlImageContainer, _buildNumber);
    }

    internal void SetImageState(bool showMinimap)
    {
        // True picks GetBitmapM and false picks GetBitmapN; nothing else changes.
        if (showMinimap)
        {
            this.pbQueryPlanImage.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapM();    
            return;
        }
        this.pbQueryPlanImage.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapN();
    }

    protected override void Dispose(bool disposing)
    {
        // The tooltip was created with this container, so disposing the container also disposes
        // the tooltip.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pbQueryPlanImage = new System.Windows.Forms.PictureBox();
        this.pnlImageContainer = new System.Windows.Forms.Panel();
        this.utilTooltip = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.pbQueryPlanImage)).BeginInit();
        this.SuspendLayout();
        // 
        // pbQueryPlanImage
        // 
        this.pbQueryPlanImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.pbQueryPlanImage.BackColor = System.Drawing.Color.White;
        this.pbQueryPlanImage.Location = new System.Drawing.Point(25, 25);
        this.pbQueryPlanImage.Name = "pbQueryPlanImage";
        this.pbQueryPlanImage.Size = new System.Drawing.Size(56, 56);
        this.pbQueryPlanImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pbQueryPlanImage.TabIndex = 2;
        this.pbQueryPlanImage.TabStop = false;
        // 
        // pnlImageContainer
        // 
        this.pnlImageContainer.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.pnlImageContainer.BackColor = System.Drawing.Color.White;
        this.pnlImageContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlImageContainer.Location = new System.Drawing.Point(20, 20);
        this.pnlImageContainer.Name = "pnlImageContainer";
        this.pnlImageContainer.Size = new System.Drawing.Size(66, 66);
        this.pnlImageContainer.TabIndex = 3;
        // 
        // StatusIndicator
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.Color.White;
        this.CausesValidation = false;
        this.Controls.Add(this.pnlImageContainer);
        this.Controls.Add(this.pbQueryPlanImage);
        this.DoubleBuffered = true;
        this.Name = "QueryPlanImageCanvas";
        this.Size = new System.Drawing.Size(243, 243);
        ((System.ComponentModel.ISupportInitialize)(this.pbQueryPlanImage)).EndInit();
        this.ResumeLayout(false);

    }
}
