/*
 * A draggable popup control shows a message in a gray header with a close button, and lists items
 * below it as rows sorted by ascending score. Pressing and dragging on the header, the label or
 * the control itself moves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SSMSToolsPackFeatures.Properties;

internal sealed class MessagePanel : UserControl {
  Point ctrlPoint;
  Panel panelProjectList;
  Panel panelHeader;
  Button buttonClose;
  ToolTip toolTip;
  System.ComponentModel.IContainer componentsContainer;
  Label lblMessage;

  public MessagePanel() {
    InitializeComponent();
    this.ResizeRedraw = true;
  }

  public void SetMessage(String Message) {
    // Spaces and \x1C both become non-breaking spaces, so the label can't wrap at them. The
    // tooltip shows the full text where AutoEllipsis cuts it.
    lblMessage.Text = Message.Replace("\x20", "\xA0").Replace("\x1C", "\xA0");
    toolTip.SetToolTip(lblMessage, lblMessage.Text);
  }

  public void LayoutItems(IList<Item> Projects) {
    panelProjectList.Controls.Clear();
    Int32 height = panelHeader.Height + 4;

    foreach (var p in Projects.OrderBy(x => x.GetScore())) {
      var row = new ResultView(p.GetScore(), p.GetText(), p.GetLabel());
      panelProjectList.Controls.Add(row);
      row.Dock = DockStyle.Top;
      height += row.Height;
    }

    // For example, a header of 89 plus 4 with five 30-pixel rows gives 243, which is capped to
    // 240, and the list then scrolls through AutoScroll.
    Height = Math.Min(height, 240);
  }

  /// <summary>
  /// Disposes after hiding, so this instance can't be shown again.
  /// </summary>
  public void Close() {
    Hide();
    Dispose();
  }

  private void InitializeComponent() {
    componentsContainer = new System.ComponentModel.Container();
    panelHeader = new Panel();
    lblMessage = new Label();
    buttonClose = new Button();
    panelProjectList = new Panel();
    toolTip = new ToolTip(componentsContainer);
    panelHeader.SuspendLayout();
    SuspendLayout();
    // 
    // panelHeader
    // 
    panelHeader.Controls.Add(buttonClose);
    panelHeader.Controls.Add(lblMessage);
    panelHeader.Dock = DockStyle.Top;
    panelHeader.Location = new Point(0, 0);
    panelHeader.Name = "panelHeader";
    panelHeader.Size = new Size(346, 89);
    panelHeader.BackColor = Color.LightGray;
    panelHeader.TabIndex = 4;
    panelHeader.MouseDown += new MouseEventHandler(panelTitle_MouseDown);
    panelHeader.MouseMove += new MouseEventHandler(panelTitle_MouseMove);
    // 
    // lblMessage
    // 
    lblMessage.AutoEllipsis = true;
    lblMessage.ForeColor = SystemColors.ControlText;
    lblMessage.Location = new Point(1, 8);
    lblMessage.Name = "lblTableName";
    lblMessage.Size = new Size(320, 28);
    lblMessage.TabIndex = 1;
    lblMessage.Text = "Table Name";
    lblMessage.TextAlign = ContentAlignment.MiddleLeft;
    lblMessage.MouseDown += new MouseEventHandler(panelTitle_MouseDown);
    lblMessage.MouseMove += new MouseEventHandler(panelTitle_MouseMove);
    lblMessage.Anchor = AnchorStyles.Right | AnchorStyles.Top;
    // 
    // buttonClose
    // 
    buttonClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
    buttonClose.BackColor = Color.White;
    buttonClose.FlatAppearance.BorderSize = 0;
    buttonClose.FlatStyle = FlatStyle.Flat;
    buttonClose.Image = Resources.GetBitmap03();
    buttonClose.Location = new Point(320, 4);
    buttonClose.Name = "buttonClose";
    buttonClose.Size = new Size(24, 24);
    buttonClose.TabIndex = 0;
    buttonClose.UseVisualStyleBackColor = false;
    buttonClose.Click += new EventHandler(buttonClose_Click);
    // 
    // panelProjectList
    // 
    panelProjectList.AutoScroll = true;
    panelProjectList.BackColor = SystemColors.Control;
    panelProjectList.Dock = DockStyle.Bottom;
    panelProjectList.Location = new Point(0, 89);
    panelProjectList.Name = "panelProjectList";
    panelProjectList.Size = new Size(346, 347);
    panelProjectList.TabIndex = 8;
    // 
    // MessagePanel
    // 
    Controls.Add(panelProjectList);
    Controls.Add(panelHeader);
    BackColor = Color.White;
    BorderStyle = BorderStyle.FixedSingle;
    Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
    Name = "SourceCodeUpdatePopup";
    Size = new Size(346, 346);
    MouseDown += new MouseEventHandler(panelTitle_MouseDown);
    MouseMove += new MouseEventHandler(panelTitle_MouseMove);
    panelHeader.ResumeLayout(false);
    ResumeLayout(false);
  }

  private void panelTitle_MouseDown(Object sender, MouseEventArgs e) {
    if(e.Button == MouseButtons.Left) {
      ctrlPoint = e.Location;
    }
  }

  private void panelTitle_MouseMove(Object sender, MouseEventArgs e) {
    if(e.Button == MouseButtons.Left) {
      // Shifts the control by the cursor's movement since the press. For example, pressed at X=10
      // and now at X=25, Left grows by 15.
      this.Left = e.X + this.Left - ctrlPoint.X;
      this.Top = e.Y + this.Top - ctrlPoint.Y;
    }
  }

  private void buttonClose_Click(Object sender, EventArgs e) {
    Close();
  }
}
