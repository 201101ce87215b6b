using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class SearchDialog : Form
{
  private AutoCompleteStringCollection m_searchHistory;
  private long m_matchIndex;
  private long m_matchTotal;
  private IContainer components;
  private TextBox m_txtSearch;
  private Label label1;
  private ComboBox m_cboSearchType;
  private Label label2;
  private Button m_btnSearch;
  private Panel m_pnlAfterButtonSpacer;
  private Button m_btnToggleReplace;
  private Button m_btnRevertReplace;
  private Label m_lblResultCount;
  private Panel m_pnlReplaceBox;
  private Panel m_pnlSearchOptions;
  private CheckBox m_chkCaseInSensitive;
  private Label label5;
  private LinkLabel lblRunShortCut;
  private ComboBox m_cboAreaToSearch;
  private Label label4;

  private event EventHandler Confirmed;
  private event EventHandler PrimaryAction;
  private event EventHandler SecondaryAction;

  public void AddConfirmed(EventHandler value)
  {
    Confirmed += value;
  }

  public void RemoveConfirmed(EventHandler value)
  {
    Confirmed -= value;
  }

  public void AddPrimaryAction(EventHandler value)
  {
    PrimaryAction += value;
  }

  public void RemovePrimaryAction(EventHandler value)
  {
    PrimaryAction -= value;
  }

  public void AddSecondaryAction(EventHandler value)
  {
    SecondaryAction += value;
  }

  public void RemoveSecondaryAction(EventHandler value)
  {
    SecondaryAction -= value;
  }

  public SearchDialog()
  {
    InitializeComponent();
    m_searchHistory = new AutoCompleteStringCollection();
    foreach (string item in SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().SearchItems)
      m_searchHistory.Add(item);
    m_txtSearch.AutoCompleteCustomSource = m_searchHistory;
    if (SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().RunSearchShortCut.Trim() != "")
      lblRunShortCut.Text = SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().RunSearchShortCut;
  }

  public string GetSearchText()
  {
    return m_txtSearch.Text;
  }

  public bool IsOptionChecked()
  {
    return m_chkCaseInSensitive.Checked;
  }

  public void SetSearchEnabled(bool value)
  {
    m_btnSearch.Enabled = value;
  }

  public void SetMatchIndex(long value)
  {
    m_matchIndex = value;
  }

  public void SetMatchTotal(long value)
  {
    m_matchTotal = value;
    m_lblResultCount.Text = string.Concat(m_matchTotal.ToString(), StringLookup.fg(2727), m_matchIndex.ToString());
  }

  private void ConfirmSearch()
  {
    if (m_searchHistory.Contains(m_txtSearch.Text) == false)
      m_searchHistory.Add(m_txtSearch.Text);
    DialogResult = DialogResult.OK;
    SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().LastSearchTypeIndex = m_cboSearchType.SelectedIndex;
    if (Confirmed != null)
    {
      Confirmed(this, new EventArgs());
      m_pnlReplaceBox.Visible = true;
      m_pnlSearchOptions.Visible = false;
      m_btnToggleReplace.Focus();
    }
  }

  private void SearchDialog_Load(object sender, EventArgs e)
  {
    m_txtSearch.Focus();
    m_cboSearchType.SelectedIndex = SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().LastSearchTypeIndex;
    m_cboAreaToSearch.SelectedIndex = 0;
  }

  private void m_btnSearch_Click(object sender, EventArgs e)
  {
    ConfirmSearch();
  }

  public void FocusSearch()
  {
    Focus();
    m_txtSearch.Focus();
  }

  private void m_txtSearch_KeyDown(object sender, KeyEventArgs e)
  {
    m_pnlReplaceBox.Visible = false;
    m_pnlSearchOptions.Visible = true;
    TextBox textBox = sender as TextBox;
    if ((int)e.KeyCode == ResourceTables.IntAt(82))
    {
      if (m_searchHistory.Contains(textBox.Text))
      {
        m_searchHistory.Remove(textBox.Text);
        textBox.Text = "";
      }
    }
    else if ((int)e.KeyCode == ResourceTables.IntAt(21) || (int)e.KeyCode == ResourceTables.IntAt(21))
    {
      ConfirmSearch();
    }
  }

  private void SearchDialog_FormClosing(object sender, FormClosingEventArgs e)
  {
    SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().SearchItems.Clear();
    foreach (object item in m_searchHistory)
      SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().SearchItems.Add(item.ToString());
    SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().Save();
  }

  private void m_btnRevertReplace_Click(object sender, EventArgs e)
  {
    if (SecondaryAction != null)
      SecondaryAction(this, new EventArgs());
  }

  private void m_btnToggleReplace_Click(object sender, EventArgs e)
  {
    if (PrimaryAction != null)
      PrimaryAction(this, new EventArgs());
  }

  private void m_btnRevertReplace_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
  {
    if (m_pnlReplaceBox.Visible)
    {
      if ((int)e.KeyCode == ResourceTables.IntAt(47) || (int)e.KeyCode == ResourceTables.IntAt(152))
        e.IsInputKey = true;
    }
  }

  private void m_btnToggleReplace_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
  {
    if (m_pnlReplaceBox.Visible)
    {
      if ((int)e.KeyCode == ResourceTables.IntAt(62) || (int)e.KeyCode == ResourceTables.IntAt(83))
        e.IsInputKey = true;
    }
  }

  private void m_btnToggleReplace_KeyDown(object sender, KeyEventArgs e)
  {
    if (PrimaryAction != null)
    {
      if ((int)e.KeyCode == ResourceTables.IntAt(62) || (int)e.KeyCode == ResourceTables.IntAt(83))
        PrimaryAction(this, new EventArgs());
    }
  }

  private void m_btnRevertReplace_KeyDown(object sender, KeyEventArgs e)
  {
    if (SecondaryAction != null)
    {
      if ((int)e.KeyCode == ResourceTables.IntAt(47) || (int)e.KeyCode == ResourceTables.IntAt(152))
        SecondaryAction(this, new EventArgs());
    }
  }

  private void SearchDialog_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Escape)
      Close();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    m_txtSearch = new TextBox();
    label1 = new Label();
    m_cboSearchType = new ComboBox();
    label2 = new Label();
    m_btnSearch = new Button();
    m_pnlAfterButtonSpacer = new Panel();
    m_btnToggleReplace = new Button();
    m_btnRevertReplace = new Button();
    m_lblResultCount = new Label();
    m_pnlReplaceBox = new Panel();
    m_pnlSearchOptions = new Panel();
    m_chkCaseInSensitive = new CheckBox();
    label5 = new Label();
    lblRunShortCut = new LinkLabel();
    m_cboAreaToSearch = new ComboBox();
    label4 = new Label();
    m_pnlReplaceBox.SuspendLayout();
    m_pnlSearchOptions.SuspendLayout();
    SuspendLayout();
    m_txtSearch.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(243));
    m_txtSearch.Margin = new Padding(2);
    m_txtSearch.Name = StringLookup.fg(2729);
    m_txtSearch.Size = new Size(ResourceTables.IntAt(356), ResourceTables.IntAt(38));
    m_txtSearch.TabIndex = 0;
    m_txtSearch.KeyDown += new KeyEventHandler(m_txtSearch_KeyDown);
    label1.AutoSize = true;
    label1.Location = new Point(ResourceTables.IntAt(25), ResourceTables.IntAt(25));
    label1.Margin = new Padding(2, 0, 2, 0);
    label1.Name = StringLookup.fg(2711);
    label1.Size = new Size(ResourceTables.IntAt(154), ResourceTables.IntAt(21));
    label1.TabIndex = 1;
    label1.Text = StringLookup.fg(2716);
    m_cboSearchType.BackColor = Color.White;
    m_cboSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
    m_cboSearchType.Font = new Font(StringLookup.fg(2697), ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
    m_cboSearchType.FormattingEnabled = true;
    m_cboSearchType.Items.AddRange(new object[]
    {
      StringLookup.fg(2812),
      StringLookup.fg(2789),
      StringLookup.fg(2769),
      StringLookup.fg(2779),
      StringLookup.fg(2754)
    });
    m_cboSearchType.Location = new Point(ResourceTables.IntAt(357), ResourceTables.IntAt(93));
    m_cboSearchType.Margin = new Padding(2);
    m_cboSearchType.Name = StringLookup.fg(2760);
    m_cboSearchType.Size = new Size(ResourceTables.IntAt(79), ResourceTables.IntAt(46));
    m_cboSearchType.TabIndex = 4;
    label2.AutoSize = true;
    label2.Location = new Point(ResourceTables.IntAt(159), ResourceTables.IntAt(25));
    label2.Margin = new Padding(2, 0, 2, 0);
    label2.Name = StringLookup.fg(2870);
    label2.Size = new Size(ResourceTables.IntAt(48), ResourceTables.IntAt(21));
    label2.TabIndex = 5;
    label2.Text = StringLookup.fg(2879);
    m_btnSearch.Anchor = (AnchorStyles)ResourceTables.IntAt(71);
    m_btnSearch.Location = new Point(ResourceTables.IntAt(282), ResourceTables.IntAt(53));
    m_btnSearch.Margin = new Padding(2);
    m_btnSearch.Name = StringLookup.fg(2859);
    m_btnSearch.Size = new Size(ResourceTables.IntAt(358), ResourceTables.IntAt(60));
    m_btnSearch.TabIndex = ResourceTables.IntAt(23);
    m_btnSearch.Text = StringLookup.fg(2837);
    m_btnSearch.UseVisualStyleBackColor = true;
    m_btnSearch.Click += new EventHandler(m_btnSearch_Click);
    m_pnlAfterButtonSpacer.BackColor = Color.FromArgb(0, 107, ResourceTables.IntAt(103));
    m_pnlAfterButtonSpacer.Dock = DockStyle.Bottom;
    m_pnlAfterButtonSpacer.Location = new Point(0, ResourceTables.IntAt(326));
    m_pnlAfterButtonSpacer.Margin = new Padding(2);
    m_pnlAfterButtonSpacer.Name = StringLookup.fg(2842);
    m_pnlAfterButtonSpacer.Size = new Size(ResourceTables.IntAt(359), 5);
    m_pnlAfterButtonSpacer.TabIndex = ResourceTables.IntAt(23);
    m_btnToggleReplace.Location = new Point(ResourceTables.IntAt(317), -1);
    m_btnToggleReplace.Margin = new Padding(2);
    m_btnToggleReplace.Name = StringLookup.fg(2819);
    m_btnToggleReplace.Size = new Size(ResourceTables.IntAt(237), ResourceTables.IntAt(46));
    m_btnToggleReplace.TabIndex = ResourceTables.IntAt(42);
    m_btnToggleReplace.Text = StringLookup.fg(2827);
    m_btnToggleReplace.UseVisualStyleBackColor = true;
    m_btnToggleReplace.Click += new EventHandler(m_btnToggleReplace_Click);
    m_btnToggleReplace.KeyDown += new KeyEventHandler(m_btnToggleReplace_KeyDown);
    m_btnToggleReplace.PreviewKeyDown += new PreviewKeyDownEventHandler(m_btnToggleReplace_PreviewKeyDown);
    m_btnRevertReplace.Location = new Point(-1, -1);
    m_btnRevertReplace.Margin = new Padding(2);
    m_btnRevertReplace.Name = StringLookup.fg(2830);
    m_btnRevertReplace.Size = new Size(ResourceTables.IntAt(237), ResourceTables.IntAt(46));
    m_btnRevertReplace.TabIndex = ResourceTables.IntAt(25);
    m_btnRevertReplace.Text = StringLookup.fg(2938);
    m_btnRevertReplace.UseVisualStyleBackColor = true;
    m_btnRevertReplace.Click += new EventHandler(m_btnRevertReplace_Click);
    m_btnRevertReplace.KeyDown += new KeyEventHandler(m_btnRevertReplace_KeyDown);
    m_btnRevertReplace.PreviewKeyDown += new PreviewKeyDownEventHandler(m_btnRevertReplace_PreviewKeyDown);
    m_lblResultCount.AutoSize = true;
    m_lblResultCount.Location = new Point(ResourceTables.IntAt(311), 3);
    m_lblResultCount.Margin = new Padding(2, 0, 2, 0);
    m_lblResultCount.Name = StringLookup.fg(2917);
    m_lblResultCount.Size = new Size(ResourceTables.IntAt(53), ResourceTables.IntAt(21));
    m_lblResultCount.TabIndex = ResourceTables.IntAt(36);
    m_lblResultCount.Text = StringLookup.fg(2903);
    m_pnlReplaceBox.Controls.Add(m_btnRevertReplace);
    m_pnlReplaceBox.Controls.Add(m_btnToggleReplace);
    m_pnlReplaceBox.Controls.Add(m_lblResultCount);
    m_pnlReplaceBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(59));
    m_pnlReplaceBox.Margin = new Padding(2);
    m_pnlReplaceBox.Name = StringLookup.fg(2907);
    m_pnlReplaceBox.Size = new Size(ResourceTables.IntAt(360), ResourceTables.IntAt(87));
    m_pnlReplaceBox.TabIndex = ResourceTables.IntAt(21);
    m_pnlReplaceBox.Visible = false;
    m_pnlSearchOptions.Controls.Add(m_chkCaseInSensitive);
    m_pnlSearchOptions.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(59));
    m_pnlSearchOptions.Margin = new Padding(2);
    m_pnlSearchOptions.Name = StringLookup.fg(2888);
    m_pnlSearchOptions.Size = new Size(ResourceTables.IntAt(360), ResourceTables.IntAt(87));
    m_pnlSearchOptions.TabIndex = ResourceTables.IntAt(40);
    m_chkCaseInSensitive.AutoSize = true;
    m_chkCaseInSensitive.Location = new Point(0, 1);
    m_chkCaseInSensitive.Margin = new Padding(2);
    m_chkCaseInSensitive.Name = StringLookup.fg(2998);
    m_chkCaseInSensitive.Size = new Size(ResourceTables.IntAt(361), ResourceTables.IntAt(67));
    m_chkCaseInSensitive.TabIndex = 7;
    m_chkCaseInSensitive.Text = StringLookup.fg(2961);
    m_chkCaseInSensitive.UseVisualStyleBackColor = true;
    label5.AutoSize = true;
    label5.Location = new Point(ResourceTables.IntAt(25), ResourceTables.IntAt(224));
    label5.Name = StringLookup.fg(3062);
    label5.Size = new Size(ResourceTables.IntAt(212), ResourceTables.IntAt(21));
    label5.TabIndex = ResourceTables.IntAt(217);
    label5.Text = StringLookup.fg(3071);
    lblRunShortCut.ActiveLinkColor = SystemColors.ControlText;
    lblRunShortCut.AutoSize = true;
    lblRunShortCut.DisabledLinkColor = SystemColors.ControlText;
    lblRunShortCut.Font = new Font(StringLookup.fg(2697), ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
    lblRunShortCut.ForeColor = SystemColors.ControlText;
    lblRunShortCut.LinkArea = new LinkArea(0, ResourceTables.IntAt(57));
    lblRunShortCut.LinkColor = SystemColors.ControlText;
    lblRunShortCut.Location = new Point(ResourceTables.IntAt(146), ResourceTables.IntAt(56));
    lblRunShortCut.Name = StringLookup.fg(3046);
    lblRunShortCut.Size = new Size(ResourceTables.IntAt(53), ResourceTables.IntAt(67));
    lblRunShortCut.TabIndex = ResourceTables.IntAt(216);
    ((Label)lblRunShortCut).TabStop = true;
    lblRunShortCut.Text = StringLookup.fg(3032);
    lblRunShortCut.UseCompatibleTextRendering = true;
    lblRunShortCut.VisitedLinkColor = SystemColors.ControlText;
    lblRunShortCut.LinkClicked += new LinkLabelLinkClickedEventHandler(aa);
    m_cboAreaToSearch.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
    m_cboAreaToSearch.BackColor = Color.White;
    m_cboAreaToSearch.DropDownStyle = ComboBoxStyle.DropDownList;
    m_cboAreaToSearch.Font = new Font(StringLookup.fg(2697), ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
    m_cboAreaToSearch.FormattingEnabled = true;
    m_cboAreaToSearch.Items.AddRange(new object[]
    {
      StringLookup.fg(3039),
      StringLookup.fg(3010)
    });
    m_cboAreaToSearch.Location = new Point(ResourceTables.IntAt(357), ResourceTables.IntAt(362));
    m_cboAreaToSearch.Margin = new Padding(2);
    m_cboAreaToSearch.Name = StringLookup.fg(3016);
    m_cboAreaToSearch.Size = new Size(ResourceTables.IntAt(79), ResourceTables.IntAt(46));
    m_cboAreaToSearch.TabIndex = ResourceTables.IntAt(70);
    label4.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
    label4.AutoSize = true;
    label4.Location = new Point(ResourceTables.IntAt(159), ResourceTables.IntAt(363));
    label4.Margin = new Padding(2, 0, 2, 0);
    label4.Name = StringLookup.fg(3128);
    label4.Size = new Size(ResourceTables.IntAt(180), ResourceTables.IntAt(21));
    label4.TabIndex = ResourceTables.IntAt(69);
    label4.Text = StringLookup.fg(3105);
    AutoScaleDimensions = new SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
    AutoScaleMode = AutoScaleMode.Font;
    ClientSize = new Size(ResourceTables.IntAt(359), ResourceTables.IntAt(232));
    Controls.Add(m_cboAreaToSearch);
    Controls.Add(label4);
    Controls.Add(label5);
    Controls.Add(lblRunShortCut);
    Controls.Add(m_pnlSearchOptions);
    Controls.Add(m_pnlAfterButtonSpacer);
    Controls.Add(m_btnSearch);
    Controls.Add(label2);
    Controls.Add(m_cboSearchType);
    Controls.Add(label1);
    Controls.Add(m_txtSearch);
    Controls.Add(m_pnlReplaceBox);
    FormBorderStyle = FormBorderStyle.FixedSingle;
    KeyPreview = true;
    Margin = new Padding(2);
    MaximizeBox = false;
    MinimizeBox = false;
    Name = StringLookup.fg(3119);
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterScreen;
    Text = StringLookup.fg(3102);
    Load += new EventHandler(SearchDialog_Load);
    KeyDown += new KeyEventHandler(SearchDialog_KeyDown);
    m_pnlReplaceBox.ResumeLayout(false);
    m_pnlReplaceBox.PerformLayout();
    m_pnlSearchOptions.ResumeLayout(false);
    m_pnlSearchOptions.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }
}
