/*
 * A clickable thumbnail control that shows one page image with a side bar and a footer strip and
 * raises a single page-clicked event from any of its five areas. The constructor sets the page
 * number, index and image, and registers the control's name. SetTooltipText builds one tooltip
 * from the page number and name and attaches it to every area. UpdateScoreAndIndex stores a score.
 * UpdateFooterColor then tints the footer by comparing that score with two thresholds and marks
 * the thumbnail selected, and ResetFooterColor undoes both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class SelmeTroPageThumbnail : UserControl
{
  private EventHandler<TicksCountEventArgs> pageClicked;
  private string tooltipText;
  internal IList<ClientProfile> Items;
  private long pageNumber;
  private int pageIndex;
  private double score;
  private bool isSelected;
  private IContainer components;
  private PictureBox imageBox;
  private Panel iconPanel;
  private Panel verticalBarPanel;
  private Panel arrowPanel;
  private ToolTip toolTip;
  private Panel footerPanel;

  internal void AddPageClicked(EventHandler<TicksCountEventArgs> handler)
  {
    this.pageClicked += handler;
  }

  internal void RemovePageClicked(EventHandler<TicksCountEventArgs> handler)
  {
    this.pageClicked -= handler;
  }

  /// <summary>
  /// Chaining to this() builds the child controls first, so the name assigned here replaces the
  /// name set in InitializeComponent. SetTooltipText reads that name later.
  /// </summary>
  internal SelmeTroPageThumbnail(
    Image image,
    long pageNumber,
    int pageIndex,
    string name)
    : this()
  {
    this.Name = name;
    this.SetPageNumber(pageNumber);
    this.SetPageIndex(pageIndex);
    this.imageBox.Image = image;
    this.SetSelected(false);
    this.Items = new List<ClientProfile>();
  }

  internal SelmeTroPageThumbnail()
  {
    this.InitializeComponent();
  }

  internal string GetTooltipText()
  {
    return this.tooltipText;
  }

  /// <summary>
  /// The text always starts with the page number and name, and any extra text goes below a blank
  /// line. With an empty string only the first part is shown. A null string still adds the two
  /// newlines, because string concatenation treats null as empty. Because the text includes Name,
  /// call this again after renaming.
  /// </summary>
  internal void SetTooltipText(string text)
  {
    this.tooltipText = this.GetPageNumber().ToString() + StringLookup.fh(31006) + this.Name;
    if (text != "")
      this.tooltipText = this.tooltipText + Environment.NewLine + Environment.NewLine + text;
    this.toolTip.SetToolTip(this.imageBox, this.tooltipText);
    this.toolTip.SetToolTip(this.iconPanel, this.tooltipText);
    this.toolTip.SetToolTip(this.arrowPanel, this.tooltipText);
    this.toolTip.SetToolTip(this.verticalBarPanel, this.tooltipText);
    this.toolTip.SetToolTip(this.footerPanel, this.tooltipText);
  }

  internal long GetPageNumber()
  {
    return this.pageNumber;
  }

  private void SetPageNumber(long value)
  {
    this.pageNumber = value;
  }

  internal int GetPageIndex()
  {
    return this.pageIndex;
  }

  private void SetPageIndex(int value)
  {
    this.pageIndex = value;
  }

  internal double GetScore()
  {
    return this.score;
  }

  private void SetScore(double value)
  {
    this.score = value;
  }

  internal bool IsSelected()
  {
    return this.isSelected;
  }

  private void SetSelected(bool value)
  {
    this.isSelected = value;
  }

  /// <summary>
  /// The stored score drives GetFooterColor, so call this before UpdateFooterColor.
  /// </summary>
  internal void UpdateScoreAndIndex(double score, int index)
  {
    this.SetScore(score);
    this.SetIndex(index);
  }

  internal void ResetFooterColor()
  {
    this.footerPanel.BackColor = Color.White;
    this.SetSelected(false);
  }

  internal void UpdateFooterColor()
  {
    this.footerPanel.BackColor = this.GetFooterColor();
    this.SetSelected(true);
  }

  /// <summary>
  /// The checks are inclusive at the top of each band. A score equal to the first threshold is dark
  /// green, and one equal to the second is dark orange. If the second threshold is not above the
  /// first, dark orange can never be returned.
  /// </summary>
  private Color GetFooterColor()
  {
    if (this.GetScore() <= EmbeddedDataReader.GetDouble(6))
      return Color.DarkGreen;
    if (this.GetScore() > EmbeddedDataReader.GetDouble(6) && this.GetScore() <= EmbeddedDataReader.GetDouble(3))
      return Color.DarkOrange;
    return Color.DarkRed;
  }

  /// <summary>
  /// A click counts only when the button value read from EmbeddedDataReader matches and there is a
  /// single click. If no handler is subscribed, the click is ignored.
  /// </summary>
  private void OnImageBoxMouseClick(object sender, MouseEventArgs e)
  {
    if ((int) e.Button == EmbeddedDataReader.GetInt(215) && e.Clicks == 1)
    {
      if (this.pageClicked != null)
        this.pageClicked(this, new TicksCountEventArgs(this.GetPageNumber(), this.GetPageIndex()));
    }
  }

  /// <summary>
  /// Unlike the other four areas, the arrow panel passes an extra true argument to the event args.
  /// </summary>
  private void OnArrowPanelMouseClick(object sender, MouseEventArgs e)
  {
    if ((int) e.Button == EmbeddedDataReader.GetInt(215) && e.Clicks == 1)
    {
      if (this.pageClicked != null)
        this.pageClicked(this, new TicksCountEventArgs(this.GetPageNumber(), this.GetPageIndex(), true));
    }
  }

  private void OnIconPanelMouseClick(object sender, MouseEventArgs e)
  {
    if ((int) e.Button == EmbeddedDataReader.GetInt(215) && e.Clicks == 1)
    {
      if (this.pageClicked != null)
        this.pageClicked(this, new TicksCountEventArgs(this.GetPageNumber(), this.GetPageIndex()));
    }
  }

  private void OnVerticalBarPanelMouseClick(object sender, MouseEventArgs e)
  {
    if ((int) e.Button == EmbeddedDataReader.GetInt(215) && e.Clicks == 1)
    {
      if (this.pageClicked != null)
        this.pageClicked(this, new TicksCountEventArgs(this.GetPageNumber(), this.GetPageIndex()));
    }
  }

  private void OnFooterPanelMouseClick(object sender, MouseEventArgs e)
  {
    if ((int) e.Button == EmbeddedDataReader.GetInt(215) && e.Clicks == 1)
    {
      if (this.pageClicked != null)
        this.pageClicked(this, new TicksCountEventArgs(this.GetPageNumber(), this.GetPageIndex()));
    }
  }

  /// <summary>
  /// The components container owns the tooltip, so disposing it also disposes the tooltip.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Initialisation and layout are suspended while all sizes and positions are applied, and each
  /// suspend is matched by a resume at the end.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new Container();
    this.imageBox = new PictureBox();
    this.iconPanel = new Panel();
    this.footerPanel = new Panel();
    this.verticalBarPanel = new Panel();
    this.arrowPanel = new Panel();
    this.toolTip = new ToolTip(this.components);
    ((ISupportInitialize) this.imageBox).BeginInit();
    this.iconPanel.SuspendLayout();
    this.verticalBarPanel.SuspendLayout();
    this.SuspendLayout();
    this.imageBox.Anchor = (AnchorStyles) EmbeddedDataReader.GetInt(27);
    this.imageBox.BackColor = Color.White;
    this.imageBox.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(8));
    this.imageBox.Name = "imageBox";
    this.imageBox.Size = new Size(EmbeddedDataReader.GetInt(22), EmbeddedDataReader.GetInt(22));
    this.imageBox.SizeMode = PictureBoxSizeMode.StretchImage;
    this.imageBox.TabIndex = 0;
    this.imageBox.TabStop = false;
    this.imageBox.MouseClick += new MouseEventHandler(this.OnImageBoxMouseClick);
    this.iconPanel.BackColor = Color.White;
    this.iconPanel.Controls.Add((Control) this.footerPanel);
    this.iconPanel.Controls.Add((Control) this.imageBox);
    this.iconPanel.Dock = (DockStyle) EmbeddedDataReader.GetInt(25);
    this.iconPanel.Location = new Point(0, 0);
    this.iconPanel.Name = "iconPanel";
    this.iconPanel.Size = new Size(EmbeddedDataReader.GetInt(63), EmbeddedDataReader.GetInt(264));
    this.iconPanel.TabIndex = EmbeddedDataReader.GetInt(4);
    this.iconPanel.MouseClick += new MouseEventHandler(this.OnIconPanelMouseClick);
    this.footerPanel.Dock = (DockStyle) EmbeddedDataReader.GetInt(8);
    this.footerPanel.Location = new Point(0, 0);
    this.footerPanel.Name = StringLookup.fh(30945);
    this.footerPanel.Size = new Size(EmbeddedDataReader.GetInt(4), EmbeddedDataReader.GetInt(264));
    this.footerPanel.TabIndex = 1;
    this.footerPanel.MouseClick += new MouseEventHandler(this.OnFooterPanelMouseClick);
    this.verticalBarPanel.BackColor = Color.White;
    this.verticalBarPanel.Controls.Add((Control) this.arrowPanel);
    this.verticalBarPanel.Dock = (DockStyle) EmbeddedDataReader.GetInt(7);
    this.verticalBarPanel.Location = new Point(EmbeddedDataReader.GetInt(63), 0);
    this.verticalBarPanel.Name = "verticalBarPanel";
    this.verticalBarPanel.Size = new Size(EmbeddedDataReader.GetInt(47), EmbeddedDataReader.GetInt(264));
    this.verticalBarPanel.TabIndex = 1;
    this.verticalBarPanel.MouseClick += new MouseEventHandler(this.OnVerticalBarPanelMouseClick);
    this.arrowPanel.Anchor = (AnchorStyles) EmbeddedDataReader.GetInt(27);
    this.arrowPanel.BackColor = Color.White;
    this.arrowPanel.BorderStyle = BorderStyle.FixedSingle;
    this.arrowPanel.Location = new Point(1, EmbeddedDataReader.GetInt(8));
    this.arrowPanel.Name = StringLookup.fh(30921);
    this.arrowPanel.Size = new Size(EmbeddedDataReader.GetInt(33), EmbeddedDataReader.GetInt(22));
    this.arrowPanel.TabIndex = EmbeddedDataReader.GetInt(4);
    this.arrowPanel.MouseClick += new MouseEventHandler(this.OnArrowPanelMouseClick);
    this.toolTip.AutomaticDelay = EmbeddedDataReader.GetInt(66);
    this.toolTip.AutoPopDelay = EmbeddedDataReader.GetInt(229);
    this.toolTip.InitialDelay = EmbeddedDataReader.GetInt(66);
    this.toolTip.ReshowDelay = EmbeddedDataReader.GetInt(68);
    this.AutoScaleMode = AutoScaleMode.None;
    this.BackColor = Color.White;
    this.CausesValidation = false;
    this.Controls.Add((Control) this.iconPanel);
    this.Controls.Add((Control) this.verticalBarPanel);
    this.DoubleBuffered = true;
    this.Name = "SearchResultGroupControl";
    this.Size = new Size(EmbeddedDataReader.GetInt(107), EmbeddedDataReader.GetInt(264));
    ((ISupportInitialize) this.imageBox).EndInit();
    this.iconPanel.ResumeLayout(false);
    this.verticalBarPanel.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
