/*
 * A WinForms control that shows a state icon beside a bordered panel, holds a zoom value and
 * shares one tooltip text across itself and both children. The components container owns the
 * tooltip and is released in Dispose.
 */
using System.Drawing;
using System.Windows.Forms;

sealed partial class ZoomPreviewControl : UserControl {
    string tooltipText;

    double zoom;

    System.ComponentModel.IContainer components;

    PictureBox stateImage;

    Panel previewPanel;

    ToolTip toolTip;

    internal ZoomPreviewControl() {
        InitializeComponent();
    }

    internal double GetZoom() {
        return zoom;
    }

    void StoreZoom(double value) {
        zoom = value;
    }

    /// <summary>
    /// Stores the value before calling f, so the new zoom is already in the field when f runs.
    /// </summary>
    internal void SetZoom(double value) {
        StoreZoom(value);
        f();
    }

    internal string GetTooltipText() {
        return tooltipText;
    }

    /// <summary>
    /// The same text goes on the icon, the panel and the control, so hovering over any of them
    /// shows it.
    /// </summary>
    internal void SetTooltipText(string text) {
        tooltipText = text;
        toolTip.SetToolTip(stateImage, tooltipText);
        toolTip.SetToolTip(previewPanel, tooltipText);
        toolTip.SetToolTip(this, tooltipText);
    }

    internal void SetImageState(bool state) {
        if (state) {
            stateImage.Image = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap16();
        }
        else {
            stateImage.Image = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap17();
        }
    }

    /// <summary>
    /// The tooltip was created with this container, so disposing the container releases it too.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    void InitializeComponent() {
        components = new System.ComponentModel.Container();
        stateImage = new PictureBox();
        previewPanel = new Panel();
        toolTip = new ToolTip(components);
        ((System.ComponentModel.ISupportInitialize)stateImage).BeginInit();
        this.SuspendLayout();
        stateImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        stateImage.BackColor = Color.White;
        stateImage.Location = new Point(8, 8);
        stateImage.Name = "stateImage";
        stateImage.Size = new Size(22, 22);
        stateImage.SizeMode = PictureBoxSizeMode.StretchImage;
        stateImage.TabIndex = 1;
        stateImage.TabStop = false;
        previewPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        previewPanel.BackColor = Color.White;
        previewPanel.BorderStyle = BorderStyle.FixedSingle;
        previewPanel.Location = new Point(113, 8);
        previewPanel.Name = "previewPanel";
        previewPanel.Size = new Size(33, 22);
        previewPanel.TabIndex = 8;
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.CausesValidation = false;
        this.Controls.Add(previewPanel);
        this.Controls.Add(stateImage);
        this.DoubleBuffered = true;
        this.Name = "ZoomPreviewControl";
        this.Size = new Size(107, 264);
        ((System.ComponentModel.ISupportInitialize)stateImage).EndInit();
        this.ResumeLayout(false);
    }
}
