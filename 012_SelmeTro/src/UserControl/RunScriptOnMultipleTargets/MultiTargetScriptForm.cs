/*
 * Shows a dialog for choosing several databases on one SQL Server instance and for keeping named
 * groups of those choices. The constructor lists the server's databases through SMO: the ones in
 * Normal state go into a checked list, system ones are held back, and the rest go into a hidden
 * "unavailable" list. Saved groups are read from the settings singleton's DBSaves strings as
 * server//group//mode//names. Checking items edits the selected group in memory. Closing the form
 * writes every group and option back and saves the settings. Callers read the chosen databases and
 * options through the public getters after the dialog returns.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

internal sealed class SelmeTroMultiTargetScriptForm : Form
{
    /// <summary>
    /// Name of the server this dialog was built for. It is matched against the first field of each
    /// saved entry and written back as that field on close.
    /// </summary>
    private string serverName;
    /// <summary>
    /// Set by EditButton_Click or NewGroupButton_Click. It tells SaveGroup whether to update the
    /// selected group or to append a new one.
    /// </summary>
    private bool isEditingExisting;
    /// <summary>
    /// System databases are kept out of the list until the "show system databases" box is checked,
    /// and then added or removed as a set.
    /// </summary>
    private List<DatabaseListItem> systemDatabases;
    /// <summary>
    /// Captured from the new-window checkbox when OK is clicked and returned by IsSelectAllChecked.
    /// </summary>
    private bool newWindowPerDatabase;
    private System.ComponentModel.IContainer components;
    private CheckedListBox databaseListBox;
    private Label selectDatabasesLabel;
    private Label selectGroupLabel;
    private Button okButton;
    private ToolTip toolTip;
    private CheckBox checkAllCheckBox;
    private Label checkAllLabel;
    private Panel checkAllPanel;
    private ComboBox groupComboBox;
    private CheckBox newWindowCheckBox;
    private Button deleteButton;
    private Panel bottomPanel;
    private CheckBox includeAllCheckBox;
    private Button newGroupButton;
    private Button editButton;
    private TextBox groupNameTextBox;
    private Button saveButton;
    private CheckBox showSystemDbsCheckBox;
    private Label serverLabel;
    private RadioButton executeRadioButton;
    private RadioButton copyRadioButton;
    private CheckBox progressTrackingCheckBox;
    private LinkLabel messagesLinkLabel;
    private ListView unavailableListView;
    private ColumnHeader stateColumn;
    private ColumnHeader databaseColumn;
    private CheckBox useDbNameCheckBox;

    public SelmeTroMultiTargetScriptForm(Server server)
    {
        systemDatabases = new List<DatabaseListItem>();
        serverName = server.Name;
        InitializeComponent();
        // The settings store these flags as integers, so Convert.ToBoolean maps 0 to false and any
        // other value to true.
        this.progressTrackingCheckBox.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking);
        this.useDbNameCheckBox.Checked = RunScriptOnMultipleTargetsSettings.Instance().AddUseDbName;
        newWindowCheckBox.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb);
        // Databases must be loaded before the system-database checkbox is set below, because its
        // CheckedChanged handler reads systemDatabases.
        this.LoadDatabases(server);
        showSystemDbsCheckBox.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs);
        copyRadioButton.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption);
        // The two radio buttons are kept mutually exclusive from the one stored
        // ExecuteScriptOption value.
        executeRadioButton.Checked = copyRadioButton.Checked == false;
        this.unavailableListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        // Groups load last so that selecting a group can check items in a list that is already
        // filled.
        this.LoadGroups();
        serverLabel.Text = serverName;
    }

    /// <summary>
    /// Rebuilds the group combo box from the saved entries that belong to this server. Each
    /// matching entry's DBSaves index is kept in SavedIndex so it can be overwritten or removed
    /// later.
    /// </summary>
    private void LoadGroups()
    {
        groupComboBox.Items.Clear();
        // Index 0 is a blank entry. Selecting it makes GetSelectedGroup return null, so no group
        // is tied to the checkboxes.
        groupComboBox.Items.Add(string.Empty);
        for (int i = 0; i < RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Count; i++)
        {
            var save = RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i];
            var parts = save.Split(new[] { "//" }, StringSplitOptions.None).ToList();

            if (parts[0] == serverName)
            {
                // A three-field entry has no mode field, so "localhost" is inserted and the stored
                // string is rewritten. Example: "srv//Nightly//a??b" becomes
                // "srv//Nightly//localhost//a??b".
                if (parts.Count == 3)
                {
                    parts.Insert(2, "localhost");
                    RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i] = parts[0] + "//" + parts[1] + "//" + parts[2] +
                        "//" + parts[3];
                }

                var group = new ScriptGroup
                {
                    GroupName = parts[1],
                    IncludeAllDatabases = parts[2] != "localhost",
                    SavedIndex = i
                };

                // Both lists start from the same saved names but are separate List instances, so
                // editing one does not change the other.
                var names = parts[3].Split(new[] { "??" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                group.ExcludedDatabases = names;
                group.SelectedDatabases = new List<string>(names);

                groupComboBox.Items.Add(group);
            }
        }
        groupComboBox.SelectedIndex = 0;
        includeAllCheckBox.Checked = false;
        checkAllCheckBox.Checked = false;
        // Restores the last used group by its display text, which ScriptGroup.ToString supplies as
        // the group name.
        groupComboBox.Text = RunScriptOnMultipleTargetsSettings.Instance().LastSelectedGroup;
    }

    /// <summary>
    /// Sorts the server's databases three ways: not Normal goes to the unavailable list, system
    /// goes to systemDatabases, and all others go to the checked list.
    /// </summary>
    private void LoadDatabases(Server server)
    {
        // Tells SMO to prefetch Name and Status when it enumerates Database objects, because the
        // loop below reads both.
        server.SetDefaultInitFields(typeof(Database), "Name", "Status");

        foreach (Database database in server.Databases)
        {
            // A database whose status lacks the Normal flag is listed with its status text and
            // cannot be selected.
            if ((database.Status & DatabaseStatus.Normal) != DatabaseStatus.Normal)
            {
                var item = new ListViewItem(database.Name);
                item.SubItems.Add(database.Status.ToString());
                this.unavailableListView.Items.Add(item);
                continue;
            }

            var entry = new DatabaseListItem(server.Name, database.Name);
            if (database.IsSystemObject)
            {
                systemDatabases.Add(entry);
            }
            else
            {
                databaseListBox.Items.Add(entry);
            }
        }

        if (this.unavailableListView.Items.Count > 0)
        {
            this.unavailableListView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.unavailableListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The Messages link only appears when at least one database was skipped. It toggles
            // the unavailable list.
            this.messagesLinkLabel.Visible = true;
        }
    }

    public List<DatabaseListItem> GetCheckedDatabases()
    {
        return databaseListBox.CheckedItems.OfType<DatabaseListItem>().ToList();
    }

    private ScriptGroup GetSelectedGroup()
    {
        return groupComboBox.SelectedItem as ScriptGroup;
    }

    /// <summary>
    /// Returns the new-window choice captured in OkButton_Click, not the check-all box.
    /// </summary>
    public bool IsSelectAllChecked()
    {
        return newWindowPerDatabase;
    }

    private void SetNewWindowPerDatabase(bool value)
    {
        newWindowPerDatabase = value;
    }

    /// <summary>
    /// True when the execute option is chosen rather than copy.
    /// </summary>
    public bool IsSequentialExecution()
    {
        return executeRadioButton.Checked;
    }

    public bool IsProgressTracking()
    {
        return this.progressTrackingCheckBox.Checked;
    }

    /// <summary>
    /// Switches between choosing a group and naming one. The text box replaces the combo box, and
    /// Save replaces Edit, New and Delete.
    /// </summary>
    private void SetEditMode(bool editing)
    {
        groupComboBox.Visible = editing == false;
        includeAllCheckBox.Enabled = editing;
        newGroupButton.Visible = editing == false;
        deleteButton.Visible = editing == false;
        groupNameTextBox.Focus();
        saveButton.Visible = editing;
        editButton.Visible = editing == false;
        groupNameTextBox.Visible = editing;
    }

    /// <summary>
    /// Each SetItemChecked raises ItemCheck, so with a group selected this also adds or removes
    /// every listed name in that group's SelectedDatabases.
    /// </summary>
    private void SetAllChecked(bool isChecked)
    {
        for (int i = 0; i < databaseListBox.Items.Count; i++)
        {
            databaseListBox.SetItemChecked(i, isChecked);
        }
    }

    /// <summary>
    /// Applies the name from the text box and the include-all flag either to the selected group or
    /// to a new group built from the checked items, then leaves edit mode.
    /// </summary>
    private void SaveGroup()
    {
        ScriptGroup group;
        if (isEditingExisting)
        {
            var index = groupComboBox.SelectedIndex;

            group = this.GetSelectedGroup();

            // The group is removed and inserted again at the same index so the combo box shows the
            // renamed text, then it is reselected.
            groupComboBox.Items.Remove(group);

            group.GroupName = groupNameTextBox.Text;
            group.IncludeAllDatabases = includeAllCheckBox.Checked;
            group.ExcludedDatabases = new List<string>(group.SelectedDatabases);

            groupComboBox.Items.Insert(index, group);
            groupComboBox.SelectedIndex = index;
        }
        else
        {
            group = new ScriptGroup
            {
                GroupName = groupNameTextBox.Text,
                SavedIndex = -1,
                IncludeAllDatabases = includeAllCheckBox.Checked,
                SelectedDatabases = this.GetCheckedDatabases().Select(x => x.c()).ToList(),
                ExcludedDatabases = new List<string>(this.GetCheckedDatabases().Select(x => x.c()).ToList())
            };

            var index = groupComboBox.Items.Add(group);
            groupComboBox.SelectedIndex = index;
        }

        SetEditMode(false);
    }

    /// <summary>
    /// Keeps the selected group's SelectedDatabases in step with the checkboxes. The Contains tests
    /// stop duplicates and stop removal of absent names. Nothing is recorded while the blank entry
    /// is selected.
    /// </summary>
    private void DatabaseListBox_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (this.GetSelectedGroup() != null)
        {
            var item = ((CheckedListBox)sender).Items[e.Index] as DatabaseListItem;

            if (e.NewValue == CheckState.Checked)
            {
                if (this.GetSelectedGroup().SelectedDatabases.Contains(item.c()) == false)
                {
                    this.GetSelectedGroup().SelectedDatabases.Add(item.c());
                }
            }
            else
            {
                if (this.GetSelectedGroup().SelectedDatabases.Contains(item.c()) == true)
                {
                    this.GetSelectedGroup().SelectedDatabases.Remove(item.c());
                }
            }
        }
    }

    private void CheckAllCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        this.SetAllChecked(((CheckBox)sender).Checked);
    }

    /// <summary>
    /// Mirrors the chosen group onto the list. The blank entry clears every check.
    /// </summary>
    private void GroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.GetSelectedGroup() == null)
        {
            this.SetAllChecked(false);
            return;
        }
        includeAllCheckBox.Checked = this.GetSelectedGroup().IncludeAllDatabases;

        // If the group names any system database while those are hidden, showing them first adds
        // them to the list so the loop below can check them.
        if (showSystemDbsCheckBox.Checked == false)
        {
            foreach (var name in this.GetSelectedGroup().SelectedDatabases)
            {
                if (systemDatabases.Any(database => database.c() == name))
                {
                    showSystemDbsCheckBox.Checked = true;
                    break;
                }
            }
        }

        // Every listed item is set explicitly, so items from a previously selected group are
        // unchecked.
        for (int i = 0; i < databaseListBox.Items.Count; i++)
        {
            var item = databaseListBox.Items[i] as DatabaseListItem;
            if (this.GetSelectedGroup().SelectedDatabases.Contains(item.c()))
            {
                databaseListBox.SetItemChecked(i, true);
            }
            else
            {
                databaseListBox.SetItemChecked(i, false);
            }
        }
    }

    /// <summary>
    /// Asks for confirmation, then drops the group from both the saved settings and the combo box.
    /// Unsaved groups (SavedIndex -1) are only removed from the combo box.
    /// </summary>
    private void DeleteButton_Click(object sender, EventArgs e)
    {
        if (groupComboBox.Text == "" || this.GetSelectedGroup() == null) return;
        if (MessageBox.Show("Do you really want to delete " + groupComboBox.Text + " group?", "Deleting",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

        if (this.GetSelectedGroup().SavedIndex >= 0)
        {
            var removedIndex = this.GetSelectedGroup().SavedIndex;
            RunScriptOnMultipleTargetsSettings.Instance().DBSaves.RemoveAt(removedIndex);
            RunScriptOnMultipleTargetsSettings.Instance().Save();

            // RemoveAt shifts the later DBSaves entries down by one, so their groups' indices must
            // follow. Example: after removing index 2, a group at 4 becomes 3, and one at 1 stays.
            foreach (var group in groupComboBox.Items.OfType<ScriptGroup>())
            {
                if (group.SavedIndex > removedIndex)
                    group.SavedIndex--;
            }
        }

        groupComboBox.Items.Remove(this.GetSelectedGroup());
        groupComboBox.SelectedIndex = 0;
    }

    private void NewGroupButton_Click(object sender, EventArgs e)
    {
        SetEditMode(true);
        this.SetAllChecked(false);
        // Selecting the blank entry detaches the checkboxes from any existing group while the new
        // selection is made.
        groupComboBox.SelectedIndex = 0;
        isEditingExisting = false;
        checkAllCheckBox.Checked = false;
    }

    private void EditButton_Click(object sender, EventArgs e)
    {
        if (this.GetSelectedGroup() == null) return;
        SetEditMode(true);
        isEditingExisting = true;
        groupNameTextBox.Text = this.GetSelectedGroup().GroupName;
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
        SaveGroup();
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        SetNewWindowPerDatabase(newWindowCheckBox.Checked);

        // OK normally closes with DialogResult.OK, which is set on the button. With nothing
        // checked the result becomes Cancel instead.
        if (this.GetCheckedDatabases().Count == 0)
        {
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Writes every group back to DBSaves as server//name//mode//names, with names sorted and
    /// joined by "??". Fixed groups use the "localhost" mode and store SelectedDatabases;
    /// include-all groups use "all" and store ExcludedDatabases. The options are saved afterwards.
    /// </summary>
    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        foreach (var group in groupComboBox.Items.OfType<ScriptGroup>())
        {
            // Braces are doubled because the string becomes a format string with {0} and {1}. A
            // server "a{b" becomes "a{{b", which string.Format turns back into "a{b".
            var save = serverName.Replace("{", "{{").Replace("}", "}}") + "//" +
                group.GroupName.Replace("{", "{{").Replace("}", "}}") + "//{0}//{1}";

            if (group.IncludeAllDatabases)
            {
                save = string.Format(save, "all", string.Join("??", group.ExcludedDatabases.OrderBy(x => x).ToArray()));
            }
            else
            {
                save = string.Format(save, "localhost", string.Join("??", group.SelectedDatabases.OrderBy(x => x).ToArray()));
            }

            if (group.SavedIndex == -1)
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Add(save);
            }
            else
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves[group.SavedIndex] = save;
            }
        }

        RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking = Convert.ToInt32(this.progressTrackingCheckBox.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs = Convert.ToInt32(showSystemDbsCheckBox.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb = Convert.ToInt32(newWindowCheckBox.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().LastSelectedGroup = groupComboBox.Text;
        RunScriptOnMultipleTargetsSettings.Instance().AddUseDbName = this.useDbNameCheckBox.Checked;
        RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption = Convert.ToInt32(copyRadioButton.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().Save();
    }

    /// <summary>
    /// Enter in the name box saves, the same as the Save button.
    /// </summary>
    private void GroupNameTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            SaveGroup();
        }
    }

    /// <summary>
    /// Adds or removes the system databases from the list. Added items take the current check-all
    /// state.
    /// </summary>
    private void ShowSystemDbsCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        var checkBox = sender as CheckBox;
        var checkAll = checkAllCheckBox.Checked;
        if (checkBox.Checked)
        {
            foreach (var database in systemDatabases)
            {
                if (databaseListBox.Items.Contains(database) == false)
                {
                    databaseListBox.Items.Add(database, checkAll);
                }
            }
        }
        else
        {
            foreach (var database in systemDatabases)
            {
                if (databaseListBox.Items.Contains(database) == true)
                {
                    var index = databaseListBox.Items.IndexOf(database);
                    // The ItemCheck handler is detached while the item is unchecked. Hiding a
                    // system database therefore does not remove it from the selected group's
                    // SelectedDatabases.
                    databaseListBox.ItemCheck -= this.DatabaseListBox_ItemCheck;
                    databaseListBox.SetItemChecked(index, false);
                    databaseListBox.ItemCheck += this.DatabaseListBox_ItemCheck;
                    databaseListBox.Items.Remove(database);
                }
            }
        }
    }

    /// <summary>
    /// Clicking the label next to the check-all box toggles it, which then checks or unchecks every
    /// item through its own handler.
    /// </summary>
    private void CheckAllLabel_Click(object sender, EventArgs e)
    {
        checkAllCheckBox.Checked = checkAllCheckBox.Checked == false;
    }

    private void MessagesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.unavailableListView.Visible = this.unavailableListView.Visible == false;
    }

    /// <summary>
    /// Any selection is cancelled at once, so the unavailable list is display-only.
    /// </summary>
    private void UnavailableListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        if (e.IsSelected == true)
        {
            e.Item.Selected = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SelmeTroMultiTargetScriptForm));
        this.databaseListBox = new System.Windows.Forms.CheckedListBox();
        this.selectDatabasesLabel = new System.Windows.Forms.Label();
        this.selectGroupLabel = new System.Windows.Forms.Label();
        this.okButton = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.newWindowCheckBox = new System.Windows.Forms.CheckBox();
        this.includeAllCheckBox = new System.Windows.Forms.CheckBox();
        this.showSystemDbsCheckBox = new System.Windows.Forms.CheckBox();
        this.progressTrackingCheckBox = new System.Windows.Forms.CheckBox();
        this.useDbNameCheckBox = new System.Windows.Forms.CheckBox();
        this.checkAllCheckBox = new System.Windows.Forms.CheckBox();
        this.checkAllLabel = new System.Windows.Forms.Label();
        this.checkAllPanel = new System.Windows.Forms.Panel();
        this.groupComboBox = new System.Windows.Forms.ComboBox();
        this.deleteButton = new System.Windows.Forms.Button();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.newGroupButton = new System.Windows.Forms.Button();
        this.editButton = new System.Windows.Forms.Button();
        this.groupNameTextBox = new System.Windows.Forms.TextBox();
        this.saveButton = new System.Windows.Forms.Button();
        this.serverLabel = new System.Windows.Forms.Label();
        this.executeRadioButton = new System.Windows.Forms.RadioButton();
        this.copyRadioButton = new System.Windows.Forms.RadioButton();
        this.messagesLinkLabel = new System.Windows.Forms.LinkLabel();
        this.unavailableListView = new System.Windows.Forms.ListView();
        this.stateColumn = new System.Windows.Forms.ColumnHeader();
        this.databaseColumn = new System.Windows.Forms.ColumnHeader();
        this.checkAllPanel.SuspendLayout();
        this.SuspendLayout();
        this.databaseListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.databaseListBox.BackColor = System.Drawing.Color.White;
        this.databaseListBox.CheckOnClick = true;
        this.databaseListBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.databaseListBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.databaseListBox.FormattingEnabled = true;
        this.databaseListBox.IntegralHeight = false;
        this.databaseListBox.Location = new System.Drawing.Point(47, 127);
        this.databaseListBox.Name = "uc";
        this.databaseListBox.Size = new System.Drawing.Size(389, 390);
        this.databaseListBox.Sorted = true;
        this.databaseListBox.TabIndex = 0;
        this.databaseListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.DatabaseListBox_ItemCheck);
        this.selectDatabasesLabel.AutoSize = true;
        this.selectDatabasesLabel.BackColor = System.Drawing.SystemColors.Control;
        this.selectDatabasesLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.selectDatabasesLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.selectDatabasesLabel.Location = new System.Drawing.Point(52, 109);
        this.selectDatabasesLabel.Name = "ue";
        this.selectDatabasesLabel.Size = new System.Drawing.Size(391, 31);
        this.selectDatabasesLabel.TabIndex = 1;
        this.selectDatabasesLabel.Text = "Select databases from list";
        this.selectGroupLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.selectGroupLabel.AutoSize = true;
        this.selectGroupLabel.BackColor = System.Drawing.SystemColors.Control;
        this.selectGroupLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.selectGroupLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.selectGroupLabel.Location = new System.Drawing.Point(52, 35);
        this.selectGroupLabel.Name = "um";
        this.selectGroupLabel.Size = new System.Drawing.Size(142, 31);
        this.selectGroupLabel.TabIndex = 3;
        this.selectGroupLabel.Text = "Select database group:";
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.BackColor = System.Drawing.SystemColors.Control;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.okButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.okButton.Location = new System.Drawing.Point(32, 115);
        this.okButton.Name = "un";
        this.okButton.Size = new System.Drawing.Size(62, 100);
        this.okButton.TabIndex = 2;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = false;
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);
        this.toolTip.AutomaticDelay = 400;
        this.toolTip.AutoPopDelay = 7000;
        this.toolTip.InitialDelay = 400;
        this.toolTip.ReshowDelay = 20;
        this.newWindowCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.newWindowCheckBox.AutoSize = true;
        this.newWindowCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.newWindowCheckBox.Location = new System.Drawing.Point(47, 393);
        this.newWindowCheckBox.Name = "ut";
        this.newWindowCheckBox.Size = new System.Drawing.Size(394, 76);
        this.newWindowCheckBox.TabIndex = 1;
        this.newWindowCheckBox.Text = "Script in new query window for every database";
        this.toolTip.SetToolTip(this.newWindowCheckBox, "If checked, the script will be redirected to a new window / separated by batches");
        this.newWindowCheckBox.UseVisualStyleBackColor = true;
        this.includeAllCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.includeAllCheckBox.AutoSize = true;
        this.includeAllCheckBox.Enabled = false;
        this.includeAllCheckBox.Location = new System.Drawing.Point(395, 396);
        this.includeAllCheckBox.Name = "uw";
        this.includeAllCheckBox.RightToLeft = RightToLeft.Yes;
        this.includeAllCheckBox.Size = new System.Drawing.Size(77, 76);
        this.includeAllCheckBox.TabIndex = 33;
        this.includeAllCheckBox.Text = "UniqueCheck";
        this.toolTip.SetToolTip(this.includeAllCheckBox, resources.GetString("uw.ToolTip"));
        this.includeAllCheckBox.UseVisualStyleBackColor = true;
        this.showSystemDbsCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.showSystemDbsCheckBox.AutoSize = true;
        this.showSystemDbsCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.showSystemDbsCheckBox.Location = new System.Drawing.Point(47, 379);
        this.showSystemDbsCheckBox.Name = "uv";
        this.showSystemDbsCheckBox.Size = new System.Drawing.Size(284, 76);
        this.showSystemDbsCheckBox.TabIndex = 92;
        this.showSystemDbsCheckBox.Text = "Show System Databases";
        this.toolTip.SetToolTip(this.showSystemDbsCheckBox, "If checked, changes what you see in the list");
        this.showSystemDbsCheckBox.UseVisualStyleBackColor = true;
        this.showSystemDbsCheckBox.CheckedChanged += new System.EventHandler(this.ShowSystemDbsCheckBox_CheckedChanged);
        this.progressTrackingCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.progressTrackingCheckBox.AutoSize = true;
        this.progressTrackingCheckBox.Checked = true;
        this.progressTrackingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.progressTrackingCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.progressTrackingCheckBox.Location = new System.Drawing.Point(47, 397);
        this.progressTrackingCheckBox.Name = "ua";
        this.progressTrackingCheckBox.Size = new System.Drawing.Size(169, 76);
        this.progressTrackingCheckBox.TabIndex = 87;
        this.progressTrackingCheckBox.Text = "Add Progress Tracking";
        this.toolTip.SetToolTip(this.progressTrackingCheckBox, "If checked, changes what you see in the list");
        this.progressTrackingCheckBox.UseVisualStyleBackColor = true;
        this.useDbNameCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.useDbNameCheckBox.AutoSize = true;
        this.useDbNameCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.useDbNameCheckBox.Location = new System.Drawing.Point(43, 398);
        this.useDbNameCheckBox.Name = "ual";
        this.useDbNameCheckBox.Size = new System.Drawing.Size(399, 76);
        this.useDbNameCheckBox.TabIndex = 146;
        this.useDbNameCheckBox.Text = "Add USE DB NAME for every selected database";
        this.toolTip.SetToolTip(this.useDbNameCheckBox, "If checked, changes what you see in the list");
        this.useDbNameCheckBox.UseVisualStyleBackColor = true;
        this.checkAllCheckBox.BackColor = System.Drawing.Color.White;
        this.checkAllCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.checkAllCheckBox.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.checkAllCheckBox.Location = new System.Drawing.Point(-1, -1);
        this.checkAllCheckBox.Name = "upd";
        this.checkAllCheckBox.Size = new System.Drawing.Size(22, 22);
        this.checkAllCheckBox.TabIndex = 52;
        this.checkAllCheckBox.UseVisualStyleBackColor = false;
        this.checkAllCheckBox.CheckedChanged += new System.EventHandler(this.CheckAllCheckBox_CheckedChanged);
        this.checkAllLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.checkAllLabel.BackColor = System.Drawing.Color.White;
        this.checkAllLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.checkAllLabel.Location = new System.Drawing.Point(30, -1);
        this.checkAllLabel.Name = "uq";
        this.checkAllLabel.Size = new System.Drawing.Size(400, 122);
        this.checkAllLabel.TabIndex = 31;
        this.checkAllLabel.Text = "DB_A,DB_B,DB_C";
        this.checkAllLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.checkAllLabel.Click += new System.EventHandler(this.CheckAllLabel_Click);
        this.checkAllPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.checkAllPanel.BackColor = System.Drawing.Color.White;
        this.checkAllPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.checkAllPanel.Controls.Add(this.checkAllLabel);
        this.checkAllPanel.Controls.Add(this.checkAllCheckBox);
        this.checkAllPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.checkAllPanel.Location = new System.Drawing.Point(47, 196);
        this.checkAllPanel.Name = "ur";
        this.checkAllPanel.Size = new System.Drawing.Size(389, 92);
        this.checkAllPanel.TabIndex = 50;
        this.groupComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.groupComboBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.groupComboBox.FormattingEnabled = true;
        this.groupComboBox.Location = new System.Drawing.Point(47, 113);
        this.groupComboBox.Margin = new System.Windows.Forms.Padding(2);
        this.groupComboBox.MaxDropDownItems = 15;
        this.groupComboBox.Name = "us";
        this.groupComboBox.Size = new System.Drawing.Size(401, 56);
        this.groupComboBox.TabIndex = 3;
        this.groupComboBox.SelectedIndexChanged += new System.EventHandler(this.GroupComboBox_SelectedIndexChanged);
        this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.deleteButton.BackColor = System.Drawing.SystemColors.Control;
        this.deleteButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.deleteButton.Location = new System.Drawing.Point(334, 59);
        this.deleteButton.Name = "uu";
        this.deleteButton.Size = new System.Drawing.Size(172, 87);
        this.deleteButton.TabIndex = 7;
        this.deleteButton.Text = "Delete";
        this.deleteButton.UseVisualStyleBackColor = false;
        this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
        this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, 129);
        this.bottomPanel.Margin = new System.Windows.Forms.Padding(2);
        this.bottomPanel.Name = "uv";
        this.bottomPanel.Size = new System.Drawing.Size(397, 25);
        this.bottomPanel.TabIndex = 122;
        this.newGroupButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.newGroupButton.BackColor = System.Drawing.SystemColors.Control;
        this.newGroupButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.newGroupButton.Location = new System.Drawing.Point(334, 63);
        this.newGroupButton.Name = "ux";
        this.newGroupButton.Size = new System.Drawing.Size(172, 87);
        this.newGroupButton.TabIndex = 6;
        this.newGroupButton.Text = "Cancel";
        this.newGroupButton.UseVisualStyleBackColor = false;
        this.newGroupButton.Click += new System.EventHandler(this.NewGroupButton_Click);
        this.editButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.editButton.BackColor = System.Drawing.SystemColors.Control;
        this.editButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.editButton.Location = new System.Drawing.Point(279, 63);
        this.editButton.Name = "uy";
        this.editButton.Size = new System.Drawing.Size(172, 87);
        this.editButton.TabIndex = 5;
        this.editButton.Text = "Edit";
        this.editButton.UseVisualStyleBackColor = false;
        this.editButton.Click += new System.EventHandler(this.EditButton_Click);
        this.groupNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.groupNameTextBox.Location = new System.Drawing.Point(47, 113);
        this.groupNameTextBox.Name = "uz";
        this.groupNameTextBox.Size = new System.Drawing.Size(401, 22);
        this.groupNameTextBox.TabIndex = 4;
        this.groupNameTextBox.Visible = false;
        this.groupNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GroupNameTextBox_KeyUp);
        this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.saveButton.BackColor = System.Drawing.SystemColors.Control;
        this.saveButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.saveButton.Location = new System.Drawing.Point(279, 63);
        this.saveButton.Name = "va";
        this.saveButton.Size = new System.Drawing.Size(172, 87);
        this.saveButton.TabIndex = 5;
        this.saveButton.Text = "Save";
        this.saveButton.UseVisualStyleBackColor = false;
        this.saveButton.Visible = false;
        this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
        this.serverLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.serverLabel.AutoSize = true;
        this.serverLabel.BackColor = System.Drawing.SystemColors.Control;
        this.serverLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.serverLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.serverLabel.Location = new System.Drawing.Point(132, 109);
        this.serverLabel.Name = "vc";
        this.serverLabel.Size = new System.Drawing.Size(269, 31);
        this.serverLabel.TabIndex = 22;
        this.serverLabel.Text = "Databases";
        this.executeRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.executeRadioButton.AutoSize = true;
        this.executeRadioButton.Checked = true;
        this.executeRadioButton.Location = new System.Drawing.Point(402, 389);
        this.executeRadioButton.Name = "vd";
        this.executeRadioButton.RightToLeft = RightToLeft.Yes;
        this.executeRadioButton.Size = new System.Drawing.Size(403, 76);
        this.executeRadioButton.TabIndex = 56;
        this.executeRadioButton.TabStop = true;
        this.executeRadioButton.Text = "Execute in new query window";
        this.executeRadioButton.UseVisualStyleBackColor = true;
        this.copyRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.copyRadioButton.AutoSize = true;
        this.copyRadioButton.Location = new System.Drawing.Point(404, 140);
        this.copyRadioButton.Name = "ve";
        this.copyRadioButton.RightToLeft = RightToLeft.Yes;
        this.copyRadioButton.Size = new System.Drawing.Size(70, 76);
        this.copyRadioButton.TabIndex = 42;
        this.copyRadioButton.Text = "&Copy";
        this.copyRadioButton.UseVisualStyleBackColor = true;
        this.messagesLinkLabel.ActiveLinkColor = System.Drawing.Color.DarkRed;
        this.messagesLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.messagesLinkLabel.BackColor = System.Drawing.Color.White;
        this.messagesLinkLabel.BorderStyle = BorderStyle.FixedSingle;
        this.messagesLinkLabel.LinkColor = System.Drawing.Color.DarkRed;
        this.messagesLinkLabel.Location = new System.Drawing.Point(135, 405);
        this.messagesLinkLabel.Name = "ab";
        this.messagesLinkLabel.Size = new System.Drawing.Size(130, 56);
        this.messagesLinkLabel.TabIndex = 113;
        this.messagesLinkLabel.TabStop = true;
        this.messagesLinkLabel.Text = "Messages";
        this.messagesLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.messagesLinkLabel.Visible = false;
        this.messagesLinkLabel.VisitedLinkColor = System.Drawing.Color.DarkRed;
        this.messagesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MessagesLinkLabel_LinkClicked);
        this.unavailableListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.unavailableListView.BackColor = System.Drawing.Color.WhiteSmoke;
        this.unavailableListView.BorderStyle = BorderStyle.FixedSingle;
        this.unavailableListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.stateColumn,
        this.databaseColumn});
        this.unavailableListView.GridLines = true;
        this.unavailableListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.unavailableListView.HideSelection = false;
        this.unavailableListView.Location = new System.Drawing.Point(135, 380);
        this.unavailableListView.MultiSelect = false;
        this.unavailableListView.Name = "xb";
        this.unavailableListView.Size = new System.Drawing.Size(130, 406);
        this.unavailableListView.TabIndex = 264;
        this.unavailableListView.UseCompatibleStateImageBehavior = false;
        this.unavailableListView.View = System.Windows.Forms.View.Details;
        this.unavailableListView.Visible = false;
        this.unavailableListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.UnavailableListView_ItemSelectionChanged);
        this.stateColumn.Text = "State";
        this.stateColumn.Width = 66;
        this.databaseColumn.Text = "Database";
        this.databaseColumn.Width = 336;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(397, 514);
        this.Controls.Add(this.useDbNameCheckBox);
        this.Controls.Add(this.unavailableListView);
        this.Controls.Add(this.messagesLinkLabel);
        this.Controls.Add(this.progressTrackingCheckBox);
        this.Controls.Add(this.copyRadioButton);
        this.Controls.Add(this.executeRadioButton);
        this.Controls.Add(this.serverLabel);
        this.Controls.Add(this.showSystemDbsCheckBox);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.deleteButton);
        this.Controls.Add(this.newWindowCheckBox);
        this.Controls.Add(this.databaseListBox);
        this.Controls.Add(this.checkAllPanel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.selectGroupLabel);
        this.Controls.Add(this.selectDatabasesLabel);
        this.Controls.Add(this.newGroupButton);
        this.Controls.Add(this.includeAllCheckBox);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.groupComboBox);
        this.Controls.Add(this.groupNameTextBox);
        this.MinimumSize = new System.Drawing.Size(415, 514);
        this.Name = "cn";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Script on Multiple databases";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
        this.checkAllPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Holds one group in memory: its display name, its include-all flag, its two name lists, and
    /// its position in DBSaves, where -1 means it is not saved yet.
    /// </summary>
    private class ScriptGroup
    {
        public string GroupName;
        public bool IncludeAllDatabases;
        public IList<string> SelectedDatabases;
        public int SavedIndex;
        public IList<string> ExcludedDatabases;

        public override string ToString()
        {
            return GroupName;
        }
    }
}
