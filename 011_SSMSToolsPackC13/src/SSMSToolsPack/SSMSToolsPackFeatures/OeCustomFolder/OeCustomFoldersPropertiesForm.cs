/*
 * Implements a dialog for editing custom folders, each a named group of filter conditions, and
 * storing them in the custom-folders settings XML. Picking a tree node runs EnableProperties: the
 * root opens an empty condition list for a new folder, and a folder node loads that folder's
 * conditions into the grid. The Add, Update and Delete buttons apply edits through SaveBindings or
 * RemoveItem, then ask NodeResolver to rebuild the folders. OK applies any pending edit, replaces
 * or appends this collection's element in the settings XML, saves, and closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;


public partial class CustomFoldersForm : Form
{
    /// <summary>
    /// Root tree node; its GetParent() returns the folder collection that every edit changes and
    /// that Save_Click writes out.
    /// </summary>
    private ExplorerItem m_rootNode = null;
    private List<System.Windows.Forms.TreeNode> m_undoTreeNodes = null;
    private int m_lastTextBoxWidth;
    /// <summary>
    /// Null when no editable node is selected; it is replaced each time a node is selected.
    /// </summary>
    private BindingSource dataBindingSource;
    /// <summary>
    /// Column index returned by Columns.Add, so the click handler and SaveBindings find the
    /// checkbox column without using its name.
    /// </summary>
    private int m_conditionCheckboxColumnIndex;
    private FolderCollection m_settings;

    private IContainer components = null;
    private Panel pnlBottom;
    private TreeView tvFolders;
    private CheckBox chkFolder;
    private SplitContainer splitMain;
    private Label lblConditions;
    private Label lblHeader;
    private Button UndoButtonRow;
    private TextBox txtName;
    private Label lblAddCondition;
    private Button btnDelete;
    private Label lblName;
    private DataGridView dgvConditions;
    private Button btnOk;
    private Button btnCancel;
    private Button btnAddConjunction;
    private Panel pnlCondition;
    private Panel pnlQuery;
    private Label lblQuery;
    private TextBox txtGroupView;
    private ComboBox cboArgumentTypes;
    private TextBox txtArgument;
    private Button btnAddRow;
    private Label lblFolders;
    private GroupBox gbConditions;

    public string FilterText
    {
        get;
        private set;
    }

    internal FolderCollection GetSettings()
    {
        return m_settings;
    }

    private void SetSettings(FolderCollection settings)
    {
        m_settings = settings;
    }

    public CustomFoldersForm()
    {
        InitializeComponent();

        SetupFeatureDataGrid();
    }

    private void SetupFeatureDataGrid()
    {
        // Remembers the argument box's default width so Combobox2_SelectedIndexChanged can restore
        // it after the wider Query layout.
        this.m_lastTextBoxWidth = txtArgument.Width;

        txtArgument.ResetText();
        txtArgument.AutoSize = false;
        txtArgument.Height = cboArgumentTypes.Height;
        txtGroupView.ResetText();
        txtGroupView.AutoSize = false;
        txtGroupView.Height = cboArgumentTypes.Height;

        // The combo holds enum values, so the SelectedItem.ToString() comparisons elsewhere match
        // Enum.GetName results.
        cboArgumentTypes.DataSource = Enum.GetValues(typeof(ConditionTypeEnum));

        dgvConditions.AutoGenerateColumns = false;

        var reportColumn = new DataGridViewTextBoxColumn();
        reportColumn.DataPropertyName = "DatabaseName";
        reportColumn.HeaderText = "Database";
        reportColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode.Fill);
        reportColumn.DefaultCellStyle = dgvConditions.DefaultCellStyle;
        reportColumn.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
        dgvConditions.Columns.Add(reportColumn);

        var conditionCheckboxColumn = new DataGridViewCheckBoxColumn();
        conditionCheckboxColumn.Name = "Condition";
        conditionCheckboxColumn.HeaderText = "Condition";
        conditionCheckboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.m_conditionCheckboxColumnIndex = dgvConditions.Columns.Add(conditionCheckboxColumn);
    }

    /// <summary>
    /// True means add-folder mode, which shows the Add button and hides Update and Delete. Because
    /// Add and Update share one position, only one of them is visible at a time.
    /// </summary>
    private void SetMinimal(bool isMinimal)
    {
        cboArgumentTypes.SelectedItem = null;
        cboArgumentTypes.ResetText();
        txtArgument.ResetText();
        txtGroupView.ResetText();
        txtName.ResetText();
        dgvConditions.DataSource = null;
        dgvConditions.Rows.Clear();
        btnAddConjunction.Visible = (!isMinimal);
        btnDelete.Visible = (!isMinimal);
        UndoButtonRow.Visible = isMinimal;
        gbConditions.Text = (isMinimal) ? "All Servers" : "";
    }

    private void CopyNodeImage(System.Windows.Forms.TreeNode source, System.Windows.Forms.TreeNode target)
    {
        if (string.IsNullOrEmpty(source.ImageKey))
        {
            target.ImageIndex = source.ImageIndex;
            target.SelectedImageIndex = source.ImageIndex;
        }
        else
        {
            target.ImageKey = source.ImageKey;
            target.SelectedImageKey = source.ImageKey;
        }
    }

    private void chkFolder_CheckedChanged(object sender, EventArgs e)
    {
        // Stores the checkbox state on the folder collection, then rebuilds the folders so the
        // change takes effect.
        m_rootNode.GetParent().SetEnabled((sender as CheckBox).Checked);
        NodeResolver.RebuildFolders(SyncContext.ObjectExplorer, m_rootNode, m_undoTreeNodes, m_rootNode.GetParent());
    }

    private void tvFolders_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        tvFolders.SelectedNode = e.Node;
    }

    private void AddRow_Click(Object sender, System.EventArgs e)
    {
        // A condition needs both a type and a non-empty argument. If either is missing, the click
        // does nothing.
        if ((cboArgumentTypes.SelectedItem != null) && (txtArgument.Text != ""))
        {
            FolderFilter newBinding;
            if (cboArgumentTypes.SelectedItem.ToString() == Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.Query))
            {
                // Query is the only type that also uses the second box, whose text becomes the
                // condition's value.
                newBinding = new RangeCondition(txtArgument.Text, txtGroupView.Text);
            }
            else
            {
                // Turns the combo's text back into the enum member, so selecting the Query value's
                // sibling name yields that member.
                newBinding = new FolderCondition((ConditionTypeEnum)Enum.Parse(typeof(ConditionTypeEnum), cboArgumentTypes.SelectedItem.ToString()), txtArgument.Text);
            }

            dataBindingSource.Add(newBinding);
            dgvConditions.Refresh();
            txtArgument.ResetText();
            txtGroupView.ResetText();
            cboArgumentTypes.SelectedItem = null;
        }
    }

    void AddConjunction_Click(object sender, EventArgs e)
    {
        var currentNode = tvFolders.SelectedNode as ValueHolder;
        if (currentNode != null)
        {
            // Applies the edited name and removes checked rows; with false the folder is not added
            // to the collection again.
            SaveBindings(currentNode.GetValue(), false);
            currentNode.Text = currentNode.GetValue().GetName();
            NodeResolver.RebuildFolder(SyncContext.ObjectExplorer, m_rootNode, m_undoTreeNodes, m_rootNode.GetParent(), currentNode.GetValue().GetKey());
        }
    }

    private void AddFolder_Click(object sender, EventArgs e)
    {
        var newFolder = new NodeGroup(txtName.Text);
        SaveBindings(newFolder, true);
        NodeResolver.RebuildFolders(SyncContext.ObjectExplorer, m_rootNode, m_undoTreeNodes, m_rootNode.GetParent());
        // Clearing the selection first makes reselecting the root a new selection, so
        // EnableProperties runs and resets the panel for another folder.
        tvFolders.SelectedNode = null;
        tvFolders.SelectedNode = m_rootNode;
    }

    private void DeleteFolder_Click(object sender, EventArgs e)
    {
        var currentNode = tvFolders.SelectedNode as ValueHolder;
        if (currentNode != null)
        {
            m_rootNode.GetParent().RemoveItem(currentNode.GetValue());
            NodeResolver.RebuildFolders(SyncContext.ObjectExplorer, m_rootNode, m_undoTreeNodes, m_rootNode.GetParent());
            tvFolders.SelectedNode = null;
            tvFolders.SelectedNode = m_rootNode;
        }
    }

    private void Save_Click(Object sender, System.EventArgs e)
    {
        var selectedNode = tvFolders.SelectedNode;
        var rootNode = m_rootNode;

        // With the root selected, a typed name counts as an unsaved new folder and is added before
        // saving. With a folder selected, its pending edits are applied instead.
        if (selectedNode == rootNode)
        {
            if (txtName.Text != "")
            {
                SaveBindings(new NodeGroup(txtName.Text), true);
            }
        }
        else
        {
            var currentNode = tvFolders.SelectedNode as ValueHolder;
            if (currentNode != null)
            {
                SaveBindings(currentNode.GetValue(), false);
            }
        }

        var folders = m_rootNode.GetParent();
        var xdoc = XDocument.Parse(OeCustomFoldersSettings.Current().CustomFolders);

        // Finds the element whose Name attribute equals the collection label. An element with no
        // Name compares as null and only matches a null label.
        var serverElement = xdoc.Root.Elements("CustomFoldersRoot").Where(element =>
        {
            var attr = element.Attribute("Name");
            return ((attr == null) ? null : attr.Value) == folders.GetLabel();
        }).FirstOrDefault();
        var newElement = XElement.Parse(folders.ToXml());
        // With no match the collection is appended; otherwise its old element is replaced, so each
        // label keeps one element.
        if (serverElement == null)
        {
            xdoc.Root.Add(newElement);
        }
        else
        {
            serverElement.ReplaceWith(newElement);
        }

        OeCustomFoldersSettings.Current().CustomFolders = xdoc.ToString();

        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        OeCustomFoldersSettings.Current().Save();
        this.Close();
        // Stores the edited collection, which callers read through GetSettings.
        SetSettings(folders);
    }

    private void EnableProperties(object sender, TreeViewEventArgs e)
    {
        // Every selection starts from a blank, disabled panel. Only the root or a folder node that
        // holds a value re-enables it.
        SetMinimal(true);
        gbConditions.Enabled = false;
        dataBindingSource = null;

        if (e.Node == m_rootNode)
        {
            gbConditions.Enabled = true;
            BindDataGrid();
            return;
        }

        var folderNode = e.Node as ValueHolder;
        if (folderNode != null)
        {
            if (folderNode.GetValue() != null)
            {
                SetMinimal(false);
                gbConditions.Enabled = true;
                SetConditions(folderNode.GetValue());
            }
        }
    }

    private void BindDataGrid()
    {
        dataBindingSource = new BindingSource();
        dgvConditions.DataSource = dataBindingSource;
        // An empty list gives the new folder's conditions a place to collect before SaveBindings
        // copies them into it.
        dataBindingSource.DataSource = new List<FolderFilter>();
    }

    private void SetConditions(NodeGroup folder)
    {
        if (folder != null)
        {
            txtName.Text = folder.GetName();
            dataBindingSource = new BindingSource();
            dataBindingSource.DataSource = folder.GetChildren();
            dgvConditions.DataSource = dataBindingSource;
        }
    }

    private void SaveBindings(NodeGroup objectToBindTo, bool addToFolders)
    {
        objectToBindTo.SetName(txtName.Text);

        // Walks the rows backwards so RemoveAt does not shift rows not yet checked. For example,
        // with rows 0–3 and rows 1 and 3 checked, row 3 is removed first, then row 1, leaving the
        // rows that were 0 and 2.
        for (Int32 i = dgvConditions.Rows.Count - 1; i >= 0; i--)
        {
            var rowItem = dgvConditions.Rows[i];
            // A cell that was never clicked holds null, which counts as unchecked.
            if (Convert.ToBoolean(rowItem.Cells[this.m_conditionCheckboxColumnIndex].Value ?? false))
            {
                dataBindingSource.RemoveAt(rowItem.Index);
            }
        }

        if (addToFolders)
        {
            // Only a new folder copies the listed conditions as children and is added to the
            // collection.
            foreach (var item in dataBindingSource.List)
            {
                objectToBindTo.AddChild(item as FolderFilter);
            }
            m_rootNode.GetParent().AddItem(objectToBindTo);
        }
    }

    private void Combobox2_SelectedIndexChanged(object sender, EventArgs e)
    {
        var combobox = sender as ComboBox;
        // No type selected hides the value panel and restores the saved width.
        if (combobox.SelectedItem == null)
        {
            pnlQuery.Visible = false;
            txtArgument.Width = m_lastTextBoxWidth;
            return;
        }
        var isScript = combobox.SelectedItem.ToString() == Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.Query);
        // For Query, the argument box is set to the value box's width (140 against the default
        // 150), which aligns the two boxes.
        txtArgument.Width = (isScript) ? txtGroupView.Width : m_lastTextBoxWidth;
        pnlQuery.Visible = isScript;
    }

    private void CellClick_Checkbox(object sender, DataGridViewCellEventArgs e)
    {
        // Header clicks come with row index -1 and are ignored.
        if (e.RowIndex >= 0)
        {
            if (e.ColumnIndex == m_conditionCheckboxColumnIndex)
            {
                var cbCell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                if (cbCell != null)
                {
                    // The grid is ReadOnly, so clicks do not toggle checkboxes by themselves; this
                    // handler toggles them. The first click turns a null cell into true.
                    if (cbCell.Value == null)
                    {
                        cbCell.Value = true;
                    }
                    else
                    {
                        cbCell.Value = !((bool)cbCell.Value);
                    }
                }
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and places the controls and wires their events. BeginInit and SuspendLayout hold back
    /// layout until the matching EndInit and ResumeLayout calls at the end.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
        this.pnlBottom = new Panel();
        this.tvFolders = new TreeView();
        this.chkFolder = new CheckBox();
        this.splitMain = new SplitContainer();
        this.lblFolders = new Label();
        this.gbConditions = new GroupBox();
        this.lblAddCondition = new Label();
        this.pnlCondition = new Panel();
        this.txtArgument = new TextBox();
        this.pnlQuery = new Panel();
        this.lblQuery = new Label();
        this.txtGroupView = new TextBox();
        this.cboArgumentTypes = new ComboBox();
        this.btnAddRow = new Button();
        this.lblConditions = new Label();
        this.btnAddConjunction = new Button();
        this.txtName = new TextBox();
        this.dgvConditions = new DataGridView();
        this.lblName = new Label();
        this.btnDelete = new Button();
        this.UndoButtonRow = new Button();
        this.btnCancel = new Button();
        this.btnOk = new Button();
        this.lblHeader = new Label();
        ((ISupportInitialize)this.splitMain).BeginInit();
        this.splitMain.Panel1.SuspendLayout();
        this.splitMain.Panel2.SuspendLayout();
        this.splitMain.SuspendLayout();
        this.gbConditions.SuspendLayout();
        this.pnlCondition.SuspendLayout();
        this.pnlQuery.SuspendLayout();
        ((ISupportInitialize)this.dgvConditions).BeginInit();
        this.SuspendLayout();

        this.pnlBottom.BackColor = Color.FromArgb(0, 122, 204);
        this.pnlBottom.Dock = DockStyle.Bottom;
        this.pnlBottom.Location = new Point(0, 556);
        this.pnlBottom.Name = "pnlBottom";
        this.pnlBottom.Size = new Size(784, 5);
        this.pnlBottom.TabIndex = 7;

        this.tvFolders.Dock = DockStyle.Fill;
        this.tvFolders.HideSelection = false;
        this.tvFolders.Location = new Point(0, 25);
        this.tvFolders.Name = "tvFolders";
        this.tvFolders.Size = new Size(260, 491);
        this.tvFolders.TabIndex = 1;
        this.tvFolders.AfterSelect += new TreeViewEventHandler(this.EnableProperties);
        this.tvFolders.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvFolders_NodeMouseClick);

        this.chkFolder.AutoSize = true;
        this.chkFolder.Location = new Point(6, 5);
        this.chkFolder.Name = "chkFolder";
        this.chkFolder.Size = new Size(65, 17);
        this.chkFolder.TabIndex = 2;
        this.chkFolder.Text = "Enabled";
        this.chkFolder.UseVisualStyleBackColor = true;
        this.chkFolder.CheckedChanged += new EventHandler(this.chkFolder_CheckedChanged);

        this.splitMain.Dock = DockStyle.Fill;
        this.splitMain.Location = new Point(0, 40);
        this.splitMain.Name = "splitMain";
        this.splitMain.Panel1.Controls.Add(this.tvFolders);
        this.splitMain.Panel1.Controls.Add(this.lblFolders);
        this.splitMain.Panel2.Controls.Add(this.gbConditions);
        this.splitMain.Panel2.Controls.Add(this.btnCancel);
        this.splitMain.Panel2.Controls.Add(this.btnOk);
        this.splitMain.Panel2.Controls.Add(this.chkFolder);
        this.splitMain.Size = new Size(784, 516);
        this.splitMain.SplitterDistance = 260;
        this.splitMain.TabIndex = 0;

        this.lblFolders.BackColor = SystemColors.Window;
        this.lblFolders.BorderStyle = BorderStyle.FixedSingle;
        this.lblFolders.Dock = DockStyle.Top;
        this.lblFolders.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lblFolders.Location = new Point(0, 0);
        this.lblFolders.Name = "lblFolders";
        this.lblFolders.Padding = new Padding(10, 0, 0, 0);
        this.lblFolders.Size = new Size(260, 25);
        this.lblFolders.TabIndex = 9;
        this.lblFolders.Text = "Folders";
        this.lblFolders.TextAlign = ContentAlignment.MiddleLeft;

        this.gbConditions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.gbConditions.Controls.Add(this.lblAddCondition);
        this.gbConditions.Controls.Add(this.pnlCondition);
        this.gbConditions.Controls.Add(this.lblConditions);
        this.gbConditions.Controls.Add(this.btnAddConjunction);
        this.gbConditions.Controls.Add(this.txtName);
        this.gbConditions.Controls.Add(this.dgvConditions);
        this.gbConditions.Controls.Add(this.lblName);
        this.gbConditions.Controls.Add(this.btnDelete);
        this.gbConditions.Controls.Add(this.UndoButtonRow);
        this.gbConditions.Location = new Point(6, 28);
        this.gbConditions.Name = "gbConditions";
        this.gbConditions.Size = new Size(508, 455);
        this.gbConditions.TabIndex = 3;
        this.gbConditions.TabStop = false;
        this.gbConditions.Text = "Folder";

        this.lblAddCondition.AutoSize = true;
        this.lblAddCondition.Location = new Point(6, 48);
        this.lblAddCondition.Name = "lblAddCondition";
        this.lblAddCondition.Size = new Size(74, 13);
        this.lblAddCondition.TabIndex = 10;
        this.lblAddCondition.Text = "Add condition:";

        this.pnlCondition.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.pnlCondition.BackColor = Color.Transparent;
        this.pnlCondition.Controls.Add(this.txtArgument);
        this.pnlCondition.Controls.Add(this.pnlQuery);
        this.pnlCondition.Controls.Add(this.cboArgumentTypes);
        this.pnlCondition.Controls.Add(this.btnAddRow);
        this.pnlCondition.Location = new Point(6, 64);
        this.pnlCondition.Name = "pnlCondition";
        this.pnlCondition.Size = new Size(496, 52);
        this.pnlCondition.TabIndex = 2;

        this.txtArgument.Location = new Point(147, 3);
        this.txtArgument.Name = "txtArgument";
        this.txtArgument.Size = new Size(150, 20);
        this.txtArgument.TabIndex = 1;

        this.pnlQuery.BackColor = Color.Transparent;
        this.pnlQuery.Controls.Add(this.lblQuery);
        this.pnlQuery.Controls.Add(this.txtGroupView);
        this.pnlQuery.Location = new Point(147, 26);
        this.pnlQuery.Name = "pnlQuery";
        this.pnlQuery.Size = new Size(268, 24);
        this.pnlQuery.TabIndex = 2;
        this.pnlQuery.Visible = false;

        this.lblQuery.AutoSize = true;
        this.lblQuery.Location = new Point(3, 7);
        this.lblQuery.Name = "lblQuery";
        this.lblQuery.Size = new Size(37, 13);
        this.lblQuery.TabIndex = 0;
        this.lblQuery.Text = "Value:";

        this.txtGroupView.Location = new Point(46, 0);
        this.txtGroupView.Name = "txtGroupView";
        this.txtGroupView.Size = new Size(140, 20);
        this.txtGroupView.TabIndex = 1;

        this.cboArgumentTypes.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboArgumentTypes.DropDownWidth = 140;
        this.cboArgumentTypes.FormattingEnabled = true;
        this.cboArgumentTypes.Location = new Point(1, 3);
        this.cboArgumentTypes.Name = "cboArgumentTypes";
        this.cboArgumentTypes.Size = new Size(140, 21);
        this.cboArgumentTypes.TabIndex = 0;
        this.cboArgumentTypes.SelectionChangeCommitted += new EventHandler(this.Combobox2_SelectedIndexChanged);

        this.btnAddRow.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.btnAddRow.Location = new Point(421, 2);
        this.btnAddRow.Name = "btnAddRow";
        this.btnAddRow.Size = new Size(75, 23);
        this.btnAddRow.TabIndex = 3;
        this.btnAddRow.Text = "Add";
        this.btnAddRow.UseVisualStyleBackColor = true;
        this.btnAddRow.Click += new EventHandler(this.AddRow_Click);

        this.lblConditions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.lblConditions.Location = new Point(9, 122);
        this.lblConditions.Name = "lblConditions";
        this.lblConditions.Size = new Size(493, 16);
        this.lblConditions.TabIndex = 11;
        this.lblConditions.Text = "Conditions:";
        this.lblConditions.TextAlign = ContentAlignment.MiddleLeft;

        this.btnAddConjunction.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnAddConjunction.Location = new Point(346, 420);
        this.btnAddConjunction.Name = "btnAddConjunction";
        this.btnAddConjunction.Size = new Size(75, 23);
        this.btnAddConjunction.TabIndex = 8;
        this.btnAddConjunction.Text = "Update";
        this.btnAddConjunction.UseVisualStyleBackColor = true;
        this.btnAddConjunction.Click += new EventHandler(this.AddConjunction_Click);

        this.txtName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.txtName.Location = new Point(50, 19);
        this.txtName.Name = "txtName";
        this.txtName.Size = new Size(452, 20);
        this.txtName.TabIndex = 1;

        this.dgvConditions.AllowUserToAddRows = false;
        this.dgvConditions.AllowUserToDeleteRows = false;
        this.dgvConditions.AllowUserToResizeRows = false;
        this.dgvConditions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.dgvConditions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
        this.dgvConditions.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        this.dgvConditions.BackgroundColor = Color.White;
        this.dgvConditions.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        headerCellStyle.BackColor = SystemColors.Control;
        headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        headerCellStyle.ForeColor = SystemColors.WindowText;
        headerCellStyle.SelectionBackColor = SystemColors.Control;
        headerCellStyle.SelectionForeColor = SystemColors.ControlText;
        headerCellStyle.WrapMode = DataGridViewTriState.True;
        this.dgvConditions.ColumnHeadersDefaultCellStyle = headerCellStyle;
        this.dgvConditions.ColumnHeadersHeight = 20;
        this.dgvConditions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultCellStyle.BackColor = SystemColors.Window;
        defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        defaultCellStyle.ForeColor = SystemColors.ControlText;
        defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
        defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
        defaultCellStyle.WrapMode = DataGridViewTriState.False;
        this.dgvConditions.DefaultCellStyle = defaultCellStyle;
        this.dgvConditions.EnableHeadersVisualStyles = false;
        this.dgvConditions.GridColor = SystemColors.Control;
        this.dgvConditions.Location = new Point(9, 141);
        this.dgvConditions.MultiSelect = false;
        this.dgvConditions.Name = "dgvConditions";
        this.dgvConditions.ReadOnly = true;
        this.dgvConditions.RowHeadersVisible = false;
        this.dgvConditions.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvConditions.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dgvConditions.Size = new Size(493, 270);
        this.dgvConditions.TabIndex = 4;
        this.dgvConditions.CellClick += new DataGridViewCellEventHandler(this.CellClick_Checkbox);

        this.lblName.AutoSize = true;
        this.lblName.Location = new Point(6, 22);
        this.lblName.Name = "lblName";
        this.lblName.Size = new Size(38, 13);
        this.lblName.TabIndex = 0;
        this.lblName.Text = "Name:";

        this.btnDelete.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnDelete.Location = new Point(427, 420);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new Size(75, 23);
        this.btnDelete.TabIndex = 9;
        this.btnDelete.Text = "Delete";
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new EventHandler(this.DeleteFolder_Click);

        this.UndoButtonRow.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.UndoButtonRow.Location = new Point(346, 420);
        this.UndoButtonRow.Name = "UndoButtonRow";
        this.UndoButtonRow.Size = new Size(75, 23);
        this.UndoButtonRow.TabIndex = 6;
        this.UndoButtonRow.Text = "Add";
        this.UndoButtonRow.UseVisualStyleBackColor = true;
        this.UndoButtonRow.Click += new EventHandler(this.AddFolder_Click);

        this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.FlatAppearance.BorderColor = Color.Black;
        this.btnCancel.Location = new Point(439, 489);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(75, 23);
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = false;

        this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnOk.Location = new Point(358, 489);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new Size(75, 23);
        this.btnOk.TabIndex = 4;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = false;
        this.btnOk.Click += new EventHandler(this.Save_Click);

        this.lblHeader.BackColor = SystemColors.Control;
        this.lblHeader.Dock = DockStyle.Top;
        this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lblHeader.Location = new Point(0, 0);
        this.lblHeader.Name = "lblHeader";
        this.lblHeader.Padding = new Padding(5, 0, 0, 0);
        this.lblHeader.Size = new Size(784, 40);
        this.lblHeader.TabIndex = 8;
        this.lblHeader.Text = "Custom folders";
        this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;

        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new Size(784, 561);
        this.Controls.Add(this.splitMain);
        this.Controls.Add(this.lblHeader);
        this.Controls.Add(this.pnlBottom);
        this.FormBorderStyle = FormBorderStyle.Sizable;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CustomFoldersForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Custom Folders";
        this.splitMain.Panel1.ResumeLayout(false);
        this.splitMain.Panel2.ResumeLayout(false);
        this.splitMain.Panel2.PerformLayout();
        ((ISupportInitialize)this.splitMain).EndInit();
        this.splitMain.ResumeLayout(false);
        this.gbConditions.ResumeLayout(false);
        this.gbConditions.PerformLayout();
        this.pnlCondition.ResumeLayout(false);
        this.pnlCondition.PerformLayout();
        this.pnlQuery.ResumeLayout(false);
        this.pnlQuery.PerformLayout();
        ((ISupportInitialize)this.dgvConditions).EndInit();
        this.ResumeLayout(false);
    }
}
