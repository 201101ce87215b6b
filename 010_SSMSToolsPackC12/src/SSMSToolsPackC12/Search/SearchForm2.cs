/*
 * Collects a search text and a search kind in a small dialog and hands requests to subscribers
 * through hand-managed delegate fields instead of C# events. RunSearch, reached by the Search
 * button or by Enter in the text box, records the text in the autocomplete history, stores the
 * chosen kind index and raises searchRequested; if a handler is attached, it then swaps the
 * options panel for the paging panel. In that panel the two buttons raise backRequested and
 * forwardRequested on click or on certain keys. The host should call SetTotalPages before
 * SetCurrentPage, because only SetCurrentPage rebuilds the label. Typing in the text box swaps the
 * panels back.
 */
#pragma warning disable

using System;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;

internal sealed partial class SearchForm2 : System.Windows.Forms.Form
{
    /// <summary>
    /// Holds the history that tbSearch suggests. The constructor fills it from
    /// SearchTabPageSettings.a().SearchItems, and RunSearch adds to it, so each distinct text run
    /// appears once.
    /// </summary>
    private System.Windows.Forms.AutoCompleteStringCollection aglAutoComplete;
    /// <summary>
    /// Multicast delegates changed only through the Add/Remove methods below. A field is null while
    /// no handler is attached, which every raise site checks before calling.
    /// </summary>
    private EventHandler searchRequested;
    private EventHandler forwardRequested;
    private EventHandler backRequested;
    /// <summary>
    /// Read only when SetCurrentPage builds the label, so a new total shows only after the next
    /// SetCurrentPage call.
    /// </summary>
    private long totalPages;
    private long currentPage;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Delegate.Combine with a null field returns the value alone; Delegate.Remove of a handler
    /// that is not attached leaves the field as it was.
    /// </summary>
    public void AddSearchRequested(EventHandler value)
    {
      searchRequested = (EventHandler)System.Delegate.Combine(searchRequested, value);
    }

    public void RemoveSearchRequested(EventHandler value)
    {
      searchRequested = (EventHandler)System.Delegate.Remove(searchRequested, value);
    }

    public void AddForwardRequested(EventHandler value)
    {
      forwardRequested = (EventHandler)System.Delegate.Combine(forwardRequested, value);
    }

    public void RemoveForwardRequested(EventHandler value)
    {
      forwardRequested = (EventHandler)System.Delegate.Remove(forwardRequested, value);
    }

    public void AddBackRequested(EventHandler value)
    {
      backRequested = (EventHandler)System.Delegate.Combine(backRequested, value);
    }

    public void RemoveBackRequested(EventHandler value)
    {
      backRequested = (EventHandler)System.Delegate.Remove(backRequested, value);
    }

  public SearchForm2()
  {
    //
    //Required for Windows Form Designer support
    //
    this.InitializeComponent();

    //initialize the autocomplete list
    this.aglAutoComplete = new System.Windows.Forms.AutoCompleteStringCollection();
    //Add the existing history to the autocomplete
    foreach (string searchItem in SearchTabPageSettings.a().SearchItems)
    {
      this.aglAutoComplete.Add(searchItem);
    }

    this.tbSearch.AutoCompleteCustomSource = this.aglAutoComplete;

    // Only a non-blank setting replaces the link text; a blank or whitespace value keeps the
    // designer's "?".
    if (SearchTabPageSettings.a().RunSearchShortCut.Trim() != "")
    {
      this.linkLabel1.Text = SearchTabPageSettings.a().RunSearchShortCut;
    }
  }

  public string GetSearchText()
  {
    return this.tbSearch.Text;
  }

  /// <summary>
  /// Any combo text other than the first four names falls to eExact, including an empty text when
  /// nothing is selected.
  /// </summary>
  public Knot GetSearchKind()
  {
    Knot zeFunctionReturn;
    //Get Query Type
    if (this.cmbRunType.Text == "NameOnly")
      zeFunctionReturn = Knot.eNameOnly;
    else if (this.cmbRunType.Text == "Decent")
      zeFunctionReturn = Knot.eDecent;
    else if (this.cmbRunType.Text == "DecentPlus")
      zeFunctionReturn = Knot.eDecentPlus;
    else if (this.cmbRunType.Text == "Text")
      zeFunctionReturn = Knot.eText;
    else
      zeFunctionReturn = Knot.eExact;

    return zeFunctionReturn;
  }

  public bool IsOptionChecked()
  {
    return this.chkNewTab.Checked;
  }

  public void SetSearchEnabled(bool enabled)
  {
    this.btnSearch.Enabled = enabled;
  }

  public void SetTotalPages(long pages)
  {
    this.totalPages = pages;
  }

  public void SetCurrentPage(long page)
  {
    this.currentPage = page;
    // Builds current page, then a table string, then the total; for example, page 2 of 5 gives
    // "2", the table string, then "5".
    this.lblInstruction.Text = string.Concat(this.currentPage.ToString(), StringTable.fi(37935), this.totalPages.ToString());
  }

