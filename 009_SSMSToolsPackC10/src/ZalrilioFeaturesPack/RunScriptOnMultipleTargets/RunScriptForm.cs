/*
 * Shows a dialog for choosing which databases on one SQL Server instance a script runs against,
 * and for managing named saved selections kept in the shared settings as "¦"-delimited strings.
 * The constructor lists the databases through SMO, loads the saved runs for this server, and then
 * restores the option check boxes from the settings. While the dialog is open, checking or
 * unchecking a target is mirrored into the SavedRun selected in the combo box. On closing, each
 * run in the combo box is written back into DBSaves, either at its SourceIndex or appended, and
 * the options are saved. The caller reads the checked databases and the options through the public
 * getters.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed class RunScriptForm : Form
{
    /// <summary>
    /// Server whose saved runs are loaded; it is also the first field of every entry written back
    /// on close.
    /// </summary>
    string serverName;
    /// <summary>
    /// True when Save should update the selected run, false when it should create a new one.
    /// </summary>
    bool isEditing;
    /// <summary>
    /// System databases in Normal state, held outside the list box until the show-system-databases
    /// box is checked.
    /// </summary>
    List<TargetLabel> systemDatabases;
    /// <summary>
    /// Copy of the new-window-per-database option, taken only when OK is clicked.
    /// </summary>
    bool showAllTargets;
    private IContainer components;
    private CheckedListBox targetsListBox;
    private Label targetsLabel;
    private Label serverLabel;
    private Button okButton;
    private ToolTip toolTip;
    private CheckBox selectAllCheckBox;
    private Label selectAllLabel;
    private Panel selectAllPanel;
    private ComboBox savedRunsComboBox;
    private CheckBox newWindowPerDatabaseCheckBox;
    private Button deleteButton;
    private Panel bottomPanel;
    private CheckBox runInNewWindowCheckBox;
    private Button newButton;
    private Button editButton;
    private TextBox runNameTextBox;
    private Button saveButton;
    private CheckBox showSystemDatabasesCheckBox;
    private Label serverNameLabel;
    private RadioButton executeScriptRadioButton;
    private RadioButton executeAllRadioButton;
    private CheckBox addProgressCheckBox;
    private ListView unavailableDatabasesListView;
    private ColumnHeader databaseNameColumn;
    private ColumnHeader statusColumn;
    private LinkLabel unavailableDatabasesLinkLabel;

    /// <summary>
    /// Databases must be loaded before the settings are applied. Checking
    /// showSystemDatabasesCheckBox fires ShowSystemDatabasesCheckedChanged, which adds items from
    /// systemDatabases, so that list must already be filled.
    /// </summary>
    public RunScriptForm(Server sqlServer)
    {
        systemDatabases = new List<TargetLabel>();
        this.serverName = sqlServer.Name;
        this.InitializeComponent();
        //setting server name on window 
        this.serverNameLabel.Text = this.serverName;
        //then populate database list
        this.LoadDatabases(sqlServer);
        //populate saved runs
        this.LoadSavedRuns();

        // Settings are stored as integers (1 or 0, see RunScriptFormClosing) and converted back to
        // booleans here.
        this.addProgressCheckBox.Checked = Convert.ToBoolean(SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking);
        this.showSystemDatabasesCheckBox.Checked = Convert.ToBoolean(SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs);
        this.newWindowPerDatabaseCheckBox.Checked = Convert.ToBoolean(SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb);
        this.executeScriptRadioButton.Checked = Convert.ToBoolean(SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption);
        this.executeAllRadioButton.Checked = !this.executeScriptRadioButton.Checked;
    }


    /**
     * This method populates my databases Saved profiles
     */
    private void LoadSavedRuns()
    {
        // Index 0 is an empty string, not a SavedRun, so GetSelectedRun returns null for it and
        // the form treats it as "no saved run".
        this.savedRunsComboBox.Items.Clear();
        this.savedRunsComboBox.Items.Add("");
        for (int i = 0; i < SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Count; i++)
        {
            List<string> list = SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i].Split(new string[]
            {
                "¦"
            }, StringSplitOptions.None).ToList<string>();
            // Entries have the form server¦name¦mode¦db1,db2. Only entries for this server are
            // shown, but each keeps its original DBSaves position as SourceIndex.
            if (list[0] == this.serverName)
            {
                // A three-field entry has no mode field and is upgraded in place. For example,
                // "S¦Nightly¦a,b" becomes "S¦Nightly¦Run script for all¦a,b" in DBSaves.
                if (list.Count == 3)
                {
                    list.Insert(2, "Run script for all");
                    SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i] = string.Concat(new string[]
                    {
                        list[0],
                        "¦",
                        list[1],
                        "¦",
                        list[2],
                        "¦",
                        list[3]
                    });
                }
                SavedRun item = new SavedRun
                {
                    SourceIndex = i,
                    Name = list[1],
                    RunInNewWindow = (list[2] != "Run script for all")
                };
                List<string> databaseList = list[3].Split(new string[]
                {
                    ","
                }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                // DatabaseNames gets a separate copy, so later check changes made through
                // TargetsItemCheck do not alter SelectedDatabaseNames.
                item.DatabaseNames = new List<string>(databaseList);
                item.SelectedDatabaseNames = databaseList;
                this.savedRunsComboBox.Items.Add(item);
            }
        }
        // Selecting the empty entry fires SavedRunsSelectedIndexChanged, which unchecks every
        // target.
        this.savedRunsComboBox.SelectedIndex = 0;
        this.selectAllCheckBox.Checked = false;
        this.runInNewWindowCheckBox.Checked = false;
    }

    /**
     * This method loads the lists with Databases
     */
    private void LoadDatabases(Server serverInstance)
    {
        string[] initFields = new string[]
        {
            "IsSystemObject",
            "Status"
        };
        // Makes SMO fetch IsSystemObject and Status together with the database collection, so the
        // loop below reads them without a query per database.
        serverInstance.SetDefaultInitFields(typeof(Database), initFields);
        foreach (Database database in serverInstance.Databases)
        {
            // Only databases with the Normal status flag become targets. The rest go to the
            // unavailable list with their status text.
            if ((database.Status & DatabaseStatus.Normal) == DatabaseStatus.Normal)
            {
                TargetLabel dbListItem = new TargetLabel(serverInstance.Name, database.Name);
                if (database.IsSystemObject)
                {
                    this.systemDatabases.Add(dbListItem);
                }
                else
                {
                    this.targetsListBox.Items.Add(dbListItem);
                }
            }
            else
            {
                ListViewItem listViewItem = new ListViewItem(database.Name);
                listViewItem.SubItems.Add(database.Status.ToString());
                this.unavailableDatabasesListView.Items.Add(listViewItem);
            }
        }
        // The link that reveals the unavailable list is shown only if at least one database was
        // not Normal.
        if (this.unavailableDatabasesListView.Items.Count > 0)
        {
            this.unavailableDatabasesListView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.unavailableDatabasesListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.unavailableDatabasesLinkLabel.Visible = true;
        }
    }

    public List<TargetLabel> GetCheckedDatabases()
    {
        // Returns the checked items that are TargetLabel instances, in list-box (sorted) order.
        // The result is empty when nothing is checked.
        return this.targetsListBox.CheckedItems.OfType<TargetLabel>().ToList<TargetLabel>();
    }

    private SavedRun GetSelectedRun()
    {
        return this.savedRunsComboBox.SelectedItem as SavedRun;
    }

    public bool GetShowAllTargets()
    {
        return this.showAllTargets;
    }

    private void SetShowAllTargets(bool value)
    {
        this.showAllTargets = value;
    }

    public bool IsExecuteAllChecked()
    {
        return this.executeAllRadioButton.Checked;
    }

    public bool IsAddProgressChecked()
    {
        return this.addProgressCheckBox.Checked;
    }

    /**
     * Function that sets the visibility attribute for some components
     * whenever a user edits a saved run
     */
    private void SetEditMode(bool visible)
    {
        this.savedRunsComboBox.Visible = !visible;
        this.runNameTextBox.Visible = visible;
        this.saveButton.Visible = visible;
        this.newButton.Visible = !visible;
        this.editButton.Visible = !visible;
        this.deleteButton.Visible = !visible;
        this.runInNewWindowCheckBox.Enabled = visible;
        this.runNameTextBox.Focus();
    }

    //Select unselect targets on the list
    private void SetAllTargetsChecked(bool isChecked)
    {
        // Each SetItemChecked raises ItemCheck, so when a saved run is selected its DatabaseNames
        // follow these changes.
        for (int i = 0; i < this.targetsListBox.Items.Count; i++)
        {
            this.targetsListBox.SetItemChecked(i, isChecked);
        }
    }

    //save
    private void SaveRun()
    {
        // Editing updates the selected run in place. It is removed and reinserted at the same
        // index so the combo box shows the new name, which comes from ToString, and reselecting
        // reapplies the checks.
        if (this.isEditing)
        {
            int index = this.savedRunsComboBox.SelectedIndex;
            SavedRun toControl = this.GetSelectedRun();
            toControl.SelectedDatabaseNames = new List<string>(toControl.DatabaseNames);
            toControl.Name = this.runNameTextBox.Text;
            toControl.RunInNewWindow = this.runInNewWindowCheckBox.Checked;
            this.savedRunsComboBox.Items.Remove(toControl);
            this.savedRunsComboBox.Items.Insert(index, toControl);
            this.savedRunsComboBox.SelectedIndex = index;
        }
        else
        {
            // A new run takes its databases from the current checks. SourceIndex -1 makes
            // RunScriptFormClosing append it to DBSaves instead of overwriting an entry.
            List<string> list = (from x in this.GetCheckedDatabases()
                                 select x.GetDatabase()).ToList<string>();
            SavedRun item = new SavedRun();
            item.SourceIndex = -1;
            item.Name = this.runNameTextBox.Text;
            item.RunInNewWindow = this.runInNewWindowCheckBox.Checked;
            item.SelectedDatabaseNames = new List<string>(list);
            item.DatabaseNames = list;
            int result = this.savedRunsComboBox.Items.Add(item);
            this.savedRunsComboBox.SelectedIndex = result;
        }
        this.SetEditMode(false);
    }

    /// <summary>
    /// ItemCheck fires before the state changes, so e.NewValue is used. The selected run's
    /// DatabaseNames gains or loses the database so that it follows the list. Nothing happens while
    /// the empty entry is selected.
    /// </summary>
    private void TargetsItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (this.GetSelectedRun() != null)
        {
            var item = (sender as CheckedListBox).Items[e.Index] as TargetLabel;
            if (e.NewValue == CheckState.Checked)
            {
                if (!this.GetSelectedRun().DatabaseNames.Contains(item.GetDatabase()))
                {
                    this.GetSelectedRun().DatabaseNames.Add(item.GetDatabase());
                    return;
                }
            }
            else if (this.GetSelectedRun().DatabaseNames.Contains(item.GetDatabase()))
            {
                this.GetSelectedRun().DatabaseNames.Remove(item.GetDatabase());
            }
        }
    }

    //select unselect all targets
    private void SelectAllCheckedChanged(object sender, EventArgs e)
    {
        this.SetAllTargetsChecked((sender as CheckBox).Checked);
    }

    //select profile
    private void SavedRunsSelectedIndexChanged(object sender, EventArgs e)
    {
        // The empty entry at index 0 gives null and falls to the else branch, which clears all
        // checks.
        SavedRun savedRun = this.GetSelectedRun();
        if (savedRun != null)
        {
            this.runInNewWindowCheckBox.Checked = savedRun.RunInNewWindow;
            // If the run names any system database, showing system databases first adds those
            // items to the list box, so the loop below can check them.
            if (!this.showSystemDatabasesCheckBox.Checked)
            {
                using (IEnumerator<string> enumerator = savedRun.DatabaseNames.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        string currentName = enumerator.Current;
                        if (this.systemDatabases.Any((TargetLabel x) => x.GetDatabase() == currentName))
                        {
                            this.showSystemDatabasesCheckBox.Checked = true;
                            break;
                        }
                    }
                }
            }
            // Each check change goes through TargetsItemCheck. Checking a name already in the run
            // and unchecking a name not in it both leave DatabaseNames unchanged.
            for (int j = 0; j < this.targetsListBox.Items.Count; j++)
            {
                TargetLabel dbListItem = this.targetsListBox.Items[j] as TargetLabel;
                if (savedRun.DatabaseNames.Contains(dbListItem.GetDatabase()))
                    this.targetsListBox.SetItemChecked(j, true);
                else
                    this.targetsListBox.SetItemChecked(j, false);
            }
        }
        else
        {
            this.SetAllTargetsChecked(false);
        }
    }

    //delete
    private void DeleteButtonClick(object sender, EventArgs e)
    {
        if (this.savedRunsComboBox.Text != "" && this.GetSelectedRun() != null)
        {
            // Any answer other than No removes the profile.
            if (MessageBox.Show(string.Concat(new string[]
            {
                "Are you sure you wish to remove profile named '",
                this.savedRunsComboBox.Text,
                "' from your saved ones?"
            }), "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
            {
                //remove
                SavedRun selectedRun = this.GetSelectedRun();
                // Only runs already stored in DBSaves are removed from it. Later runs have their
                // SourceIndex lowered by one so they still point at their own entries. For
                // example, deleting index 2 moves 3 to 2.
                if (selectedRun.SourceIndex >= 0)
                {
                    SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().DBSaves.RemoveAt(selectedRun.SourceIndex);
                    foreach (SavedRun run in this.savedRunsComboBox.Items.OfType<SavedRun>())
                    {
                        if (run.SourceIndex > selectedRun.SourceIndex)
                            run.SourceIndex--;
                    }
                }
                // The deletion is saved immediately, while other changes are written only when the
                // form closes.
                SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().Save();
                this.savedRunsComboBox.Items.Remove(this.GetSelectedRun());
                this.savedRunsComboBox.SelectedIndex = 0;
            }
        }
    }

    //new
    private void NewButtonClick(object sender, EventArgs e)
    {
        // Selecting the empty entry first means the unchecking that follows cannot change any
        // saved run.
        this.SetEditMode(true);
        this.savedRunsComboBox.SelectedIndex = 0;
        this.selectAllCheckBox.Checked = false;
        this.SetAllTargetsChecked(false);
        this.isEditing = false;
    }

    //edit
    private void EditButtonClick(object sender, EventArgs e)
    {
        // Does nothing while the empty entry is selected.
        if (this.GetSelectedRun() != null)
        {
            this.SetEditMode(true);
            this.runNameTextBox.Text = this.GetSelectedRun().Name;
            this.isEditing = true;
        }
    }

    //save
    private void SaveButtonClick(object sender, EventArgs e)
    {
        this.SaveRun();
    }

    //ok
    private void OkButtonClick(object sender, EventArgs e)
    {
        // With nothing checked, the dialog result becomes Cancel, so the caller gets Cancel
        // instead of OK.
        this.SetShowAllTargets(this.newWindowPerDatabaseCheckBox.Checked);
        if (this.GetCheckedDatabases().Count == 0)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }

    //close
    private void RunScriptFormClosing(object sender, FormClosingEventArgs e)
    {
        // Every run in the combo box is serialized, with its names sorted and comma-joined. For
        // example, b and a give "a,b". Runs deleted earlier are already gone from DBSaves.
        foreach (SavedRun savedRun in this.savedRunsComboBox.Items.OfType<SavedRun>())
        {
            string newDbSavedString = this.serverName + "¦" + savedRun.Name + "¦";
            if (savedRun.RunInNewWindow)
            {
                // New-window runs are written from SelectedDatabaseNames, the other runs from
                // DatabaseNames.
                newDbSavedString = newDbSavedString + "Run script for" + "¦" + 
                    string.Join(",", savedRun.SelectedDatabaseNames.OrderBy(x => x));
            }
            else
            {
                newDbSavedString = newDbSavedString + "Run script for all" + "¦" + 
                    string.Join(",", savedRun.DatabaseNames.Select((string x) => x).OrderBy((string x) => x).ToArray<string>());
            }
            if (savedRun.SourceIndex == -1)
            {
                SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Add(newDbSavedString);
            }
            else
            {
                SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().DBSaves[savedRun.SourceIndex] = newDbSavedString;
            }
        }
        // Booleans are stored as 1 or 0 and read back with Convert.ToBoolean in the constructor.
        SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking = Convert.ToInt32(this.addProgressCheckBox.Checked);
        SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs = Convert.ToInt32(this.showSystemDatabasesCheckBox.Checked);
        SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb = Convert.ToInt32(this.newWindowPerDatabaseCheckBox.Checked);
        SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption = Convert.ToInt32(this.executeScriptRadioButton.Checked);
        SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings.Instance().Save();
    }

    //key up
    private void RunNameKeyUp(object sender, KeyEventArgs e)
    {
        // Enter in the name box saves just as the Save button does.
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            this.SaveRun();
        }
    }

    //show or hide system databases
    private void ShowSystemDatabasesCheckedChanged(object sender, EventArgs e)
    {
        // Added system databases take the current select-all state, so they match the rest of the
        // list.
        bool isChecked = this.selectAllCheckBox.Checked;
        if ((sender as CheckBox).Checked)
        {
            foreach (TargetLabel dbListItem in this.systemDatabases)
            {
                if (!this.targetsListBox.Items.Contains(dbListItem))
                {
                    this.targetsListBox.Items.Add(dbListItem, isChecked);
                }
            }
            return;
        }
        foreach (TargetLabel dbListItem in this.systemDatabases)
        {
            if (this.targetsListBox.Items.Contains(dbListItem))
            {
                int index = this.targetsListBox.Items.IndexOf(dbListItem);
                // The handler is detached while unchecking, so hiding a system database does not
                // remove it from the selected run's DatabaseNames. It is then removed from the
                // list box.
                this.targetsListBox.ItemCheck -= this.TargetsItemCheck;
                this.targetsListBox.SetItemChecked(index, false);
                this.targetsListBox.ItemCheck += this.TargetsItemCheck;
                this.targetsListBox.Items.Remove(dbListItem);
            }
        }
    }

    //select all label
    private void SelectAllLabelClick(object sender, EventArgs e)
    {
        this.selectAllCheckBox.Checked = !this.selectAllCheckBox.Checked;
    }

    //link display
    private void UnavailableDatabasesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Both branches invert Visible, so each click toggles the unavailable-databases list.
        if (this.unavailableDatabasesListView.Visible == false)
            this.unavailableDatabasesListView.Visible = !this.unavailableDatabasesListView.Visible;
        else
            this.unavailableDatabasesListView.Visible = !this.unavailableDatabasesListView.Visible;
    }

    //item selection
    private void UnavailableDatabasesSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // Selections are cleared at once, so the list only displays items and cannot be selected.
        if (e.IsSelected)
        {
            e.Item.Selected = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components owns the tooltip and is disposed with the form.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls, sets their layout from ResourceTables lookups, and attaches every
    /// event handler the methods above depend on.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RunScriptForm));
        this.targetsListBox = new CheckedListBox();
        this.targetsLabel = new Label();
        this.serverLabel = new Label();
        this.okButton = new Button();
        this.toolTip = new ToolTip(this.components);
        this.newWindowPerDatabaseCheckBox = new CheckBox();
        this.runInNewWindowCheckBox = new CheckBox();
        this.showSystemDatabasesCheckBox = new CheckBox();
        this.addProgressCheckBox = new CheckBox();
        this.selectAllCheckBox = new CheckBox();
        this.selectAllLabel = new Label();
        this.selectAllPanel = new Panel();
        this.savedRunsComboBox = new ComboBox();
        this.deleteButton = new Button();
        this.bottomPanel = new Panel();
        this.newButton = new Button();
        this.editButton = new Button();
        this.runNameTextBox = new TextBox();
        this.saveButton = new Button();
        this.serverNameLabel = new Label();
        this.executeScriptRadioButton = new RadioButton();
        this.executeAllRadioButton = new RadioButton();
        this.unavailableDatabasesListView = new ListView();
        this.databaseNameColumn = new ColumnHeader();
        this.statusColumn = new ColumnHeader();
        this.unavailableDatabasesLinkLabel = new LinkLabel();
        this.selectAllPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // targetsListBox
        // 
        this.targetsListBox.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
        this.targetsListBox.BackColor = Color.White;
        this.targetsListBox.CheckOnClick = true;
        this.targetsListBox.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.targetsListBox.ForeColor = SystemColors.ControlText;
        this.targetsListBox.FormattingEnabled = true;
        this.targetsListBox.IntegralHeight = false;
        this.targetsListBox.Location = new Point(ResourceTables.IntAt(36), 107);
        this.targetsListBox.Name = "targetsListBox";
        this.targetsListBox.Size = new Size(ResourceTables.IntAt(366), ResourceTables.IntAt(58));
        this.targetsListBox.Sorted = true;
        this.targetsListBox.TabIndex = 0;
        this.targetsListBox.ItemCheck += new ItemCheckEventHandler(this.TargetsItemCheck);
        // 
        // targetsLabel
        // 
        this.targetsLabel.AutoSize = true;
        this.targetsLabel.BackColor = SystemColors.Control;
        this.targetsLabel.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.targetsLabel.ForeColor = SystemColors.ControlText;
        this.targetsLabel.Location = new Point(ResourceTables.IntAt(42), ResourceTables.IntAt(89));
        this.targetsLabel.Name = "targetsLabel";
        this.targetsLabel.Size = new Size(ResourceTables.IntAt(367), 13);
        this.targetsLabel.TabIndex = 1;
        this.targetsLabel.Text = "";
        // 
        // serverLabel
        // 
        this.serverLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.serverLabel.AutoSize = true;
        this.serverLabel.BackColor = SystemColors.Control;
        this.serverLabel.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.serverLabel.ForeColor = SystemColors.ControlText;
        this.serverLabel.Location = new Point(ResourceTables.IntAt(42), ResourceTables.IntAt(25));
        this.serverLabel.Name = "serverLabel";
        this.serverLabel.Size = new Size(ResourceTables.IntAt(115), 13);
        this.serverLabel.TabIndex = 3;
        this.serverLabel.Text = "";
        // 
        // okButton
        // 
        this.okButton.Anchor = (AnchorStyles)ResourceTables.IntAt(25);
        this.okButton.BackColor = SystemColors.Control;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.okButton.ImageAlign = (ContentAlignment)ResourceTables.IntAt(16);
        this.okButton.Location = new Point(ResourceTables.IntAt(22), ResourceTables.IntAt(368));
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(ResourceTables.IntAt(86), ResourceTables.IntAt(85));
        this.okButton.TabIndex = 2;
        this.okButton.Text = "";
        this.okButton.UseVisualStyleBackColor = false;
        this.okButton.Click += new EventHandler(this.OkButtonClick);
        // 
        // toolTip
        // 
        this.toolTip.AutomaticDelay = ResourceTables.IntAt(57);
        this.toolTip.AutoPopDelay = ResourceTables.IntAt(369);
        this.toolTip.InitialDelay = ResourceTables.IntAt(57);
        this.toolTip.ReshowDelay = ResourceTables.IntAt(38);
        // 
        // newWindowPerDatabaseCheckBox
        // 
        this.newWindowPerDatabaseCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.newWindowPerDatabaseCheckBox.AutoSize = true;
        this.newWindowPerDatabaseCheckBox.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.newWindowPerDatabaseCheckBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(370));
        this.newWindowPerDatabaseCheckBox.Name = "newWindowPerDatabaseCheckBox";
        this.newWindowPerDatabaseCheckBox.Size = new Size(ResourceTables.IntAt(371), ResourceTables.IntAt(67));
        this.newWindowPerDatabaseCheckBox.TabIndex = 1;
        this.newWindowPerDatabaseCheckBox.Text = "";
        this.toolTip.SetToolTip(this.newWindowPerDatabaseCheckBox, "");
        this.newWindowPerDatabaseCheckBox.UseVisualStyleBackColor = true;
        // 
        // runInNewWindowCheckBox
        // 
        this.runInNewWindowCheckBox.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
        this.runInNewWindowCheckBox.AutoSize = true;
        this.runInNewWindowCheckBox.Enabled = false;
        this.runInNewWindowCheckBox.Location = new Point(ResourceTables.IntAt(372), ResourceTables.IntAt(373));
        this.runInNewWindowCheckBox.Name = "runInNewWindowCheckBox";
        this.runInNewWindowCheckBox.RightToLeft = RightToLeft.Yes;
        this.runInNewWindowCheckBox.Size = new Size(ResourceTables.IntAt(68), ResourceTables.IntAt(67));
        this.runInNewWindowCheckBox.TabIndex = 5;
        this.runInNewWindowCheckBox.Text = "";
        this.toolTip.SetToolTip(this.runInNewWindowCheckBox, resources.GetString("runInNewWindowCheckBox.ToolTip"));
        this.runInNewWindowCheckBox.UseVisualStyleBackColor = true;
        // 
        // showSystemDatabasesCheckBox
        // 
        this.showSystemDatabasesCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.showSystemDatabasesCheckBox.AutoSize = true;
        this.showSystemDatabasesCheckBox.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.showSystemDatabasesCheckBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(374));
        this.showSystemDatabasesCheckBox.Name = "showSystemDatabasesCheckBox";
        this.showSystemDatabasesCheckBox.Size = new Size(115, ResourceTables.IntAt(67));
        this.showSystemDatabasesCheckBox.TabIndex = ResourceTables.IntAt(87);
        this.showSystemDatabasesCheckBox.Text = "";
        this.toolTip.SetToolTip(this.showSystemDatabasesCheckBox, "");
        this.showSystemDatabasesCheckBox.UseVisualStyleBackColor = true;
        this.showSystemDatabasesCheckBox.CheckedChanged += new EventHandler(this.ShowSystemDatabasesCheckedChanged);
        // 
        // addProgressCheckBox
        // 
        this.addProgressCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.addProgressCheckBox.AutoSize = true;
        this.addProgressCheckBox.Checked = true;
        this.addProgressCheckBox.CheckState = CheckState.Checked;
        this.addProgressCheckBox.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.addProgressCheckBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(95));
        this.addProgressCheckBox.Name = "addProgressCheckBox";
        this.addProgressCheckBox.Size = new Size(ResourceTables.IntAt(143), ResourceTables.IntAt(67));
        this.addProgressCheckBox.TabIndex = ResourceTables.IntAt(93);
        this.addProgressCheckBox.Text = "";
        this.toolTip.SetToolTip(this.addProgressCheckBox, "");
        this.addProgressCheckBox.UseVisualStyleBackColor = true;
        // 
        // selectAllCheckBox
        // 
        this.selectAllCheckBox.BackColor = Color.White;
        this.selectAllCheckBox.CheckAlign = ContentAlignment.MiddleCenter;
        this.selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
        this.selectAllCheckBox.Location = new Point(-1, -1);
        this.selectAllCheckBox.Name = "selectAllCheckBox";
        this.selectAllCheckBox.Size = new Size(ResourceTables.IntAt(38), ResourceTables.IntAt(38));
        this.selectAllCheckBox.TabIndex = ResourceTables.IntAt(42);
        this.selectAllCheckBox.UseVisualStyleBackColor = false;
        this.selectAllCheckBox.CheckedChanged += new EventHandler(this.SelectAllCheckedChanged);
        // 
        // selectAllLabel
        // 
        this.selectAllLabel.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
        this.selectAllLabel.BackColor = Color.White;
        this.selectAllLabel.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.selectAllLabel.Location = new Point(ResourceTables.IntAt(16), -1);
        this.selectAllLabel.Name = "selectAllLabel";
        this.selectAllLabel.Size = new Size(ResourceTables.IntAt(375), ResourceTables.IntAt(97));
        this.selectAllLabel.TabIndex = 13;
        this.selectAllLabel.Text = "";
        this.selectAllLabel.TextAlign = (ContentAlignment)ResourceTables.IntAt(16);
        this.selectAllLabel.Click += new EventHandler(this.SelectAllLabelClick);
        // 
        // selectAllPanel
        // 
        this.selectAllPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.selectAllPanel.BackColor = Color.White;
        this.selectAllPanel.BorderStyle = BorderStyle.FixedSingle;
        this.selectAllPanel.Controls.Add(this.selectAllLabel);
        this.selectAllPanel.Controls.Add(this.selectAllCheckBox);
        this.selectAllPanel.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.selectAllPanel.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(165));
        this.selectAllPanel.Name = "selectAllPanel";
        this.selectAllPanel.Size = new Size(ResourceTables.IntAt(366), ResourceTables.IntAt(87));
        this.selectAllPanel.TabIndex = ResourceTables.IntAt(40);
        // 
        // savedRunsComboBox
        // 
        this.savedRunsComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.savedRunsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.savedRunsComboBox.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.savedRunsComboBox.FormattingEnabled = true;
        this.savedRunsComboBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(93));
        this.savedRunsComboBox.Margin = new Padding(2);
        this.savedRunsComboBox.MaxDropDownItems = ResourceTables.IntAt(20);
        this.savedRunsComboBox.Name = "savedRunsComboBox";
        this.savedRunsComboBox.Size = new Size(ResourceTables.IntAt(376), ResourceTables.IntAt(46));
        this.savedRunsComboBox.TabIndex = 3;
        this.savedRunsComboBox.SelectedIndexChanged += new EventHandler(this.SavedRunsSelectedIndexChanged);
        // 
        // deleteButton
        // 
        this.deleteButton.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
        this.deleteButton.BackColor = SystemColors.Control;
        this.deleteButton.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.deleteButton.Location = new Point(ResourceTables.IntAt(307), ResourceTables.IntAt(49));
        this.deleteButton.Name = "deleteButton";
        this.deleteButton.Size = new Size(ResourceTables.IntAt(146), ResourceTables.IntAt(211));
        this.deleteButton.TabIndex = 7;
        this.deleteButton.Text = "";
        this.deleteButton.UseVisualStyleBackColor = false;
        this.deleteButton.Click += new EventHandler(this.DeleteButtonClick);
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = Color.FromArgb(0, 107, ResourceTables.IntAt(103));
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, ResourceTables.IntAt(65));
        this.bottomPanel.Margin = new Padding(2);
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.Size = new Size(ResourceTables.IntAt(377), 5);
        this.bottomPanel.TabIndex = ResourceTables.IntAt(97);
        // 
        // newButton
        // 
        this.newButton.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
        this.newButton.BackColor = SystemColors.Control;
        this.newButton.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.newButton.Location = new Point(ResourceTables.IntAt(307), 24);
        this.newButton.Name = "newButton";
        this.newButton.Size = new Size(ResourceTables.IntAt(146), ResourceTables.IntAt(211));
        this.newButton.TabIndex = 6;
        this.newButton.Text = "";
        this.newButton.UseVisualStyleBackColor = false;
        this.newButton.Click += new EventHandler(this.NewButtonClick);
        // 
        // editButton
        // 
        this.editButton.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
        this.editButton.BackColor = SystemColors.Control;
        this.editButton.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.editButton.Location = new Point(ResourceTables.IntAt(257), 24);
        this.editButton.Name = "editButton";
        this.editButton.Size = new Size(ResourceTables.IntAt(146), ResourceTables.IntAt(211));
        this.editButton.TabIndex = 5;
        this.editButton.Text = "";
        this.editButton.UseVisualStyleBackColor = false;
        this.editButton.Click += new EventHandler(this.EditButtonClick);
        // 
        // runNameTextBox
        // 
        this.runNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.runNameTextBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(93));
        this.runNameTextBox.Name = "runNameTextBox";
        this.runNameTextBox.Size = new Size(ResourceTables.IntAt(376), ResourceTables.IntAt(38));
        this.runNameTextBox.TabIndex = 4;
        this.runNameTextBox.Visible = false;
        this.runNameTextBox.KeyUp += new KeyEventHandler(this.RunNameKeyUp);
        // 
        // saveButton
        // 
        this.saveButton.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
        this.saveButton.BackColor = SystemColors.Control;
        this.saveButton.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.saveButton.Location = new Point(ResourceTables.IntAt(257), 24);
        this.saveButton.Name = "saveButton";
        this.saveButton.Size = new Size(ResourceTables.IntAt(146), ResourceTables.IntAt(211));
        this.saveButton.TabIndex = 5;
        this.saveButton.Text = "";
        this.saveButton.UseVisualStyleBackColor = false;
        this.saveButton.Visible = false;
        this.saveButton.Click += new EventHandler(this.SaveButtonClick);
        // 
        // serverNameLabel
        // 
        this.serverNameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.serverNameLabel.AutoSize = true;
        this.serverNameLabel.BackColor = SystemColors.Control;
        this.serverNameLabel.Font = new Font("", ResourceTables.FloatAt(4), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.IntAt(50));
        this.serverNameLabel.ForeColor = SystemColors.ControlText;
        this.serverNameLabel.Location = new Point(ResourceTables.IntAt(108), ResourceTables.IntAt(89));
        this.serverNameLabel.Name = "serverNameLabel";
        this.serverNameLabel.Size = new Size(ResourceTables.IntAt(221), 13);
        this.serverNameLabel.TabIndex = ResourceTables.IntAt(38);
        this.serverNameLabel.Text = "";
        // 
        // executeScriptRadioButton
        // 
        this.executeScriptRadioButton.AutoSize = true;
        this.executeScriptRadioButton.Location = new Point(ResourceTables.IntAt(378), ResourceTables.IntAt(379));
        this.executeScriptRadioButton.Name = "executeScriptRadioButton";
        this.executeScriptRadioButton.RightToLeft = RightToLeft.Yes;
        this.executeScriptRadioButton.Size = new Size(ResourceTables.IntAt(70), ResourceTables.IntAt(67));
        this.executeScriptRadioButton.TabIndex = 24;
        this.executeScriptRadioButton.Text = "";
        this.executeScriptRadioButton.UseVisualStyleBackColor = true;
        // 
        // executeAllRadioButton
        // 
        this.executeAllRadioButton.AutoSize = true;
        this.executeAllRadioButton.Checked = true;
        this.executeAllRadioButton.Location = new Point(ResourceTables.IntAt(380), ResourceTables.IntAt(169));
        this.executeAllRadioButton.Name = "executeAllRadioButton";
        this.executeAllRadioButton.RightToLeft = RightToLeft.Yes;
        this.executeAllRadioButton.Size = new Size(ResourceTables.IntAt(381), ResourceTables.IntAt(67));
        this.executeAllRadioButton.TabIndex = ResourceTables.IntAt(211);
        this.executeAllRadioButton.TabStop = true;
        this.executeAllRadioButton.Text = "";
        this.executeAllRadioButton.UseVisualStyleBackColor = true;
        // 
        // unavailableDatabasesListView
        // 
        this.unavailableDatabasesListView.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
        this.unavailableDatabasesListView.BackColor = Color.WhiteSmoke;
        this.unavailableDatabasesListView.BorderStyle = BorderStyle.FixedSingle;
        this.unavailableDatabasesListView.Columns.AddRange(new ColumnHeader[]
        {
            this.databaseNameColumn,
            this.statusColumn
        });
        this.unavailableDatabasesListView.GridLines = true;
        this.unavailableDatabasesListView.HeaderStyle = ColumnHeaderStyle.None;
        this.unavailableDatabasesListView.HideSelection = false;
        this.unavailableDatabasesListView.Location = new Point(ResourceTables.IntAt(110), ResourceTables.IntAt(240));
        this.unavailableDatabasesListView.MultiSelect = false;
        this.unavailableDatabasesListView.Name = "unavailableDatabasesListView";
        this.unavailableDatabasesListView.Size = new Size(ResourceTables.IntAt(106), ResourceTables.IntAt(141));
        this.unavailableDatabasesListView.TabIndex = ResourceTables.IntAt(229);
        this.unavailableDatabasesListView.UseCompatibleStateImageBehavior = false;
        this.unavailableDatabasesListView.View = System.Windows.Forms.View.Details;
        this.unavailableDatabasesListView.Visible = false;
        this.unavailableDatabasesListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.UnavailableDatabasesSelectionChanged);
        // 
        // databaseNameColumn
        // 
        this.databaseNameColumn.Text = "";
        this.databaseNameColumn.Width = ResourceTables.IntAt(93);
        // 
        // statusColumn
        // 
        this.statusColumn.Text = "";
        this.statusColumn.Width = ResourceTables.IntAt(93);
        // 
        // unavailableDatabasesLinkLabel
        // 
        this.unavailableDatabasesLinkLabel.ActiveLinkColor = Color.DarkRed;
        this.unavailableDatabasesLinkLabel.Anchor = (AnchorStyles)ResourceTables.IntAt(40);
        this.unavailableDatabasesLinkLabel.BackColor = Color.White;
        this.unavailableDatabasesLinkLabel.BorderStyle = BorderStyle.FixedSingle;
        this.unavailableDatabasesLinkLabel.LinkColor = Color.DarkRed;
        this.unavailableDatabasesLinkLabel.Location = new Point(ResourceTables.IntAt(110), ResourceTables.IntAt(382));
        this.unavailableDatabasesLinkLabel.Name = "unavailableDatabasesLinkLabel";
        this.unavailableDatabasesLinkLabel.Size = new Size(ResourceTables.IntAt(106), ResourceTables.IntAt(46));
        this.unavailableDatabasesLinkLabel.TabIndex = 27;
        ((Label)this.unavailableDatabasesLinkLabel).TabStop = true;
        this.unavailableDatabasesLinkLabel.Text = "";
        this.unavailableDatabasesLinkLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.unavailableDatabasesLinkLabel.Visible = false;
        this.unavailableDatabasesLinkLabel.VisitedLinkColor = Color.DarkRed;
        this.unavailableDatabasesLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.UnavailableDatabasesLinkClicked);
        // 
        // RunScriptForm
        // 
        this.AutoScaleDimensions = new SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(ResourceTables.IntAt(377), ResourceTables.IntAt(383));
        this.Controls.Add(this.unavailableDatabasesListView);
        this.Controls.Add(this.unavailableDatabasesLinkLabel);
        this.Controls.Add(this.addProgressCheckBox);
        this.Controls.Add(this.executeScriptRadioButton);
        this.Controls.Add(this.executeAllRadioButton);
        this.Controls.Add(this.serverNameLabel);
        this.Controls.Add(this.showSystemDatabasesCheckBox);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.deleteButton);
        this.Controls.Add(this.newWindowPerDatabaseCheckBox);
        this.Controls.Add(this.targetsListBox);
        this.Controls.Add(this.selectAllPanel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.serverLabel);
        this.Controls.Add(this.targetsLabel);
        this.Controls.Add(this.newButton);
        this.Controls.Add(this.runInNewWindowCheckBox);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.savedRunsComboBox);
        this.Controls.Add(this.runNameTextBox);
        this.MinimumSize = new Size(ResourceTables.IntAt(263), ResourceTables.IntAt(384));
        this.Name = "RunScriptForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "";
        this.FormClosing += new FormClosingEventHandler(this.RunScriptFormClosing);
        this.selectAllPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// One saved selection. Its ToString supplies the text shown in the combo box.
    /// </summary>
    private class SavedRun
    {
        public string Name;
        public bool RunInNewWindow;
        /// <summary>
        /// Names kept in step with the target checks while this run is selected, and written on
        /// close for runs that are not new-window.
        /// </summary>
        public IList<string> DatabaseNames;
        /// <summary>
        /// Position of this run's entry in DBSaves, or -1 for a run created in this dialog that is
        /// not yet stored.
        /// </summary>
        public int SourceIndex;
        /// <summary>
        /// Names written on close for new-window runs. It is reset from DatabaseNames when an edit
        /// is saved.
        /// </summary>
        public IList<string> SelectedDatabaseNames;

        public override string ToString()
        {
            return this.Name;
        }
    }
}
