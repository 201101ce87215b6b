/*
 * Builds a small WinForms tile that shows a picture, or a hidden red message label when no image
 * is given, plus two colored panels the owner can show or hide. Clicks and double-clicks on the
 * tile, its picture box or its label all reach the subscribers in two handler fields, with the
 * tile itself as sender. Subscribers are added and removed through methods that update those
 * fields with a lock-free compare-and-swap loop. The constructor builds the child controls first
 * and then stores the index, so setters that touch child controls work only after construction.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class PageViewer : UserControl
{
    /// <summary>
    /// Multicast list fed by AddClick/RemoveClick; null when nobody is subscribed.
    /// </summary>
    private EventHandler clickHandler;
    private EventHandler doubleClickHandler;
    /// <summary>
    /// Set once in the constructor through the private setter, so it cannot change after
    /// construction.
    /// </summary>
    private int pageIndex;
    private string pageName;
    private IContainer components;
    private Label messageLabel;
    private Panel leftPanel;
    private PictureBox pictureBox;
    private Panel rightPanel;

		public void AddClick(EventHandler value)
        {
            EventHandler eventHandler_ = this.clickHandler;
            // Retry until no other thread has replaced the field between the read and the swap, so
            // no concurrent subscription is lost.
            for (;;)
            {
                EventHandler eventHandler_2 = eventHandler_;
                EventHandler eventHandler_3 = (EventHandler)Delegate.Combine(eventHandler_2, value);
                // Stores the combined delegate only if the field still holds the snapshot; the
                // returned value is the field's current content either way.
                eventHandler_ = Interlocked.CompareExchange<EventHandler>(
                    ref this.clickHandler,
                    eventHandler_3,
                    eventHandler_2
                );
                // A match means the swap happened; otherwise the returned value becomes the new
                // snapshot and the combine is redone against it.
                if (eventHandler_ == eventHandler_2)
                {
                    break;
                }
            }
        }
		public void RemoveClick(EventHandler value)
        {
            EventHandler eventHandler_ = this.clickHandler;
            for (;;)
            {
                EventHandler eventHandler_2 = eventHandler_;
                // Delegate.Remove drops the last matching entry; removing a handler that is not
                // subscribed leaves the list as it was.
                EventHandler eventHandler_3 = (EventHandler)Delegate.Remove(eventHandler_2, value);
                eventHandler_ = Interlocked.CompareExchange<EventHandler>(
                    ref this.clickHandler,
                    eventHandler_3,
                    eventHandler_2
                );
                if (eventHandler_ == eventHandler_2)
                {
                    break;
                }
            }
        }
		public void AddDoubleClick(EventHandler value)
        {
            // Same compare-and-swap loop as AddClick, applied to the double-click list.
            EventHandler eventHandler_ = this.doubleClickHandler;
            for (;;)
            {
                EventHandler eventHandler_2 = eventHandler_;
                EventHandler eventHandler_3 = (EventHandler)Delegate.Combine(eventHandler_2, value);
                eventHandler_ = Interlocked.CompareExchange<EventHandler>(
                    ref this.doubleClickHandler,
                    eventHandler_3,
                    eventHandler_2
                );
                if (eventHandler_ == eventHandler_2)
                {
                    break;
                }
            }
        }
		public void RemoveDoubleClick(EventHandler value)
        {
            // Same compare-and-swap loop as RemoveClick, applied to the double-click list.
            EventHandler eventHandler_ = this.doubleClickHandler;
            for (;;)
            {
                EventHandler eventHandler_2 = eventHandler_;
                EventHandler eventHandler_3 = (EventHandler)Delegate.Remove(eventHandler_2, value);
                eventHandler_ = Interlocked.CompareExchange<EventHandler>(
                    ref this.doubleClickHandler,
                    eventHandler_3,
                    eventHandler_2
                );
                if (eventHandler_ == eventHandler_2)
                {
                    break;
                }
            }
        }
		public int GetPageIndex()
        {
            return this.pageIndex;
        }
		private void SetPageIndex(int value)
        {
            this.pageIndex = value;
        }
		public void SetPictureImage(Bitmap value)
        {
            // A non-null bitmap is stretched over the whole picture box as its background image.
            if (value != null)
            {
                this.pictureBox.BackgroundImageLayout = ImageLayout.Stretch;
                this.pictureBox.BackgroundImage = value;
                return;
            }
            // With null, the picture box is left as it was and the message label is shown in its
            // place.
            this.messageLabel.Visible = true;
        }
		public bool IsLeftPanelVisible()
        {
            return this.leftPanel.Visible;
        }
		public void SetLeftPanelVisible(bool value)
        {
            this.leftPanel.Visible = value;
        }
		public string GetPageName()
        {
            return this.pageName;
        }
		public void SetPageName(string value)
        {
            this.pageName = value;
        }
		public void HideRightPanel()
        {
            this.rightPanel.Visible = false;
        }
		public void ShowRightPanel()
        {
            this.rightPanel.Visible = true;
        }
		public bool IsRightPanelVisible()
        {
            return this.rightPanel.Visible;
        }
		public PageViewer(int index)
        {
            // Must come first, because the child controls do not exist until it runs.
            this.InitializeComponent();
            this.SetPageIndex(index);
        }
		private void OnPictureClick(object sender_, EventArgs e_)
        {
            // The null check covers the case with no subscribers, since invoking a null delegate
            // would throw.
            if (this.clickHandler != null)
            {
                // Passes the tile rather than the picture box as sender, so subscribers see one
                // source whichever child was clicked.
                this.clickHandler(this, e_);
            }
        }
		private void OnControlClick(object sender_, EventArgs e_)
        {
            if (this.clickHandler != null)
            {
                this.clickHandler(this, e_);
            }
        }
		private void OnLabelClick(object sender_, EventArgs e_)
        {
            if (this.clickHandler != null)
            {
                this.clickHandler(this, e_);
            }
        }
		private void OnLabelDoubleClick(object sender_, EventArgs e_)
        {
            // Label double-clicks go to the same list as double-clicks on the tile and the
            // picture.
            if (this.doubleClickHandler != null)
            {
                this.doubleClickHandler(this, e_);
            }
        }
		private void OnControlDoubleClick(object sender_, EventArgs e_)
        {
            if (this.doubleClickHandler != null)
            {
                this.doubleClickHandler(this, e_);
            }
        }
		private void OnPictureDoubleClick(object sender_, EventArgs e_)
        {
            if (this.doubleClickHandler != null)
            {
                this.doubleClickHandler(this, e_);
            }
        }
		protected override void Dispose(bool a)
        {
            bool flag = a;
            if (flag)
            {
                // Only managed disposal frees the component container, and only if one was
                // created.
                bool flag2 = this.components != null;
                if (flag2)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(a);
        }
		/// <summary>
		/// Creates the four child controls, sets their look, and wires every click and double-click
		/// to the forwarding handlers; both panels and the label start hidden.
		/// </summary>
		private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.leftPanel = new Panel();
            this.pictureBox = new PictureBox();
            this.rightPanel = new Panel();
            ((ISupportInitialize)this.pictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // lblSheer
            // 
            this.messageLabel.BackColor = Color.White;
            this.messageLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.messageLabel.ForeColor = Color.DarkRed;
            this.messageLabel.Location = new Point(49, 49);
            this.messageLabel.Name = "lblSheer";
            this.messageLabel.Size = new Size(102, 102);
            this.messageLabel.TabIndex = 41;
            this.messageLabel.Text = "lblSheer";
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.messageLabel.Visible = false;
            this.messageLabel.Click += new EventHandler(this.OnLabelClick);
            this.messageLabel.DoubleClick += new EventHandler(this.OnLabelDoubleClick);
            // 
            // pnComment
            // 
            this.leftPanel.BackColor = Color.DarkRed;
            this.leftPanel.BorderStyle = BorderStyle.FixedSingle;
            this.leftPanel.Location = new Point(176, 30);
            this.leftPanel.Name = "pnComment";
            this.leftPanel.Size = new Size(42, 19);
            this.leftPanel.TabIndex = 7;
            this.leftPanel.Visible = false;
            // 
            // picResult
            // 
            this.pictureBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.pictureBox.BackColor = SystemColors.Window;
            this.pictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox.Location = new Point(30, 30);
            this.pictureBox.Name = "picResult";
            this.pictureBox.Size = new Size(74, 74);
            this.pictureBox.TabIndex = 22;
            this.pictureBox.TabStop = false;
            this.pictureBox.Click += new EventHandler(this.OnPictureClick);
            this.pictureBox.DoubleClick += new EventHandler(this.OnPictureDoubleClick);
            // 
            // pnHighLight
            // 
            this.rightPanel.BackColor = Color.FromArgb(0, 124, 125);
            this.rightPanel.Dock = DockStyle.Bottom;
            this.rightPanel.Location = new Point(0, 98);
            this.rightPanel.Name = "pnHighLight";
            this.rightPanel.Size = new Size(63, 41);
            this.rightPanel.TabIndex = 8;
            this.rightPanel.Visible = false;
            // 
            // DSMItem
            // 
            this.AutoScaleDimensions = new SizeF(7F, 8F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.pictureBox);
            this.Name = "DSMItem";
            this.Size = new Size(63, 63);
            this.Click += new EventHandler(this.OnControlClick);
            this.DoubleClick += new EventHandler(this.OnControlDoubleClick);
            ((ISupportInitialize)this.pictureBox).EndInit();
            this.ResumeLayout(false);
        }
}
