/*
 * Shows a dialog that lists the databases on one SMO server, lets the user check the targets for a
 * script, and keeps named "saved target sets" for that server in the shared
 * RunScriptOnMultipleTargetsSettings singleton. The constructor fills the list, loads this
 * server's saved sets into the dropdown as SavedSet objects and restores the remembered options.
 * While a set is selected, the ItemCheck handler mirrors every check change into that set's
 * CheckedDatabases. On closing, every set in the dropdown is serialized back into DBSaves and the
 * options are saved. The public getters expose the checked targets and the chosen run options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using RunScriptOnMultipleTargetsSettings = SSMSToolsPackFeatures.RunScriptOnMultipleTargets.RunScriptOnMultipleTargetsSettings;

internal sealed class TargetSelectionForm : Form
{
    #region private methods and events

    /// <summary>
    /// Server name. LoadSaves uses it to keep only records whose first field matches, and closing
    /// writes it as that first field.
    /// </summary>
    private string connectionName;
    /// <summary>
    /// Tells SaveSettings whether to update the selected set (Edit) or append a new one (New).
    /// </summary>
    private bool isEditingSave;

    /// <summary>
    /// System databases are kept out of the list and are added or removed only by the "Show system
    /// DBs" checkbox.
    /// </summary>
    private List<ScriptTarget> systemDbs;
    /// <summary>
    /// Captured when Run is clicked, so the value read after the dialog closes reflects the
    /// checkbox at that moment.
    /// </summary>
    private bool scriptInNew;

    private IContainer components;
    private CheckedListBox targetDbs_list;
    private Label lbl_databasesOn;
    private Label lbl_saves;
    private Button execute_btn;
    private ToolTip toolTip;
    private CheckBox selectAll_cb;
    private Label selectAll_lbl;
    private Panel header_panel;
    private ComboBox saves_dropdown;
    private CheckBox cb_scriptInNewWindow;
    private Button deleteBtn;
    private Panel bottom_panel;
    private CheckBox cb_keepSelection;
    private Button newBtn;
    private Button editBtn;
    private TextBox saveNameTb;
    private Button saveBtn;
    private CheckBox cb_showSystemDbs;
    private Label lbl_CurrentSaveName;
    private RadioButton new_rb;
    private RadioButton append_rb;
    private CheckBox cb_autoAddTimestamps;
    private LinkLabel lnk_unavailableDbs;
    private ListView lb_status_results_top;
    private ColumnHeader col_dbName;
    private ColumnHeader col_dbStatus;

    public TargetSelectionForm(Server server)
    {
        systemDbs = new List<ScriptTarget>();
        connectionName = server.Name;
        InitializeComponent();

        lbl_CurrentSaveName.Text = connectionName;
        FillDbList(server);
        LoadSaves();

        // The settings hold 0/1 integers, as written on closing. Checking cb_showSystemDbs here
        // fires its CheckedChanged handler, which adds the system databases to the list.
        cb_autoAddTimestamps.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking);
        cb_showSystemDbs.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs);
        cb_scriptInNewWindow.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb);
        append_rb.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption);
        // Set explicitly, because assigning false to append_rb does not check the other radio
        // button.
        new_rb.Checked = append_rb.Checked == false;

        lb_status_results_top.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    }

    /// <summary>
    /// Each record is "server;name;flag;db1---db2". For example, "SRV;Nightly;False;a---b" splits
    /// into [SRV, Nightly, False, a---b]. Index keeps the record's position in DBSaves so closing
    /// can overwrite it in place.
    /// </summary>
    private void LoadSaves()
    {
        saves_dropdown.Items.Clear();
        saves_dropdown.Items.Add("(none)");

        for (int i = 0; i < RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Count; i++)
        {
            string saveInfo = RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i];
            IList<string> parts = saveInfo.Split(new string[] { ";" }, StringSplitOptions.None).ToList();
            if (parts[0] != connectionName)
                continue;

            // A three-field record has no flag. "False" is inserted as the third field, and the
            // stored string is rewritten in four-field form.
            if (parts.Count == 3)
            {
                parts.Insert(2, "False");
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i] = parts[0] + ";" + parts[1] + ";" + parts[2] + ";" + parts[3];
            }

            // Any flag other than the exact text "False" counts as true. CheckedDatabases is a
            // separate copy, so later check changes do not alter the snapshot.
            var save = new SavedSet { Index = i, Name = parts[1], IsDefaultName = parts[2] != "False" };
            List<string> dbs = parts[3].Split(new string[] { "---" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            save.CheckedDatabases = new List<string>(dbs);
            save.DatabaseSnapshot = dbs;
            saves_dropdown.Items.Add(save);
        }

        // Selecting the "(none)" string raises SelectedIndexChanged with no current set, which
        // unchecks every database.
        saves_dropdown.SelectedIndex = 0;
        selectAll_cb.Checked = false;
        cb_keepSelection.Checked = false;
    }

    private void FillDbList(Server server)
    {
        // Loads IsSystemObject and Status together with the database collection, so reading them
        // in the loop does not query each database separately.
        server.SetDefaultInitFields(typeof(Database), new string[] { "IsSystemObject", "Status" });

        foreach (Database db in server.Databases)
        {
            // DatabaseStatus is a flag set. Any database without the Normal bit, for example an
            // offline one, goes to the status list with its status text and never becomes a
            // target.
            if ((db.Status & DatabaseStatus.Normal) != DatabaseStatus.Normal)
            {
                var lvi = new ListViewItem(db.Name);
                lvi.SubItems.Add(db.Status.ToString());
                lb_status_results_top.Items.Add(lvi);
                continue;
            }

            var item = new ScriptTarget(server.Name, db.Name);
            if (db.IsSystemObject)
                systemDbs.Add(item);
            else
                targetDbs_list.Items.Add(item);
        }

        // The warning link appears only when at least one database was unavailable.
        if (lb_status_results_top.Items.Count > 0)
        {
            lb_status_results_top.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            lb_status_results_top.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            lnk_unavailableDbs.Visible = true;
        }
    }

    #endregion

    #region Utils 
    /// <summary>
    /// Returns only the checked ScriptTarget items, in the list's sorted order.
    /// </summary>
    public List<ScriptTarget> GetCheckedDatabases()
    {
        return targetDbs_list.CheckedItems.OfType<ScriptTarget>().ToList();
    }

    /// <summary>
    /// Null when "(none)" is selected, because that entry is a plain string.
    /// </summary>
    private SavedSet CurrentSave
    {
        get { return saves_dropdown.SelectedItem as SavedSet; }
    }

    public bool ShouldOpenNewWindow()
    {
        return scriptInNew;
    }

    private void SetScriptInNew(bool value)
    {
        scriptInNew = value;
    }

    public bool RunsSequentially()
    {
        return new_rb.Checked;
    }

    public bool AddsProgressTracking()
    {
        return cb_autoAddTimestamps.Checked;
    }

    /// <summary>
    /// on = true swaps the dropdown and the New/Edit/Delete buttons for the name box and the Save
    /// button. "Keep this exact selection" can be changed only in this naming mode.
    /// </summary>
    void toggleSaveLoad(bool on)
    {
        saves_dropdown.Visible = !on;
        saveNameTb.Visible = on;
        saveBtn.Visible = on;
        newBtn.Visible = !on;
        editBtn.Visible = !on;
        deleteBtn.Visible = !on;
        cb_keepSelection.Enabled = on;
        saveNameTb.Focus();
    }

    void selectAllDbs(bool select)
    {
        for (int i = 0; i < this.targetDbs_list.Items.Count; i++)
        {
            this.targetDbs_list.SetItemChecked(i, select);
        }
    }

    /// <summary>
    /// In edit mode the set is still selected, so its CheckedDatabases already follow the user's
    /// checks. Here its snapshot is replaced with them and it is renamed. Removing and reinserting
    /// the set at the same index makes the dropdown show the new name. Reselecting the set
    /// reapplies its checks.
    /// </summary>
    private void SaveSettings()
    {
        if (isEditingSave)
        {
            int index = saves_dropdown.SelectedIndex;
            var save = CurrentSave;
            save.DatabaseSnapshot = new List<string>(save.CheckedDatabases);
            save.Name = saveNameTb.Text;
            save.IsDefaultName = cb_keepSelection.Checked;
            saves_dropdown.Items.Remove(save);
            saves_dropdown.Items.Insert(index, save);
            saves_dropdown.SelectedIndex = index;
        }
        else
        {
            // In new mode no set was selected while checking, so the targets come straight from
            // the list. Index -1 marks a set that DBSaves does not yet hold; it is appended on
            // closing.
            List<string> verifiedDbs = GetCheckedDatabases().Select(o => o.GetBody()).ToList();

            var save = new SavedSet();
            save.Index = -1;
            save.Name = saveNameTb.Text;
            save.IsDefaultName = cb_keepSelection.Checked;
            save.DatabaseSnapshot = new List<string>(verifiedDbs);
            save.CheckedDatabases = verifiedDbs;
            int index = saves_dropdown.Items.Add(save);
            saves_dropdown.SelectedIndex = index;
        }

        toggleSaveLoad(false);
    }
    #endregion

    #region Events
    /// <summary>
    /// ItemCheck fires before the state changes, so e.NewValue is used rather than the list. This
    /// keeps CheckedDatabases free of duplicates and does nothing when no set is selected.
    /// </summary>
    private void highlightSelected_listbox_ValueMemberChanged(object sender, ItemCheckEventArgs e)
    {
        if (CurrentSave == null) return;

        var item = (sender as CheckedListBox).Items[e.Index] as ScriptTarget;
        if (e.NewValue == CheckState.Checked)
        {
            if (CurrentSave.CheckedDatabases.Contains(item.GetBody())) return;
            CurrentSave.CheckedDatabases.Add(item.GetBody());
        }
        else
        {
            if (CurrentSave.CheckedDatabases.Contains(item.GetBody()))
                CurrentSave.CheckedDatabases.Remove(item.GetBody());
        }
    }

    private void selectAll_cb_CheckedChanged(object sender, EventArgs e)
    {
        selectAllDbs((sender as CheckBox).Checked == true);
    }

    private void saves_dropdown_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (CurrentSave == null)
        {
            selectAllDbs(false);
            return;
        }

        cb_keepSelection.Checked = CurrentSave.IsDefaultName;

        // If the set names a hidden system database, checking cb_showSystemDbs first adds the
        // system databases to the list, so the loop below can check them.
        if (cb_showSystemDbs.Checked == false)
        {
            foreach (var name in CurrentSave.CheckedDatabases)
            {
                if (systemDbs.Any(db => db.GetBody() == name))
                {
                    cb_showSystemDbs.Checked = true;
                    break;
                }
            }
        }

        for (int i = 0; i < targetDbs_list.Items.Count; i++)
        {
            var db = targetDbs_list.Items[i] as ScriptTarget;
            if (CurrentSave.CheckedDatabases.Contains(db.GetBody()))
            {
                targetDbs_list.SetItemChecked(i, true);
            }
            else
            {
                targetDbs_list.SetItemChecked(i, false);
            }
        }
    }

    /// <summary>
    /// A set with Index -1 is only removed from the dropdown. For a stored set, the record is
    /// removed and every later set's Index drops by one, so each still points at its own record.
    /// For example, deleting index 2 turns index 4 into 3. The removal is saved immediately.
    /// </summary>
    private void deleteBtn_Click(object sender, EventArgs e)
    {
        if (saves_dropdown.Text == "" || this.CurrentSave == null) return;
        if (DialogResult.No == MessageBox.Show("Are you sure you want to delete this save: " + saves_dropdown.Text + " ?", "Delete settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            return;

        int removedIndex = CurrentSave.Index;
        if (removedIndex >= 0)
        {
            RunScriptOnMultipleTargetsSettings.Instance().DBSaves.RemoveAt(removedIndex);
            foreach (var save in saves_dropdown.Items.OfType<SavedSet>())
            {
                if (save.Index > removedIndex)
                    save.Index--;
            }
        }
        RunScriptOnMultipleTargetsSettings.Instance().Save();
        saves_dropdown.Items.Remove(CurrentSave);
        saves_dropdown.SelectedIndex = 0;
    }

    /// <summary>
    /// The selection is reset to "(none)" before leaving edit mode, so the checks below are not
    /// recorded into any set.
    /// </summary>
    private void newBtn_Click(object sender, EventArgs e)
    {
        toggleSaveLoad(true);
        saves_dropdown.SelectedIndex = 0;
        selectAll_cb.Checked = false;
        selectAllDbs(false);
        isEditingSave = false;
    }

    private void editBtn_Click(object sender, EventArgs e)
    {
        if (CurrentSave == null) return;

        toggleSaveLoad(true);
        saveNameTb.Text = CurrentSave.Name;
        isEditingSave = true;
    }

    private void saveBtn_Click(object sender, EventArgs e)
    {
        this.SaveSettings();
    }

    /// <summary>
    /// The Run button's DialogResult is OK. When nothing is checked, the result is overridden to
    /// Cancel.
    /// </summary>
    private void execute_btn_Click(object sender, EventArgs e)
    {
        SetScriptInNew(cb_scriptInNewWindow.Checked);
        if (GetCheckedDatabases().Count == 0)
        {
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Runs on every close, whatever the dialog result. A set with the keep-selection flag writes
    /// its snapshot, and any other set writes its live checks. The names are sorted and joined, so
    /// [b,a] becomes "SRV;Name;False;a---b". Sets with Index -1 are appended, and the others
    /// overwrite their record.
    /// </summary>
    private void Save_settings_form_FormClosing(object sender, FormClosingEventArgs e)
    {
        foreach (var save in saves_dropdown.Items.OfType<SavedSet>())
        {
            string saveInfo = connectionName + ";" + save.Name + ";{0};{1}";
            if (save.IsDefaultName)
            {
                saveInfo = String.Format(saveInfo, "True", String.Join("---", save.DatabaseSnapshot.OrderBy(o => o).ToArray()));
            }
            else
            {
                saveInfo = String.Format(saveInfo, "False", String.Join("---", save.CheckedDatabases.OrderBy(o => o).ToArray()));
            }

            if (save.Index == -1)
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Add(saveInfo);
            }
            else
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves[save.Index] = saveInfo;
            }
        }

        // Stored as 1/0 so the constructor can read them back with Convert.ToBoolean.
        RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking = (cb_autoAddTimestamps.Checked) ? 1 : 0;
        RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs = (cb_showSystemDbs.Checked) ? 1 : 0;
        RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb = (cb_scriptInNewWindow.Checked) ? 1 : 0;
        RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption = (append_rb.Checked) ? 1 : 0;
        RunScriptOnMultipleTargetsSettings.Instance().Save();
    }

    /// <summary>
    /// Pressing Enter in the name box saves, just like the Save button.
    /// </summary>
    private void saveNameTb_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            this.SaveSettings();
        }
    }

    private void cb_showSystemDbs_CheckedChanged(object sender, EventArgs e)
    {
        bool check = (sender as CheckBox).Checked;
        bool selectAll = selectAll_cb.Checked;

        if (check)
        {
            foreach (var db in systemDbs)
            {
                if (targetDbs_list.Items.Contains(db) == false)
                {
                    // New system entries take the current "Select all" state as their initial
                    // check.
                    targetDbs_list.Items.Add(db, selectAll);
                }
            }
        }
        else
        {
            foreach (var db in systemDbs)
            {
                if (targetDbs_list.Items.Contains(db) == true)
                {
                    var index = targetDbs_list.Items.IndexOf(db);
                    // The handler is detached while unchecking, so hiding system databases does
                    // not remove them from the current set's CheckedDatabases.
                    targetDbs_list.ItemCheck -= this.highlightSelected_listbox_ValueMemberChanged;
                    targetDbs_list.SetItemChecked(index, false);
                    targetDbs_list.ItemCheck += this.highlightSelected_listbox_ValueMemberChanged;
                    targetDbs_list.Items.Remove(db);
                }
            }
        }
    }

    /// <summary>
    /// Toggling the checkbox fires its handler, which checks or unchecks every database.
    /// </summary>
    private void selectAll_lbl_Click(object sender, EventArgs e)
    {
        selectAll_cb.Checked = selectAll_cb.Checked == false;
    }

    private void lnk_unavailableDbs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Shows or hides the list of unavailable databases.
        lb_status_results_top.Visible = lb_status_results_top.Visible == false;
    }

    private void lb_status_results_top_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // Clearing each new selection keeps the status list read-only in appearance.
        if (e.IsSelected)
        {
            e.Item.Selected = false;
        }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The database list is sorted, checks on a single click and is wired to the
    /// ItemCheck handler. The name box, Save button, status list and warning link start hidden.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.targetDbs_list = new CheckedListBox();
        this.lbl_databasesOn = new Label();
        this.lbl_saves = new Label();
        this.execute_btn = new Button();
        this.toolTip = new ToolTip(this.components);
        this.cb_scriptInNewWindow = new CheckBox();
        this.cb_keepSelection = new CheckBox();
        this.cb_showSystemDbs = new CheckBox();
        this.cb_autoAddTimestamps = new CheckBox();
        this.selectAll_cb = new CheckBox();
        this.selectAll_lbl = new Label();
        this.header_panel = new Panel();
        this.saves_dropdown = new ComboBox();
        this.deleteBtn = new Button();
        this.bottom_panel = new Panel();
        this.newBtn = new Button();
        this.editBtn = new Button();
        this.saveNameTb = new TextBox();
        this.saveBtn = new Button();
        this.lbl_CurrentSaveName = new Label();
        this.new_rb = new RadioButton();
        this.append_rb = new RadioButton();
        this.lnk_unavailableDbs = new LinkLabel();
        this.lb_status_results_top = new ListView();
        this.col_dbName = new ColumnHeader();
        this.col_dbStatus = new ColumnHeader();
        this.header_panel.SuspendLayout();
        this.SuspendLayout();
        // 
        // targetDbs_list
        // 
        this.targetDbs_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.targetDbs_list.BackColor = Color.White;
        this.targetDbs_list.CheckOnClick = true;
        this.targetDbs_list.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.targetDbs_list.ForeColor = SystemColors.ControlText;
        this.targetDbs_list.FormattingEnabled = true;
        this.targetDbs_list.IntegralHeight = false;
        this.targetDbs_list.Location = new Point(12, 136);
        this.targetDbs_list.Name = "targetDbs_list";
        this.targetDbs_list.Size = new Size(360, 228);
        this.targetDbs_list.Sorted = true;
        this.targetDbs_list.TabIndex = 0;
        this.targetDbs_list.ItemCheck += new ItemCheckEventHandler(this.highlightSelected_listbox_ValueMemberChanged);
        // 
        // lbl_databasesOn
        // 
        this.lbl_databasesOn.AutoSize = true;
        this.lbl_databasesOn.BackColor = SystemColors.Control;
        this.lbl_databasesOn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lbl_databasesOn.ForeColor = SystemColors.ControlText;
        this.lbl_databasesOn.Location = new Point(9, 94);
        this.lbl_databasesOn.Name = "lbl_databasesOn";
        this.lbl_databasesOn.Size = new Size(74, 13);
        this.lbl_databasesOn.TabIndex = 1;
        this.lbl_databasesOn.Text = "Databases on:";
        // 
        // lbl_saves
        // 
        this.lbl_saves.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lbl_saves.AutoSize = true;
        this.lbl_saves.BackColor = SystemColors.Control;
        this.lbl_saves.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lbl_saves.ForeColor = SystemColors.ControlText;
        this.lbl_saves.Location = new Point(9, 10);
        this.lbl_saves.Name = "lbl_saves";
        this.lbl_saves.Size = new Size(96, 13);
        this.lbl_saves.TabIndex = 3;
        this.lbl_saves.Text = "Saved target sets:";
        // 
        // execute_btn
        // 
        this.execute_btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.execute_btn.BackColor = SystemColors.Control;
        this.execute_btn.DialogResult = DialogResult.OK;
        this.execute_btn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.execute_btn.ImageAlign = ContentAlignment.MiddleLeft;
        this.execute_btn.Location = new Point(292, 425);
        this.execute_btn.Name = "execute_btn";
        this.execute_btn.Size = new Size(80, 25);
        this.execute_btn.TabIndex = 2;
        this.execute_btn.Text = "Run";
        this.execute_btn.UseVisualStyleBackColor = false;
        this.execute_btn.Click += new EventHandler(this.execute_btn_Click);
        // 
        // toolTip
        // 
        this.toolTip.AutomaticDelay = 100;
        this.toolTip.AutoPopDelay = 10000;
        this.toolTip.InitialDelay = 100;
        this.toolTip.ReshowDelay = 20;
        // 
        // cb_scriptInNewWindow
        // 
        this.cb_scriptInNewWindow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cb_scriptInNewWindow.AutoSize = true;
        this.cb_scriptInNewWindow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.cb_scriptInNewWindow.Location = new Point(12, 414);
        this.cb_scriptInNewWindow.Name = "cb_scriptInNewWindow";
        this.cb_scriptInNewWindow.Size = new Size(193, 17);
        this.cb_scriptInNewWindow.TabIndex = 1;
        this.cb_scriptInNewWindow.Text = "Open a new window for every database";
        this.toolTip.SetToolTip(this.cb_scriptInNewWindow, "The script is opened in its own query window for each selected database.");
        this.cb_scriptInNewWindow.UseVisualStyleBackColor = true;
        // 
        // cb_keepSelection
        // 
        this.cb_keepSelection.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.cb_keepSelection.AutoSize = true;
        this.cb_keepSelection.Enabled = false;
        this.cb_keepSelection.Location = new Point(222, 60);
        this.cb_keepSelection.Name = "cb_keepSelection";
        this.cb_keepSelection.RightToLeft = RightToLeft.Yes;
        this.cb_keepSelection.Size = new Size(150, 17);
        this.cb_keepSelection.TabIndex = 8;
        this.cb_keepSelection.Text = "Keep this exact selection";
        this.toolTip.SetToolTip(this.cb_keepSelection, "When checked, the set keeps the databases it had when it was saved.");
        this.cb_keepSelection.UseVisualStyleBackColor = true;
        // 
        // cb_showSystemDbs
        // 
        this.cb_showSystemDbs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cb_showSystemDbs.AutoSize = true;
        this.cb_showSystemDbs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.cb_showSystemDbs.Location = new Point(12, 372);
        this.cb_showSystemDbs.Name = "cb_showSystemDbs";
        this.cb_showSystemDbs.Size = new Size(115, 17);
        this.cb_showSystemDbs.TabIndex = 10;
        this.cb_showSystemDbs.Text = "Show system DBs";
        this.toolTip.SetToolTip(this.cb_showSystemDbs, "This setting is remembered for the next time.");
        this.cb_showSystemDbs.UseVisualStyleBackColor = true;
        this.cb_showSystemDbs.CheckedChanged += new EventHandler(this.cb_showSystemDbs_CheckedChanged);
        // 
        // cb_autoAddTimestamps
        // 
        this.cb_autoAddTimestamps.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cb_autoAddTimestamps.AutoSize = true;
        this.cb_autoAddTimestamps.Checked = true;
        this.cb_autoAddTimestamps.CheckState = CheckState.Checked;
        this.cb_autoAddTimestamps.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.cb_autoAddTimestamps.Location = new Point(12, 393);
        this.cb_autoAddTimestamps.Name = "cb_autoAddTimestamps";
        this.cb_autoAddTimestamps.Size = new Size(131, 17);
        this.cb_autoAddTimestamps.TabIndex = 23;
        this.cb_autoAddTimestamps.Text = "Add progress tracking";
        this.toolTip.SetToolTip(this.cb_autoAddTimestamps, "This setting is remembered for the next time.");
        this.cb_autoAddTimestamps.UseVisualStyleBackColor = true;
        // 
        // selectAll_cb
        // 
        this.selectAll_cb.BackColor = Color.White;
        this.selectAll_cb.CheckAlign = ContentAlignment.MiddleCenter;
        this.selectAll_cb.FlatAppearance.BorderColor = Color.Black;
        this.selectAll_cb.Location = new Point(-1, -1);
        this.selectAll_cb.Name = "selectAll_cb";
        this.selectAll_cb.Size = new Size(20, 20);
        this.selectAll_cb.TabIndex = 9;
        this.selectAll_cb.UseVisualStyleBackColor = false;
        this.selectAll_cb.CheckedChanged += new EventHandler(this.selectAll_cb_CheckedChanged);
        // 
        // selectAll_lbl
        // 
        this.selectAll_lbl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.selectAll_lbl.BackColor = Color.White;
        this.selectAll_lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.selectAll_lbl.Location = new Point(16, -1);
        this.selectAll_lbl.Name = "selectAll_lbl";
        this.selectAll_lbl.Size = new Size(343, 18);
        this.selectAll_lbl.TabIndex = 13;
        this.selectAll_lbl.Text = "Select all";
        this.selectAll_lbl.TextAlign = ContentAlignment.MiddleLeft;
        this.selectAll_lbl.Click += new EventHandler(this.selectAll_lbl_Click);
        // 
        // header_panel
        // 
        this.header_panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.header_panel.BackColor = Color.White;
        this.header_panel.BorderStyle = BorderStyle.FixedSingle;
        this.header_panel.Controls.Add(this.selectAll_lbl);
        this.header_panel.Controls.Add(this.selectAll_cb);
        this.header_panel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.header_panel.Location = new Point(12, 113);
        this.header_panel.Name = "header_panel";
        this.header_panel.Size = new Size(360, 20);
        this.header_panel.TabIndex = 14;
        // 
        // saves_dropdown
        // 
        this.saves_dropdown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.saves_dropdown.DropDownStyle = ComboBoxStyle.DropDownList;
        this.saves_dropdown.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.saves_dropdown.FormattingEnabled = true;
        this.saves_dropdown.Location = new Point(12, 29);
        this.saves_dropdown.Margin = new Padding(2);
        this.saves_dropdown.MaxDropDownItems = 15;
        this.saves_dropdown.Name = "saves_dropdown";
        this.saves_dropdown.Size = new Size(198, 21);
        this.saves_dropdown.TabIndex = 3;
        this.saves_dropdown.SelectedIndexChanged += new EventHandler(this.saves_dropdown_SelectedIndexChanged);
        // 
        // deleteBtn
        // 
        this.deleteBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.deleteBtn.BackColor = SystemColors.Control;
        this.deleteBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.deleteBtn.Location = new Point(297, 56);
        this.deleteBtn.Name = "deleteBtn";
        this.deleteBtn.Size = new Size(75, 23);
        this.deleteBtn.TabIndex = 7;
        this.deleteBtn.Text = "Delete";
        this.deleteBtn.UseVisualStyleBackColor = false;
        this.deleteBtn.Click += new EventHandler(this.deleteBtn_Click);
        // 
        // bottom_panel
        // 
        this.bottom_panel.BackColor = Color.FromArgb(0, 122, 204);
        this.bottom_panel.Dock = DockStyle.Bottom;
        this.bottom_panel.Location = new Point(0, 456);
        this.bottom_panel.Margin = new Padding(2);
        this.bottom_panel.Name = "bottom_panel";
        this.bottom_panel.Size = new Size(384, 5);
        this.bottom_panel.TabIndex = 18;
        // 
        // newBtn
        // 
        this.newBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.newBtn.BackColor = SystemColors.Control;
        this.newBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.newBtn.Location = new Point(297, 27);
        this.newBtn.Name = "newBtn";
        this.newBtn.Size = new Size(75, 23);
        this.newBtn.TabIndex = 6;
        this.newBtn.Text = "New";
        this.newBtn.UseVisualStyleBackColor = false;
        this.newBtn.Click += new EventHandler(this.newBtn_Click);
        // 
        // editBtn
        // 
        this.editBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.editBtn.BackColor = SystemColors.Control;
        this.editBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.editBtn.Location = new Point(216, 27);
        this.editBtn.Name = "editBtn";
        this.editBtn.Size = new Size(75, 23);
        this.editBtn.TabIndex = 5;
        this.editBtn.Text = "Edit";
        this.editBtn.UseVisualStyleBackColor = false;
        this.editBtn.Click += new EventHandler(this.editBtn_Click);
        // 
        // saveNameTb
        // 
        this.saveNameTb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.saveNameTb.Location = new Point(12, 29);
        this.saveNameTb.Name = "saveNameTb";
        this.saveNameTb.Size = new Size(198, 20);
        this.saveNameTb.TabIndex = 4;
        this.saveNameTb.Visible = false;
        this.saveNameTb.KeyUp += new KeyEventHandler(this.saveNameTb_KeyUp);
        // 
        // saveBtn
        // 
        this.saveBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.saveBtn.BackColor = SystemColors.Control;
        this.saveBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.saveBtn.Location = new Point(216, 27);
        this.saveBtn.Name = "saveBtn";
        this.saveBtn.Size = new Size(75, 23);
        this.saveBtn.TabIndex = 5;
        this.saveBtn.Text = "Save";
        this.saveBtn.UseVisualStyleBackColor = false;
        this.saveBtn.Visible = false;
        this.saveBtn.Click += new EventHandler(this.saveBtn_Click);
        // 
        // lbl_CurrentSaveName
        // 
        this.lbl_CurrentSaveName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lbl_CurrentSaveName.AutoSize = true;
        this.lbl_CurrentSaveName.BackColor = SystemColors.Control;
        this.lbl_CurrentSaveName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lbl_CurrentSaveName.ForeColor = SystemColors.ControlText;
        this.lbl_CurrentSaveName.Location = new Point(80, 94);
        this.lbl_CurrentSaveName.Name = "lbl_CurrentSaveName";
        this.lbl_CurrentSaveName.Size = new Size(53, 13);
        this.lbl_CurrentSaveName.TabIndex = 20;
        this.lbl_CurrentSaveName.Text = "(server)";
        // 
        // new_rb
        // 
        this.new_rb.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.new_rb.AutoSize = true;
        this.new_rb.Checked = true;
        this.new_rb.Location = new Point(268, 372);
        this.new_rb.Name = "new_rb";
        this.new_rb.RightToLeft = RightToLeft.Yes;
        this.new_rb.Size = new Size(104, 17);
        this.new_rb.TabIndex = 21;
        this.new_rb.TabStop = true;
        this.new_rb.Text = "Run sequentially";
        this.new_rb.UseVisualStyleBackColor = true;
        // 
        // append_rb
        // 
        this.append_rb.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.append_rb.AutoSize = true;
        this.append_rb.Location = new Point(276, 395);
        this.append_rb.Name = "append_rb";
        this.append_rb.RightToLeft = RightToLeft.Yes;
        this.append_rb.Size = new Size(96, 17);
        this.append_rb.TabIndex = 22;
        this.append_rb.Text = "Run in parallel";
        this.append_rb.UseVisualStyleBackColor = true;
        // 
        // lnk_unavailableDbs
        // 
        this.lnk_unavailableDbs.ActiveLinkColor = Color.DarkRed;
        this.lnk_unavailableDbs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.lnk_unavailableDbs.BackColor = Color.White;
        this.lnk_unavailableDbs.BorderStyle = BorderStyle.FixedSingle;
        this.lnk_unavailableDbs.LinkColor = Color.DarkRed;
        this.lnk_unavailableDbs.Location = new Point(30, 340);
        this.lnk_unavailableDbs.Name = "lnk_unavailableDbs";
        this.lnk_unavailableDbs.Size = new Size(324, 21);
        this.lnk_unavailableDbs.TabIndex = 28;
        this.lnk_unavailableDbs.TabStop = true;
        this.lnk_unavailableDbs.Text = "Some databases are not available";
        this.lnk_unavailableDbs.TextAlign = ContentAlignment.MiddleCenter;
        this.lnk_unavailableDbs.Visible = false;
        this.lnk_unavailableDbs.VisitedLinkColor = Color.DarkRed;
        this.lnk_unavailableDbs.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_unavailableDbs_LinkClicked);
        // 
        // lb_status_results_top
        // 
        this.lb_status_results_top.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.lb_status_results_top.BackColor = Color.WhiteSmoke;
        this.lb_status_results_top.BorderStyle = BorderStyle.FixedSingle;
        this.lb_status_results_top.Columns.AddRange(new ColumnHeader[] {
            this.col_dbName,
            this.col_dbStatus});
        this.lb_status_results_top.GridLines = true;
        this.lb_status_results_top.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.lb_status_results_top.HideSelection = false;
        this.lb_status_results_top.Location = new Point(30, 180);
        this.lb_status_results_top.MultiSelect = false;
        this.lb_status_results_top.Name = "lb_status_results_top";
        this.lb_status_results_top.Size = new Size(324, 160);
        this.lb_status_results_top.TabIndex = 29;
        this.lb_status_results_top.UseCompatibleStateImageBehavior = false;
        this.lb_status_results_top.View = System.Windows.Forms.View.Details;
        this.lb_status_results_top.Visible = false;
        this.lb_status_results_top.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.lb_status_results_top_ItemSelectionChanged);
        // 
        // col_dbName
        // 
        this.col_dbName.Text = "Database";
        this.col_dbName.Width = 100;
        // 
        // col_dbStatus
        // 
        this.col_dbStatus.Text = "Status";
        this.col_dbStatus.Width = 200;
        // 
        // TargetSelectionForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(384, 461);
        this.Controls.Add(this.lb_status_results_top);
        this.Controls.Add(this.lnk_unavailableDbs);
        this.Controls.Add(this.cb_autoAddTimestamps);
        this.Controls.Add(this.append_rb);
        this.Controls.Add(this.new_rb);
        this.Controls.Add(this.lbl_CurrentSaveName);
        this.Controls.Add(this.cb_showSystemDbs);
        this.Controls.Add(this.editBtn);
        this.Controls.Add(this.bottom_panel);
        this.Controls.Add(this.deleteBtn);
        this.Controls.Add(this.cb_scriptInNewWindow);
        this.Controls.Add(this.targetDbs_list);
        this.Controls.Add(this.header_panel);
        this.Controls.Add(this.execute_btn);
        this.Controls.Add(this.lbl_saves);
        this.Controls.Add(this.lbl_databasesOn);
        this.Controls.Add(this.newBtn);
        this.Controls.Add(this.cb_keepSelection);
        this.Controls.Add(this.saveBtn);
        this.Controls.Add(this.saves_dropdown);
        this.Controls.Add(this.saveNameTb);
        this.MinimumSize = new Size(300, 400);
        this.Name = "TargetSelectionForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Run script on multiple targets";
        this.FormClosing += new FormClosingEventHandler(this.Save_settings_form_FormClosing);
        this.header_panel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// In-memory form of one saved record. Index is its position in DBSaves, or -1 if not stored
    /// yet. CheckedDatabases follows the live checks. DatabaseSnapshot is what closing writes when
    /// IsDefaultName is set.
    /// </summary>
    private class SavedSet
    {
        public string Name;
        public bool IsDefaultName;
        public IList<string> CheckedDatabases;
        public int Index;
        public IList<string> DatabaseSnapshot;

        /// <summary>
        /// Supplies the text that the dropdown shows for this set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
