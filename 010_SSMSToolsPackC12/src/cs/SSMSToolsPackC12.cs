internal sealed partial class C12SearchForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Source of both background results. When the search text is empty, its p method gets only the
	/// connection; otherwise its q method gets the full argument set.
	/// </summary>
	private TableExporter exporter;
	/// <summary>
	/// Held as Triple but cast to BackgroundWorker to start or cancel it and to Component to
	/// dispose it. OnWorkerDoWork reads its f member as WorkerArgs.
	/// </summary>
	private Triple worker;
	/// <summary>
	/// Bound to a DataTable of (Selected, Name) rows built by OnNamesLoaded; stays null until that
	/// result arrives.
	/// </summary>
	private System.Windows.Forms.BindingSource namesBindingSource;
	private System.Windows.Forms.BindingSource dataSetBindingSource;
	/// <summary>
	/// Chained to dataSetBindingSource through the "SchemaObjects" member, so objectsGrid shows the
	/// child rows of whichever schema row is current.
	/// </summary>
	private System.Windows.Forms.BindingSource objectsBindingSource;
	private System.Windows.Forms.AutoCompleteStringCollection autoCompleteSource;
	/// <summary>
	/// While true, the three select-all handlers return at once. This lets code change a select-all
	/// box without its handler rewriting every row or filter box.
	/// </summary>
	private bool suppressCheckEvents;
	private System.Drawing.Size expandedSize;
	private System.Drawing.Size collapsedSize;
	/// <summary>
	/// DataSet from the last successful object load, with a "Schemas" table related to
	/// "SchemaObjects" children. It is null before that, and the select-all and saved-search code
	/// reads it.
	/// </summary>
	private System.Data.DataSet searchData;
	/// <summary>
	/// Set true when a search starts; nothing shown here sets it back to false.
	/// </summary>
	private bool searchRunning;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel accentPanel;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.TextBox searchTextBox;
	private System.Windows.Forms.ComboBox searchModeComboBox;
	private System.Windows.Forms.CheckBox selectAllCheckBox;
	private System.Windows.Forms.Button searchButton;
	private System.Windows.Forms.Panel optionsPanel;
	private System.Windows.Forms.DataGridView schemasGrid;
	private System.Windows.Forms.DataGridView objectsGrid;
	private System.Windows.Forms.CheckBox filterCheckBox2;
	private System.Windows.Forms.CheckBox filterCheckBox4;
	private System.Windows.Forms.CheckBox filterCheckBox8;
	private System.Windows.Forms.CheckBox filterCheckBox16;
	private System.Windows.Forms.CheckBox filterCheckBox32;
	private System.Windows.Forms.CheckBox filterCheckBox1;
	private System.Windows.Forms.CheckBox allFiltersCheckBox;
	private System.Windows.Forms.CheckBox selectAllSchemasCheckBox;
	private System.Windows.Forms.Label filterLabel;
	private System.Windows.Forms.SplitContainer objectsSplitContainer;
	private System.Windows.Forms.CheckBox optionCheckBox;
	private System.Windows.Forms.Panel objectsPanel;
	private System.Windows.Forms.Panel namesPanel;
	private System.Windows.Forms.Label savedSearchLabel;
	private System.Windows.Forms.Button deleteSearchButton;
	private System.Windows.Forms.Button saveSearchButton;
	private System.Windows.Forms.ComboBox savedSearchComboBox;
	private System.Windows.Forms.CheckBox selectAllNamesCheckBox;
	private System.Windows.Forms.DataGridView namesGrid;

	public System.Data.DataSet GetData()
	{
		return searchData;
	}

	private void SetData(System.Data.DataSet data)
	{
		searchData = data;
	}

	public bool IsSearchRunning()
	{
		return searchRunning;
	}

	private void SetSearchRunning(bool running)
	{
		searchRunning = running;
	}

	public bool IsSelectAllChecked()
	{
		return selectAllCheckBox.Checked;
	}

	/// <summary>
	/// Returns an empty list, not null, before the names table is bound. Otherwise it keeps table
	/// row order, so it follows the grid order even when the grid is sorted differently.
	/// </summary>
	public System.Collections.Generic.IList<string> GetSelectedNames()
	{
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		if (namesBindingSource.DataSource != null)
		{
			foreach (System.Data.DataRow row in (namesBindingSource.DataSource as System.Data.DataTable).Rows)
			{
				if (System.Convert.ToBoolean(row["Selected"]))
				{
					names.Add(row["Name"].ToString());
				}
			}
		}
		return names;
	}

	public string GetSearchText()
	{
		return searchTextBox.Text;
	}

	public bool IsOptionChecked()
	{
		return optionCheckBox.Checked;
	}

	/// <summary>
	/// Packs the six filter boxes into one bit mask. For example, boxes 1 and 8 checked give 1 | 8
	/// = 9, and all six give 63, which is the state after InitializeComponent.
	/// </summary>
	public int GetFilterFlags()
	{
		int flags = 0;
		if (filterCheckBox1.Checked)
		{
			flags |= 1;
		}
		if (filterCheckBox2.Checked)
		{
			flags |= 2;
		}
		if (filterCheckBox4.Checked)
		{
			flags |= 4;
		}
		if (filterCheckBox8.Checked)
		{
			flags |= 8;
		}
		if (filterCheckBox16.Checked)
		{
			flags |= 16;
		}
		if (filterCheckBox32.Checked)
		{
			flags |= 32;
		}
		return flags;
	}

	/// <summary>
	/// Matches the combo text exactly. "Regular expression" and any other text both fall through to
	/// RegularExpression, so a new combo entry needs its own branch here.
	/// </summary>
	public Knot GetSearchMode()
	{
		if (searchModeComboBox.Text == "Where")
		{
			return Knot.Where;
		}
		if (searchModeComboBox.Text == "Everywhere")
		{
			return Knot.Everywhere;
		}
		if (searchModeComboBox.Text == "Contains")
		{
			return Knot.Contains;
		}
		return Knot.RegularExpression;
	}

	/// <summary>
	/// Rebuilds the combo from scratch so repeated calls do not duplicate entries. Each stored
	/// value is split on '|', and only the first piece (name) and the second piece (value) are
	/// kept.
	/// </summary>
	private void LoadSavedSearches()
	{
		savedSearchComboBox.Items.Clear();
		foreach (string savedValue in SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().SavedSearchValues)
		{
			string[] parts = savedValue.Split(new char[] { '|' });
			SavedSearch savedSearch = new SavedSearch();
			savedSearch.SetName(parts[0]);
			savedSearch.SetValue(parts[1]);
			savedSearchComboBox.Items.Add(savedSearch);
		}
		// Leaves no saved search shown as chosen after reloading.
		savedSearchComboBox.Text = "";
	}

	/// <summary>
	/// Runs on the worker thread, so it only computes e.Result and touches no controls. The
	/// completion handlers apply the result on the UI side.
	/// </summary>
	private void OnWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
	{
		Triple currentWorker = sender as Triple;
		WorkerArgs args = currentWorker.f as WorkerArgs;
		if (args.SearchText == "")
		{
			e.Result = exporter.p(args.Connection);
			return;
		}
		e.Result = exporter.q(currentWorker, args.Connection, args.SearchText, args.Scope, args.Filter, true);
	}

	/// <summary>
	/// On error it shows the message and leaves any earlier binding unchanged. A null result also
	/// changes nothing.
	/// </summary>
	private void OnNamesLoaded(System.ComponentModel.RunWorkerCompletedEventArgs e)
	{
		if (e.Error != null)
		{
			System.Windows.Forms.MessageBox.Show("Error while loading the list:" + System.Environment.NewLine + e.Error.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			return;
		}
		if (e.Result == null)
		{
			return;
		}
		System.Collections.Generic.IList<string> names = e.Result as System.Collections.Generic.IList<string>;
		System.Data.DataTable table = new System.Data.DataTable("Names");
		table.Columns.Add("Selected", typeof(bool));
		table.Columns.Add("Name", typeof(string));
		foreach (string name in names)
		{
			// Every name starts selected, which agrees with selectAllNamesCheckBox being checked
			// by default.
			table.Rows.Add(new object[] { true, name });
		}
		namesBindingSource.DataSource = table;
		// Columns exist only after the DataSource is set, because the grid generates them from the
		// table. Index 0 is the Selected checkbox and index 1 is Name.
		namesGrid.Columns[0].HeaderText = "";
		namesGrid.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
		namesGrid.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		namesGrid.Columns[1].HeaderText = "Name";
		namesGrid.Columns[0].Width = 30;
		namesGrid.Columns[0].Frozen = true;
	}

	private void OnDataLoaded(System.ComponentModel.RunWorkerCompletedEventArgs e, WorkerArgs args)
	{
		if (e.Error != null)
		{
			System.Windows.Forms.MessageBox.Show("Error while loading the objects:" + System.Environment.NewLine + e.Error.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			return;
		}
		if (e.Result == null)
		{
			return;
		}
		// Like OnNamesLoaded, an error or a null result returns before searchData is replaced, so
		// the previous data stays in use.
		System.Data.DataSet data = e.Result as System.Data.DataSet;
		SetData(data);
		dataSetBindingSource.DataSource = data;
		dataSetBindingSource.DataMember = "Schemas";
		// The master-detail binding: objectsBindingSource points at the schema binding source
		// rather than at the DataSet, so the objects list follows the current schema row.
		objectsBindingSource.DataSource = dataSetBindingSource;
		objectsBindingSource.DataMember = "SchemaObjects";
		// The indices follow the column order of the "Schemas" and "SchemaObjects" tables. On
		// objectsGrid, columns 1, 2 and 5 are hidden, and column 3 is the filling name column.
		schemasGrid.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
		schemasGrid.Columns[0].HeaderText = "";
		schemasGrid.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
		schemasGrid.Columns[0].Width = 30;
		schemasGrid.Columns[0].Frozen = true;
		schemasGrid.Columns[1].HeaderText = "Database";
		schemasGrid.Columns[2].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		schemasGrid.Columns[2].HeaderText = "Schema";
		schemasGrid.Columns[3].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
		schemasGrid.Columns[3].HeaderText = "Objects";
		objectsGrid.Columns[0].HeaderText = "";
		objectsGrid.Columns[1].Visible = false;
		objectsGrid.Columns[4].HeaderText = "Type";
		objectsGrid.Columns[5].Visible = false;
		objectsGrid.Columns[3].HeaderText = "Object";
		objectsGrid.Columns[4].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
		objectsGrid.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
		objectsGrid.Columns[0].Width = 30;
		objectsGrid.Columns[0].Frozen = true;
		objectsGrid.Columns[2].Visible = false;
		objectsGrid.Columns[3].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
	}

	/// <summary>
	/// Disabling searchButton stops a second click from calling RunWorkerAsync on a busy worker,
	/// which would throw InvalidOperationException.
	/// </summary>
	private void OnSearchButtonClick(object sender, System.EventArgs e)
	{
		(sender as System.Windows.Forms.Button).Text = "Searching...";
		SetSearchRunning(true);
		okButton.Enabled = false;
		searchButton.Enabled = false;
		((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync();
	}

	/// <summary>
	/// Pushes one state onto all six filter boxes. ApplySavedSearch unchecks this box under
	/// suppressCheckEvents so the filter boxes it has just restored are left as they are.
	/// </summary>
	private void OnAllFiltersCheckedChanged(object sender, System.EventArgs e)
	{
		if (suppressCheckEvents)
		{
			return;
		}
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		filterCheckBox32.Checked = isChecked;
		filterCheckBox16.Checked = isChecked;
		filterCheckBox4.Checked = isChecked;
		filterCheckBox2.Checked = isChecked;
		filterCheckBox8.Checked = isChecked;
		filterCheckBox1.Checked = isChecked;
	}

	private void OnFilter32CheckedChanged(object sender, System.EventArgs e)
	{
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		x(isChecked, 32);
	}

	private void OnFilter16CheckedChanged(object sender, System.EventArgs e)
	{
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		x(isChecked, 16);
	}

	private void OnFilter8CheckedChanged(object sender, System.EventArgs e)
	{
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		x(isChecked, 8);
	}

	private void OnFilter4CheckedChanged(object sender, System.EventArgs e)
	{
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		x(isChecked, 4);
	}

	private void OnFilter2CheckedChanged(object sender, System.EventArgs e)
	{
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		x(isChecked, 2);
	}

	private void OnFilter1CheckedChanged(object sender, System.EventArgs e)
	{
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		x(isChecked, 1);
	}

	/// <summary>
	/// Touches every schema row directly in the DataSet. This assumes GetData() is not null, so the
	/// box should only change after a successful load.
	/// </summary>
	private void OnSelectAllSchemasCheckedChanged(object sender, System.EventArgs e)
	{
		if (suppressCheckEvents)
		{
			return;
		}
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		foreach (System.Data.DataRow row in GetData().Tables["Schemas"].Rows)
		{
			row["Selected"] = isChecked;
		}
	}

	private void OnSelectAllNamesCheckedChanged(object sender, System.EventArgs e)
	{
		if (suppressCheckEvents)
		{
			return;
		}
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		foreach (System.Data.DataRow row in ((System.Data.DataTable)namesBindingSource.DataSource).Rows)
		{
			row["Selected"] = isChecked;
		}
	}

	/// <summary>
	/// CancelAsync only requests a stop; the worker is then disposed on the same path whether it
	/// was running or not.
	/// </summary>
	private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		if (((System.ComponentModel.BackgroundWorker)worker).IsBusy)
		{
			((System.ComponentModel.BackgroundWorker)worker).CancelAsync();
		}
		((System.ComponentModel.Component)worker).Dispose();
	}

	/// <summary>
	/// Despite the box's label, this changes only the Selected flag of schema rows whose SchemaName
	/// is exactly "dbo". Other rows keep their state, and nothing happens before data is loaded.
	/// </summary>
	private void OnSelectAllCheckedChanged(object sender, System.EventArgs e)
	{
		if (GetData() == null)
		{
			return;
		}
		bool isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		foreach (System.Data.DataRow row in GetData().Tables["Schemas"].Rows)
		{
			if (row["SchemaName"].ToString() == "dbo")
			{
				row["Selected"] = isChecked;
			}
		}
	}

	/// <summary>
	/// e.RowIndex is -1 for header clicks, which are ignored. Any other cell in a row toggles that
	/// row's column-0 checkbox, because the grids are read-only and are toggled only through code.
	/// </summary>
	private void OnSchemasGridCellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0)
		{
			return;
		}
		System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
		ToggleCell(grid[0, e.RowIndex]);
	}

	private void OnObjectsGridCellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0)
		{
			return;
		}
		System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
		// Toggles directly instead of using ToggleCell, so clicking an object row never affects
		// selectAllSchemasCheckBox.
		grid[0, e.RowIndex].Value = ((bool)grid[0, e.RowIndex].Value == false);
	}

	private void OnNamesGridCellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0)
		{
			return;
		}
		System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
		ToggleCell(grid[0, e.RowIndex]);
	}

	private void OnSchemasGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Enter, Return and Space act as a click on the current row, giving keyboard users the
		// same toggle.
		if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Space)
		{
			System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
			if (grid.CurrentRow != null)
			{
				ToggleCell(grid[0, grid.CurrentRow.Index]);
			}
		}
	}

	private void OnObjectsGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Space)
		{
			System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
			if (grid.CurrentRow != null)
			{
				grid[0, grid.CurrentRow.Index].Value = ((bool)grid[0, grid.CurrentRow.Index].Value == false);
			}
		}
	}

	private void OnNamesGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Space)
		{
			System.Windows.Forms.DataGridView grid = sender as System.Windows.Forms.DataGridView;
			if (grid.CurrentRow != null)
			{
				ToggleCell(grid[0, grid.CurrentRow.Index]);
			}
		}
	}

	/// <summary>
	/// Used by the names grid and the schemas grid. Unchecking a row makes "all selected" false, so
	/// the select-all box is cleared, with suppressCheckEvents set so its handler does not also
	/// clear every other row. Checking a row leaves the box alone.
	/// </summary>
	private void ToggleCell(System.Windows.Forms.DataGridViewCell cell)
	{
		suppressCheckEvents = true;
		bool wasChecked = (bool)cell.Value;
		cell.Value = (wasChecked == false);
		if (wasChecked)
		{
			selectAllSchemasCheckBox.Checked = false;
		}
		suppressCheckEvents = false;
	}

	/// <summary>
	/// Works anywhere on the form because InitializeComponent sets KeyPreview.
	/// </summary>
	private void OnFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == System.Windows.Forms.Keys.Escape)
		{
			Close();
		}
	}

	/// <summary>
	/// Expects at least seven ';' fields: text;option;selectAll;modeIndex;flags;scope;list. For
	/// example, "foo;1;0;2;5;Names;a b" gives text foo, option on, select-all off, index 2
	/// (Contains), and flags 5 (boxes 1 and 4). It then selects the names a and b.
	/// </summary>
	private void ApplySavedSearch(string savedValue)
	{
		string[] parts = savedValue.Split(new char[] { ';' });
		string searchText = parts[0];
		bool optionChecked = System.Convert.ToBoolean(System.Convert.ToInt32(parts[1]));
		bool selectAllChecked = System.Convert.ToBoolean(System.Convert.ToInt32(parts[2]));
		int searchModeIndex = System.Convert.ToInt32(parts[3]);
		int filterFlags = System.Convert.ToInt32(parts[4]);
		string scope = parts[5];
		bool isWholeWord = (worker.f as WorkerArgs).IsWholeWord;
		string message = "";
		// A saved search is refused unless its scope agrees with the current IsWholeWord flag:
		// "Names" needs the flag true, and every other scope needs it false.
		if (scope == "Names" && isWholeWord == false)
		{
			message = "This saved search cannot be used in the current search scope.";
		}
		if (scope != "Names" && isWholeWord)
		{
			message = "This saved search was made for a different search scope.";
		}
		if (message != "")
		{
			System.Windows.Forms.MessageBox.Show(C12Link.e, message, "Saved search", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			return;
		}
		searchTextBox.Text = searchText;
		// The index maps to the combo's fixed order: Where, Everywhere, Contains, Regular
		// expression.
		searchModeComboBox.SelectedIndex = searchModeIndex;
		optionCheckBox.Checked = optionChecked;
		selectAllCheckBox.Checked = selectAllChecked;
		filterCheckBox8.Checked = (filterFlags & 8) != 0;
		filterCheckBox32.Checked = (filterFlags & 32) != 0;
		filterCheckBox16.Checked = (filterFlags & 16) != 0;
		filterCheckBox2.Checked = (filterFlags & 2) != 0;
		filterCheckBox1.Checked = (filterFlags & 1) != 0;
		filterCheckBox4.Checked = (filterFlags & 4) != 0;
		if (scope == "Names")
		{
			// If this box was checked, its handler clears every name row first, so only the saved
			// names end up selected. If it was already unchecked, no event fires and earlier
			// selections remain.
			selectAllNamesCheckBox.Checked = false;
			// In Names scope the seventh field is a space-separated name list; empty pieces from
			// doubled spaces are dropped. Names that are missing from the table are ignored.
			string[] names = parts[6].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (System.Data.DataRow row in ((System.Data.DataTable)namesBindingSource.DataSource).Rows)
			{
				string name = row["Name"].ToString();
				if (System.Linq.Enumerable.Contains(names, name))
				{
					row["Selected"] = true;
				}
			}
		}
		else
		{
			// As in the Names branch, this clears all schema rows through its handler, but only if
			// the box was checked.
			selectAllSchemasCheckBox.Checked = false;
			suppressCheckEvents = true;
			allFiltersCheckBox.Checked = false;
			suppressCheckEvents = false;
			string[] entries = parts[6].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int entryIndex = 0; entryIndex < entries.Length; entryIndex++)
			{
				// Each entry is database:schema:object[:object...]. For example, "db1:dbo:T1:T2"
				// marks T1 and T2 under schema dbo of db1, and then the schema row itself.
				string[] entryParts = entries[entryIndex].Split(new char[] { ':' });
				string databaseName = entryParts[0];
				string schemaName = entryParts[1];
				System.Collections.Generic.List<string> objectNames = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Skip(entryParts, 2));
				foreach (System.Data.DataRow schemaRow in GetData().Tables["Schemas"].Rows)
				{
					if (schemaRow["DatabaseName"].ToString() == databaseName && schemaRow["SchemaName"].ToString() == schemaName)
					{
						bool found = false;
						System.Data.DataRow[] objectRows = schemaRow.GetChildRows("SchemaObjects");
						for (int objectIndex = 0; objectIndex < objectRows.Length; objectIndex++)
						{
							System.Data.DataRow objectRow = objectRows[objectIndex];
							if (objectNames.Contains(objectRow["ObjectName"].ToString()))
							{
								found = true;
								objectRow["Selected"] = true;
							}
						}
						// A schema is selected only when at least one of its saved objects still
						// exists, so an entry whose objects are all gone leaves that schema
						// unselected.
						if (found)
						{
							schemaRow["Selected"] = true;
						}
					}
				}
			}
		}
		System.Windows.Forms.MessageBox.Show(C12Link.e, "The saved search was loaded.", "Saved search", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
	}

	/// <summary>
	/// The form always opens collapsed, with the options panel hidden and the window sized to
	/// collapsedSize.
	/// </summary>
	private void OnFormLoad(object sender, System.EventArgs e)
	{
		optionsPanel.Visible = false;
		Size = collapsedSize;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls and hooks their handlers. The grids are read-only with row selection, so
	/// their checkboxes change only through the click, key and select-all handlers. The filter and
	/// select-all boxes start checked. The search-mode items are added in the order whose index
	/// ApplySavedSearch restores.
	/// </summary>
	private void InitializeComponent()
	{
		System.Windows.Forms.DataGridViewCellStyle namesHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle namesCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle namesRowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle schemasHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle schemasCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle schemasRowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle objectsHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle objectsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle objectsRowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
		accentPanel = new System.Windows.Forms.Panel();
		okButton = new System.Windows.Forms.Button();
		searchTextBox = new System.Windows.Forms.TextBox();
		searchModeComboBox = new System.Windows.Forms.ComboBox();
		selectAllCheckBox = new System.Windows.Forms.CheckBox();
		searchButton = new System.Windows.Forms.Button();
		optionsPanel = new System.Windows.Forms.Panel();
		namesPanel = new System.Windows.Forms.Panel();
		selectAllNamesCheckBox = new System.Windows.Forms.CheckBox();
		namesGrid = new System.Windows.Forms.DataGridView();
		savedSearchLabel = new System.Windows.Forms.Label();
		deleteSearchButton = new System.Windows.Forms.Button();
		saveSearchButton = new System.Windows.Forms.Button();
		savedSearchComboBox = new System.Windows.Forms.ComboBox();
		allFiltersCheckBox = new System.Windows.Forms.CheckBox();
		filterCheckBox2 = new System.Windows.Forms.CheckBox();
		filterCheckBox4 = new System.Windows.Forms.CheckBox();
		filterCheckBox8 = new System.Windows.Forms.CheckBox();
		filterCheckBox16 = new System.Windows.Forms.CheckBox();
		filterCheckBox32 = new System.Windows.Forms.CheckBox();
		filterCheckBox1 = new System.Windows.Forms.CheckBox();
		filterLabel = new System.Windows.Forms.Label();
		objectsPanel = new System.Windows.Forms.Panel();
		objectsSplitContainer = new System.Windows.Forms.SplitContainer();
		selectAllSchemasCheckBox = new System.Windows.Forms.CheckBox();
		schemasGrid = new System.Windows.Forms.DataGridView();
		objectsGrid = new System.Windows.Forms.DataGridView();
		optionCheckBox = new System.Windows.Forms.CheckBox();
		optionsPanel.SuspendLayout();
		namesPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)namesGrid).BeginInit();
		objectsPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)objectsSplitContainer).BeginInit();
		objectsSplitContainer.Panel1.SuspendLayout();
		objectsSplitContainer.Panel2.SuspendLayout();
		objectsSplitContainer.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)schemasGrid).BeginInit();
		((System.ComponentModel.ISupportInitialize)objectsGrid).BeginInit();
		SuspendLayout();
		accentPanel.BackColor = System.Drawing.Color.FromArgb(0, 124, 125);
		accentPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		accentPanel.Location = new System.Drawing.Point(0, 357);
		accentPanel.Margin = new System.Windows.Forms.Padding(2);
		accentPanel.Name = "accentPanel";
		accentPanel.Size = new System.Drawing.Size(358, 5);
		accentPanel.TabIndex = 35;
		okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		okButton.Location = new System.Drawing.Point(359, 77);
		okButton.Name = "okButton";
		okButton.Size = new System.Drawing.Size(86, 65);
		okButton.TabIndex = 1;
		okButton.Text = "OK";
		okButton.UseVisualStyleBackColor = true;
		searchTextBox.Location = new System.Drawing.Point(44, 44);
		searchTextBox.Name = "searchTextBox";
		searchTextBox.Size = new System.Drawing.Size(360, 19);
		searchTextBox.TabIndex = 0;
		searchModeComboBox.BackColor = System.Drawing.Color.White;
		searchModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		searchModeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		searchModeComboBox.FormattingEnabled = true;
		searchModeComboBox.Items.AddRange(new object[]
		{
			"Where",
			"Everywhere",
			"Contains",
			"Regular expression"
		});
		searchModeComboBox.Location = new System.Drawing.Point(361, 226);
		searchModeComboBox.Margin = new System.Windows.Forms.Padding(2);
		searchModeComboBox.Name = "searchModeComboBox";
		searchModeComboBox.Size = new System.Drawing.Size(90, 53);
		searchModeComboBox.TabIndex = 2;
		selectAllCheckBox.AutoSize = true;
		selectAllCheckBox.Location = new System.Drawing.Point(44, 8);
		selectAllCheckBox.Name = "selectAllCheckBox";
		selectAllCheckBox.Size = new System.Drawing.Size(362, 73);
		selectAllCheckBox.TabIndex = 5;
		selectAllCheckBox.Text = "Select all";
		selectAllCheckBox.UseVisualStyleBackColor = true;
		selectAllCheckBox.CheckedChanged += new System.EventHandler(OnSelectAllCheckedChanged);
		searchButton.Location = new System.Drawing.Point(77, 226);
		searchButton.Name = "searchButton";
		searchButton.Size = new System.Drawing.Size(363, 84);
		searchButton.TabIndex = 4;
		searchButton.Text = "Search";
		searchButton.UseVisualStyleBackColor = true;
		searchButton.Click += new System.EventHandler(OnSearchButtonClick);
		optionsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		optionsPanel.Controls.Add(namesPanel);
		optionsPanel.Controls.Add(savedSearchLabel);
		optionsPanel.Controls.Add(deleteSearchButton);
		optionsPanel.Controls.Add(saveSearchButton);
		optionsPanel.Controls.Add(savedSearchComboBox);
		optionsPanel.Controls.Add(selectAllCheckBox);
		optionsPanel.Controls.Add(allFiltersCheckBox);
		optionsPanel.Controls.Add(filterCheckBox2);
		optionsPanel.Controls.Add(filterCheckBox4);
		optionsPanel.Controls.Add(filterCheckBox8);
		optionsPanel.Controls.Add(filterCheckBox16);
		optionsPanel.Controls.Add(filterCheckBox32);
		optionsPanel.Controls.Add(filterCheckBox1);
		optionsPanel.Controls.Add(filterLabel);
		optionsPanel.Controls.Add(objectsPanel);
		optionsPanel.Location = new System.Drawing.Point(0, 55);
		optionsPanel.Name = "optionsPanel";
		optionsPanel.Size = new System.Drawing.Size(358, 364);
		optionsPanel.TabIndex = 148;
		namesPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		namesPanel.BackColor = System.Drawing.SystemColors.Control;
		namesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		namesPanel.Controls.Add(selectAllNamesCheckBox);
		namesPanel.Controls.Add(namesGrid);
		namesPanel.Location = new System.Drawing.Point(44, 170);
		namesPanel.Name = "namesPanel";
		namesPanel.Size = new System.Drawing.Size(209, 365);
		namesPanel.TabIndex = 217;
		selectAllNamesCheckBox.AutoSize = true;
		selectAllNamesCheckBox.Checked = true;
		selectAllNamesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		selectAllNamesCheckBox.Location = new System.Drawing.Point(8, 6);
		selectAllNamesCheckBox.Name = "selectAllNamesCheckBox";
		selectAllNamesCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		selectAllNamesCheckBox.Size = new System.Drawing.Size(15, 47);
		selectAllNamesCheckBox.TabIndex = 47;
		selectAllNamesCheckBox.UseVisualStyleBackColor = true;
		selectAllNamesCheckBox.CheckedChanged += new System.EventHandler(OnSelectAllNamesCheckedChanged);
		namesGrid.AllowUserToAddRows = false;
		namesGrid.AllowUserToDeleteRows = false;
		namesGrid.AllowUserToResizeRows = false;
		namesGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		namesGrid.BackgroundColor = System.Drawing.Color.White;
		namesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
		namesHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		namesHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
		namesHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		namesHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		namesHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		namesHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		namesHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		namesGrid.ColumnHeadersDefaultCellStyle = namesHeaderStyle;
		namesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		namesCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		namesCellStyle.BackColor = System.Drawing.SystemColors.Window;
		namesCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		namesCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
		namesCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		namesCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		namesCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		namesGrid.DefaultCellStyle = namesCellStyle;
		namesGrid.Location = new System.Drawing.Point(0, 0);
		namesGrid.MultiSelect = false;
		namesGrid.Name = "namesGrid";
		namesGrid.ReadOnly = true;
		namesRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		namesRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
		namesRowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		namesRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		namesRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		namesRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		namesRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		namesGrid.RowHeadersDefaultCellStyle = namesRowHeaderStyle;
		namesGrid.RowHeadersVisible = false;
		namesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		namesGrid.Size = new System.Drawing.Size(366, 328);
		namesGrid.StandardTab = true;
		namesGrid.TabIndex = 16;
		namesGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(OnNamesGridCellClick);
		namesGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(OnNamesGridKeyDown);
		savedSearchLabel.AutoSize = true;
		savedSearchLabel.Location = new System.Drawing.Point(367, 49);
		savedSearchLabel.Name = "savedSearchLabel";
		savedSearchLabel.Size = new System.Drawing.Size(107, 13);
		savedSearchLabel.TabIndex = 331;
		savedSearchLabel.Text = "Saved searches:";
		deleteSearchButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		deleteSearchButton.Location = new System.Drawing.Point(368, 250);
		deleteSearchButton.Name = "deleteSearchButton";
		deleteSearchButton.Size = new System.Drawing.Size(68, 84);
		deleteSearchButton.TabIndex = 15;
		deleteSearchButton.Text = "Delete";
		deleteSearchButton.UseVisualStyleBackColor = true;
		deleteSearchButton.Click += new System.EventHandler(al);
		saveSearchButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		saveSearchButton.Location = new System.Drawing.Point(369, 250);
		saveSearchButton.Name = "saveSearchButton";
		saveSearchButton.Size = new System.Drawing.Size(68, 84);
		saveSearchButton.TabIndex = 47;
		saveSearchButton.Text = "Save";
		saveSearchButton.UseVisualStyleBackColor = true;
		saveSearchButton.Click += new System.EventHandler(ak);
		savedSearchComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		savedSearchComboBox.FormattingEnabled = true;
		savedSearchComboBox.Location = new System.Drawing.Point(126, 79);
		savedSearchComboBox.Name = "savedSearchComboBox";
		savedSearchComboBox.Size = new System.Drawing.Size(275, 53);
		savedSearchComboBox.TabIndex = 13;
		allFiltersCheckBox.AutoSize = true;
		allFiltersCheckBox.Checked = true;
		allFiltersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		allFiltersCheckBox.Location = new System.Drawing.Point(196, 174);
		allFiltersCheckBox.Name = "allFiltersCheckBox";
		allFiltersCheckBox.Size = new System.Drawing.Size(177, 73);
		allFiltersCheckBox.TabIndex = 6;
		allFiltersCheckBox.Text = "All";
		allFiltersCheckBox.UseVisualStyleBackColor = true;
		allFiltersCheckBox.CheckedChanged += new System.EventHandler(OnAllFiltersCheckedChanged);
		filterCheckBox2.AutoSize = true;
		filterCheckBox2.Checked = true;
		filterCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
		filterCheckBox2.Location = new System.Drawing.Point(370, 8);
		filterCheckBox2.Name = "filterCheckBox2";
		filterCheckBox2.Size = new System.Drawing.Size(66, 73);
		filterCheckBox2.TabIndex = 10;
		filterCheckBox2.Text = "Filter 2";
		filterCheckBox2.UseVisualStyleBackColor = true;
		filterCheckBox2.CheckedChanged += new System.EventHandler(OnFilter2CheckedChanged);
		filterCheckBox4.AutoSize = true;
		filterCheckBox4.Checked = true;
		filterCheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
		filterCheckBox4.Location = new System.Drawing.Point(371, 8);
		filterCheckBox4.Name = "filterCheckBox4";
		filterCheckBox4.Size = new System.Drawing.Size(372, 73);
		filterCheckBox4.TabIndex = 77;
		filterCheckBox4.Text = "Filter 3";
		filterCheckBox4.UseVisualStyleBackColor = true;
		filterCheckBox4.CheckedChanged += new System.EventHandler(OnFilter4CheckedChanged);
		filterCheckBox8.AutoSize = true;
		filterCheckBox8.Checked = true;
		filterCheckBox8.CheckState = System.Windows.Forms.CheckState.Checked;
		filterCheckBox8.Location = new System.Drawing.Point(371, 174);
		filterCheckBox8.Name = "filterCheckBox8";
		filterCheckBox8.Size = new System.Drawing.Size(63, 73);
		filterCheckBox8.TabIndex = 44;
		filterCheckBox8.Text = "Filter 4";
		filterCheckBox8.UseVisualStyleBackColor = true;
		filterCheckBox8.CheckedChanged += new System.EventHandler(OnFilter8CheckedChanged);
		filterCheckBox16.AutoSize = true;
		filterCheckBox16.Checked = true;
		filterCheckBox16.CheckState = System.Windows.Forms.CheckState.Checked;
		filterCheckBox16.Location = new System.Drawing.Point(160, 174);
		filterCheckBox16.Name = "filterCheckBox16";
		filterCheckBox16.Size = new System.Drawing.Size(130, 73);
		filterCheckBox16.TabIndex = 8;
		filterCheckBox16.Text = "Filter 5";
		filterCheckBox16.UseVisualStyleBackColor = true;
		filterCheckBox16.CheckedChanged += new System.EventHandler(OnFilter16CheckedChanged);
		filterCheckBox32.AutoSize = true;
		filterCheckBox32.Checked = true;
		filterCheckBox32.CheckState = System.Windows.Forms.CheckState.Checked;
		filterCheckBox32.Location = new System.Drawing.Point(370, 174);
		filterCheckBox32.Name = "filterCheckBox32";
		filterCheckBox32.Size = new System.Drawing.Size(56, 73);
		filterCheckBox32.TabIndex = 32;
		filterCheckBox32.Text = "Filter 6";
		filterCheckBox32.UseVisualStyleBackColor = true;
		filterCheckBox32.CheckedChanged += new System.EventHandler(OnFilter32CheckedChanged);
		filterCheckBox1.AutoSize = true;
		filterCheckBox1.Checked = true;
		filterCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
		filterCheckBox1.Location = new System.Drawing.Point(160, 8);
		filterCheckBox1.Name = "filterCheckBox1";
		filterCheckBox1.Size = new System.Drawing.Size(257, 73);
		filterCheckBox1.TabIndex = 42;
		filterCheckBox1.Text = "Filter 1";
		filterCheckBox1.UseVisualStyleBackColor = true;
		filterCheckBox1.CheckedChanged += new System.EventHandler(OnFilter1CheckedChanged);
		filterLabel.AutoSize = true;
		filterLabel.Location = new System.Drawing.Point(373, 49);
		filterLabel.Name = "filterLabel";
		filterLabel.Size = new System.Drawing.Size(374, 13);
		filterLabel.TabIndex = 375;
		filterLabel.Text = "Search in:";
		objectsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		objectsPanel.Controls.Add(objectsSplitContainer);
		objectsPanel.Location = new System.Drawing.Point(44, 170);
		objectsPanel.Name = "objectsPanel";
		objectsPanel.Size = new System.Drawing.Size(209, 365);
		objectsPanel.TabIndex = 376;
		objectsSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		objectsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		objectsSplitContainer.Location = new System.Drawing.Point(0, 0);
		objectsSplitContainer.Name = "objectsSplitContainer";
		objectsSplitContainer.Panel1.Controls.Add(selectAllSchemasCheckBox);
		objectsSplitContainer.Panel1.Controls.Add(schemasGrid);
		objectsSplitContainer.Panel2.Controls.Add(objectsGrid);
		objectsSplitContainer.Size = new System.Drawing.Size(209, 365);
		objectsSplitContainer.SplitterDistance = 377;
		objectsSplitContainer.TabIndex = 73;
		selectAllSchemasCheckBox.AutoSize = true;
		selectAllSchemasCheckBox.Checked = true;
		selectAllSchemasCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		selectAllSchemasCheckBox.Location = new System.Drawing.Point(8, 6);
		selectAllSchemasCheckBox.Name = "selectAllSchemasCheckBox";
		selectAllSchemasCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		selectAllSchemasCheckBox.Size = new System.Drawing.Size(15, 47);
		selectAllSchemasCheckBox.TabIndex = 13;
		selectAllSchemasCheckBox.UseVisualStyleBackColor = true;
		selectAllSchemasCheckBox.CheckedChanged += new System.EventHandler(OnSelectAllSchemasCheckedChanged);
		schemasGrid.AllowUserToAddRows = false;
		schemasGrid.AllowUserToDeleteRows = false;
		schemasGrid.AllowUserToResizeRows = false;
		schemasGrid.BackgroundColor = System.Drawing.Color.White;
		schemasGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
		schemasHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		schemasHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
		schemasHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		schemasHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		schemasHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		schemasHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		schemasHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		schemasGrid.ColumnHeadersDefaultCellStyle = schemasHeaderStyle;
		schemasGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		schemasCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		schemasCellStyle.BackColor = System.Drawing.SystemColors.Window;
		schemasCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		schemasCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
		schemasCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		schemasCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		schemasCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		schemasGrid.DefaultCellStyle = schemasCellStyle;
		schemasGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		schemasGrid.Location = new System.Drawing.Point(0, 0);
		schemasGrid.MultiSelect = false;
		schemasGrid.Name = "schemasGrid";
		schemasGrid.ReadOnly = true;
		schemasRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		schemasRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
		schemasRowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		schemasRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		schemasRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		schemasRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		schemasRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		schemasGrid.RowHeadersDefaultCellStyle = schemasRowHeaderStyle;
		schemasGrid.RowHeadersVisible = false;
		schemasGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		schemasGrid.Size = new System.Drawing.Size(378, 328);
		schemasGrid.StandardTab = true;
		schemasGrid.TabIndex = 44;
		schemasGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(OnSchemasGridCellClick);
		schemasGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(OnSchemasGridKeyDown);
		objectsGrid.AllowUserToAddRows = false;
		objectsGrid.AllowUserToDeleteRows = false;
		objectsGrid.AllowUserToResizeRows = false;
		objectsGrid.BackgroundColor = System.Drawing.Color.White;
		objectsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
		objectsHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		objectsHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
		objectsHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		objectsHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		objectsHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		objectsHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		objectsHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		objectsGrid.ColumnHeadersDefaultCellStyle = objectsHeaderStyle;
		objectsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		objectsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		objectsCellStyle.BackColor = System.Drawing.SystemColors.Window;
		objectsCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		objectsCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
		objectsCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		objectsCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		objectsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		objectsGrid.DefaultCellStyle = objectsCellStyle;
		objectsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		objectsGrid.Location = new System.Drawing.Point(0, 0);
		objectsGrid.MultiSelect = false;
		objectsGrid.Name = "objectsGrid";
		objectsGrid.ReadOnly = true;
		objectsRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		objectsRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
		objectsRowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		objectsRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		objectsRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		objectsRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		objectsRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		objectsGrid.RowHeadersDefaultCellStyle = objectsRowHeaderStyle;
		objectsGrid.RowHeadersVisible = false;
		objectsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		objectsGrid.Size = new System.Drawing.Size(345, 328);
		objectsGrid.StandardTab = true;
		objectsGrid.TabIndex = 15;
		objectsGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(OnObjectsGridCellClick);
		objectsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(OnObjectsGridKeyDown);
		optionCheckBox.AutoSize = true;
		optionCheckBox.Location = new System.Drawing.Point(245, 122);
		optionCheckBox.Name = "optionCheckBox";
		optionCheckBox.Size = new System.Drawing.Size(256, 73);
		optionCheckBox.TabIndex = 3;
		optionCheckBox.Text = "Option";
		optionCheckBox.UseVisualStyleBackColor = true;
		AcceptButton = okButton;
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 8F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(358, 379);
		Controls.Add(optionCheckBox);
		Controls.Add(searchButton);
		Controls.Add(searchModeComboBox);
		Controls.Add(searchTextBox);
		Controls.Add(okButton);
		Controls.Add(accentPanel);
		Controls.Add(optionsPanel);
		KeyPreview = true;
		MinimumSize = new System.Drawing.Size(356, 282);
		Name = "C12SearchForm";
		ShowIcon = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "Search";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
		Load += new System.EventHandler(OnFormLoad);
		KeyDown += new System.Windows.Forms.KeyEventHandler(OnFormKeyDown);
		optionsPanel.ResumeLayout(false);
		optionsPanel.PerformLayout();
		namesPanel.ResumeLayout(false);
		namesPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)namesGrid).EndInit();
		objectsPanel.ResumeLayout(false);
		objectsSplitContainer.Panel1.ResumeLayout(false);
		objectsSplitContainer.Panel1.PerformLayout();
		objectsSplitContainer.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)objectsSplitContainer).EndInit();
		objectsSplitContainer.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)schemasGrid).EndInit();
		((System.ComponentModel.ISupportInitialize)objectsGrid).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// Arguments that OnWorkerDoWork reads back from the worker; an empty SearchText chooses the
	/// name-list branch.
	/// </summary>
	private class WorkerArgs
	{
		public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo Connection;
		public string SearchText;
		public string Scope;
		public string Filter;
		/// <summary>
		/// ApplySavedSearch reads this to decide whether a saved search is for the "Names" scope.
		/// </summary>
		public bool IsWholeWord;
	}

	/// <summary>
	/// Item type for savedSearchComboBox, pairing a display name with the stored value string.
	/// </summary>
	private class SavedSearch
	{
		private string name;
		private string value;

		public string GetName()
		{
			return name;
		}

		public void SetName(string newName)
		{
			name = newName;
		}

		public string GetValue()
		{
			return value;
		}

		public void SetValue(string newValue)
		{
			value = newValue;
		}

		/// <summary>
		/// The combo box shows items through ToString, so this makes it list only the name.
		/// </summary>
		public override string ToString()
		{
			return GetName();
		}
	}
}