  private void RunSearch()
  {
    // The Contains check keeps duplicates out of the history; an empty text is added like any
    // other.
    if (!this.aglAutoComplete.Contains(this.tbSearch.Text))
    {
      this.aglAutoComplete.Add(this.tbSearch.Text);
    }
    // On a form shown with ShowDialog, setting DialogResult closes it. On a modeless form it stays
    // open for paging.
    this.DialogResult = DialogResult.OK;
    SearchTabPageSettings.a().LastSearchTypeIndex = this.cmbRunType.SelectedIndex;
    // The panel swap and focus happen only when a handler is attached. Without one, the text and
    // kind index are still recorded.
    if (this.searchRequested != null)
    {
      this.searchRequested(this, new EventArgs());
      this.pnlSearch.Visible = false;
      this.pnlSearchTabs.Visible = true;
      this.btnSearchTables.Focus();
    }
  }

  private void SSMSToolsSearch_Load(object sender, EventArgs e)
  {
    this.tbSearch.Focus();
    // Index 0 is "Object text".
    this.cmbThreeDotFrom.SelectedIndex = 0;
    // Restores the last kind. The stored index must be -1 to 4 for the five items, or
    // SelectedIndex throws ArgumentOutOfRangeException.
    this.cmbRunType.SelectedIndex = SearchTabPageSettings.a().LastSearchTypeIndex;
  }

  private void btnSearch_Click(object sender, EventArgs e)
  {
    this.RunSearch();
  }

  public void FocusSearchText()
  {
    this.Focus();
    this.tbSearch.Focus();
  }

  private void tbSearch_KeyDown(object sender, KeyEventArgs e)
  {
    // Any key in the text box hides the paging panel, so editing the text always returns to the
    // options view.
    this.pnlSearchTabs.Visible = false;
    this.pnlSearch.Visible = true;
    // For this key, the text is removed and the box cleared only if the text is in the history;
    // any other text stays.
    if ((int)e.KeyCode == ConstantLookup.GetInt(215))
    {
      //Remove the entry from the history
      TextBox textBox = sender as TextBox;
      if (this.aglAutoComplete.Contains(textBox.Text))
      {
        this.aglAutoComplete.Remove(textBox.Text);
        textBox.Text = "";
      }
    }
    else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
    {
      this.RunSearch();
    }
  }

  private void SSMSToolsSearch_FormClosing(object sender, FormClosingEventArgs e)
  {
    SearchTabPageSettings.a().SearchItems.Clear();
    foreach (object searchItem in this.aglAutoComplete)
    {
      SearchTabPageSettings.a().SearchItems.Add(searchItem.ToString());
    }
    SearchTabPageSettings.a().Save();
  }

  private void btnSearchTabs_Click(object sender, EventArgs e)
  {
    if (this.backRequested != null)
    {
      this.backRequested(this, new EventArgs());
    }
  }

  private void btnSearchTables_Click(object sender, EventArgs e)
  {
    if (this.forwardRequested != null)
    {
      this.forwardRequested(this, new EventArgs());
    }
  }

  private void btnSearchTabs_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
  {
    // While the paging panel is visible, marking these two keys as input keys lets the button's
    // KeyDown below receive them instead of the form's key navigation.
    if (this.pnlSearchTabs.Visible)
    {
      if ((int)e.KeyCode == ConstantLookup.GetInt(130) || (int)e.KeyCode == ConstantLookup.GetInt(177))
      {
        e.IsInputKey = true;
      }
    }
  }

  private void btnSearchTables_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
  {
    if (this.pnlSearchTabs.Visible)
    {
      if ((int)e.KeyCode == ConstantLookup.GetInt(68) || (int)e.KeyCode == ConstantLookup.GetInt(226))
      {
        e.IsInputKey = true;
      }
    }
  }

  /// <summary>
  /// Uses the same two key codes as its PreviewKeyDown but does not check panel visibility itself.
  /// </summary>
  private void btnSearchTables_KeyDown(object sender, KeyEventArgs e)
  {
    if (this.forwardRequested != null)
    {
      if ((int)e.KeyCode == ConstantLookup.GetInt(68) || (int)e.KeyCode == ConstantLookup.GetInt(226))
      {
        this.forwardRequested(this, new EventArgs());
      }
    }
  }

  private void btnSearchTabs_KeyDown(object sender, KeyEventArgs e)
  {
    if (this.backRequested != null)
    {
      if ((int)e.KeyCode == ConstantLookup.GetInt(130) || (int)e.KeyCode == ConstantLookup.GetInt(177))
      {
        this.backRequested(this, new EventArgs());
      }
    }
  }

  private void SSMSToolsSearch_KeyDown(object sender, KeyEventArgs e)
  {
    // Because KeyPreview is true, this handler sees keys from every child control before they do;
    // one key code closes the dialog.
    if ((int)e.KeyCode == ConstantLookup.GetInt(143))
    {
      this.Close();
    }
  }

  #region Clean Up Any Resources Being Used
  /// <summary>
    /// Clean up any resources being used.
    /// </summary>
  protected override void Dispose(bool disposing)
  {
    // Designer components are released only on an explicit Dispose, not on the finalizer path.
    if (disposing)
    {
      if (components != null)
      {
        components.Dispose();
      }
    }
    base.Dispose(disposing);
  }
  #endregion
}

#pragma warning restore
