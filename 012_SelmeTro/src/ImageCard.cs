/*
 * A tile control that shows a picture, plus hidden placeholder text, a small overlay panel and a
 * bottom-docked footer panel whose visibility callers switch on and off. Single clicks on the
 * tile, its picture box or its placeholder label raise the selected handlers, and double clicks on
 * them raise the activated handlers, always with the tile itself as sender. Both handler lists are
 * delegate fields updated by compare-and-swap loops. The count is set only by the constructor, and
 * the title is a stored value for callers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Drawing;

sealed class ImageCard : UserControl {
    /// <summary>
    /// Builds the child controls first, so every setter can rely on them existing.
    /// </summary>
    public ImageCard(int count) {
        this.InitializeComponent();
        this.SetCount(count);
    }
    /// <summary>
    /// Retries whenever another thread replaced selectedHandler between the read and the exchange;
    /// combining onto a null list gives just the new handler.
    /// </summary>
    public void AddSelected(EventHandler handler) {
        EventHandler current, updated;
        do {
            current = selectedHandler;
            updated = current;
            updated = (EventHandler) System.Delegate.Combine(updated, handler);
        } while (current != Interlocked.CompareExchange(ref selectedHandler, updated, current));
    }
    /// <summary>
    /// Same retry loop as AddSelected; removing the last handler leaves null, which the click
    /// methods check for.
    /// </summary>
    public void RemoveSelected(EventHandler handler) {
        EventHandler current, updated;
        do {
            current = selectedHandler;
            updated = current;
            updated = (EventHandler) System.Delegate.Remove(updated, handler);
        } while (current != Interlocked.CompareExchange(ref selectedHandler, updated, current));
    }
    public void AddActivated(EventHandler handler) {
        EventHandler current, updated;
        do {
            current = activatedHandler;
            updated = current;
            updated = (EventHandler) System.Delegate.Combine(updated, handler);
        } while (current != Interlocked.CompareExchange(ref activatedHandler, updated, current));
    }
    public void RemoveActivated(EventHandler handler) {
        EventHandler current, updated;
        do {
            current = activatedHandler;
            updated = current;
            updated = (EventHandler) System.Delegate.Remove(updated, handler);
        } while (current != Interlocked.CompareExchange(ref activatedHandler, updated, current));
    }
    public int GetCount() {
        return count;
    }
    /// <summary>
    /// Private, so count changes only through the constructor.
    /// </summary>
    void SetCount(int value) {
        count = value;
    }
    /// <summary>
    /// A null image only makes the placeholder visible; a non-null one is stretched over the
    /// picture box as its background, and neither branch undoes what the other set.
    /// </summary>
    public void SetImage(System.Drawing.Bitmap image) {
        if (image == null) placeholderLabel.Visible = true;
        else {
            pictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBox.BackgroundImage = image;
        }
    }
    public bool IsOverlayVisible() {
        return overlayPanel.Visible;
    }
    public void SetOverlayVisible(bool visible) {
        overlayPanel.Visible = visible;
    }
    public string GetTitle() {
        return title;
    }
    public void SetTitle(string value) {
        title = value;
    }
    public void HideFooter() {
        footerPanel.Visible = false;
    }
    public void ShowFooter() {
        footerPanel.Visible = true;
    }
    public bool IsFooterVisible() {
        return footerPanel.Visible;
    }
    /// <summary>
    /// Passes this rather than sender, so subscribers get the tile and not the inner child that was
    /// clicked.
    /// </summary>
    void OnPictureClick(object sender, EventArgs e)
    {
        if (selectedHandler != null) selectedHandler(this, e);
    }
    void OnControlClick(object sender, EventArgs e)
    {
        if (selectedHandler != null) selectedHandler(this, e);
    }
    void OnLabelClick(object sender, EventArgs e)
    {
        if (selectedHandler != null) selectedHandler(this, e);
    }
    void OnLabelDoubleClick(object sender, EventArgs e)
    {
        if (activatedHandler != null) activatedHandler(this, e);
    }
    void OnControlDoubleClick(object sender, EventArgs e)
    {
        if (activatedHandler != null) activatedHandler(this, e);
    }
    void OnPictureDoubleClick(object sender, EventArgs e) {
        if (activatedHandler != null) activatedHandler(this, e);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }
    /// <summary>
    /// The first control added sits on top of the z-order, so the overlay draws above the picture;
    /// begin/end init and suspended layout batch these settings into one layout pass.
    /// </summary>
    void InitializeComponent()
    {
        placeholderLabel = new Label();
        overlayPanel = new Panel();
        pictureBox = new PictureBox();
        footerPanel = new Panel();
        ((ISupportInitialize)pictureBox).BeginInit();
        SuspendLayout();
        placeholderLabel.BackColor = System.Drawing.Color.White;
        placeholderLabel.Font = new System.Drawing.Font("标楷体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        placeholderLabel.ForeColor = System.Drawing.Color.DarkRed;
        placeholderLabel.Location = new System.Drawing.Point(52, 52);
        placeholderLabel.Name = "ctrlLightNormal";
        placeholderLabel.Size = new System.Drawing.Size(105, 105);
        placeholderLabel.TabIndex = 44;
        placeholderLabel.Text = "未知";
        placeholderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        placeholderLabel.Visible = false;
        placeholderLabel.Click += new EventHandler(this.OnLabelClick);
        placeholderLabel.DoubleClick += new EventHandler(this.OnLabelDoubleClick);
        overlayPanel.BackColor = System.Drawing.Color.DarkRed;
        overlayPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        overlayPanel.Location = new System.Drawing.Point(178, 33);
        overlayPanel.Name = "ctrlLightAlarm";
        overlayPanel.Size = new System.Drawing.Size(45, 22);
        overlayPanel.TabIndex = 7;
        overlayPanel.Visible = false;
        pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        pictureBox.BackColor = System.Drawing.SystemColors.Window;
        pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        pictureBox.Location = new System.Drawing.Point(33, 33);
        pictureBox.Name = "picCtrl";
        pictureBox.Size = new System.Drawing.Size(77, 77);
        pictureBox.TabIndex = 25;
        pictureBox.TabStop = false;
        pictureBox.Click += new EventHandler(this.OnPictureClick);
        pictureBox.DoubleClick += new EventHandler(this.OnPictureDoubleClick);
        footerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(128)))));
        footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        footerPanel.Location = new System.Drawing.Point(0, 101);
        footerPanel.Name = "picButtonBar";
        footerPanel.Size = new System.Drawing.Size(66, 44);
        footerPanel.TabIndex = 8;
        footerPanel.Visible = false;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.WhiteSmoke;
        Controls.Add(overlayPanel);
        Controls.Add(footerPanel);
        Controls.Add(pictureBox);
        Controls.Add(placeholderLabel);
        Name = "FrmAuto";
        Size = new System.Drawing.Size(66, 66);
        Click += new EventHandler(this.OnControlClick);
        DoubleClick += new EventHandler(this.OnControlDoubleClick);
        ((ISupportInitialize)pictureBox).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Invoked by the click and double-click methods; null while nobody has subscribed.
    /// </summary>
    EventHandler selectedHandler;
    EventHandler activatedHandler;
    int count;
    string title;
    IContainer components;
    Label placeholderLabel;
    Panel overlayPanel;
    PictureBox pictureBox;
    Panel footerPanel;
}
