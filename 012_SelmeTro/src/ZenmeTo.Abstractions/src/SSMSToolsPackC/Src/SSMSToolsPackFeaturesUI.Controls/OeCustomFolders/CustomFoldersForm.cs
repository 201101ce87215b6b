/*
 * Runs a dialog for defining custom folders in a tree: selecting the root node starts a fresh
 * ExplorerState in add mode, and selecting a DatabaseObjectNode that carries a state loads that
 * state for modification. Typed conditions are appended to the state's BindingList, which the grid
 * shows. ApplyChanges sits behind both Add and Modify: it rejects a duplicate sibling name, copies
 * the name, weight and flags into currentState, and adds the state to the group from
 * rootNode.GetParent(). Save writes that group as XML into the CustomFolders setting.
 * InitializeConditionGrid reads control sizes, so it needs the controls InitializeComponent
 * creates.
 */
using SelmeTro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;

public partial class SelmeTroCustomFoldersForm : Form
{
    /// <summary>
    /// Tree node whose GetParent() group holds every folder state edited here; ApplyChanges returns
    /// null while it or its group is missing.
    /// </summary>
    private NavigableItemNode rootNode;

    /// <summary>
    /// Node list handed to FolderOptionsPage.CollectNodes each time the tree is rebuilt.
    /// </summary>
    private List<System.Windows.Forms.TreeNode> nodes;

    /// <summary>
    /// Width of textBoxCondition captured at setup, so OnConditionTypeCommitted can restore it
    /// after a Set type has narrowed the box.
    /// </summary>
    private int conditionTextWidth;

    /// <summary>
    /// Index returned when the ToBeDeleted check column was added; OnConditionCellClick toggles
    /// only cells in this column.
    /// </summary>
    private int checkColumnIndex;

    /// <summary>
    /// State being edited. OnTreeAfterSelect replaces it on every selection, and the add, modify,
    /// cancel and condition handlers all work on it.
    /// </summary>
    private ExplorerState currentState;

    private string folderName;

    private IContainer components;

    private Panel panelButtons;

    private TreeView treeView;

    private CheckBox checkBoxIsRoot;

    private SplitContainer splitContainer;

    private Label labelNextLevelInfo;

    private Label labelTitle;

    private Button buttonAdd;

    private TextBox textBoxName;

    private Label labelFolderName;

    private Button buttonCancelAdd;

    private Label labelAddRule;

    private DataGridView dataGridViewConditions;

    private Button buttonSaveCustomFolders;

    private Button buttonCancel;

    private Button buttonModifySave;

    private Panel panelAdd;

    private Panel panelWriteRow;

    private Label labelEqualText;

    private TextBox textBoxSet;

    private ComboBox comboBoxConditionType;

    private TextBox textBoxCondition;

    private Button buttonAddCondition;

    private Label labelDateInfo;

    private GroupBox groupBoxCustomFolder;

    private Button buttonRemoveSub;

    private GroupBox groupBoxSubActions;

    private ComboBox comboBoxSubActions;

    private Label labelCustomDefined;

    private Button buttonImageChoose;

    private Label labelBackgroundPicture;

    private CheckBox checkBoxRecursive;

    private Label labelSortWeight;

    private ToolTip toolTip;

    private Label labelError;

    private NumericUpDown numericUpDownSortWeight;

    private CheckBox checkBoxAutoSub;

    public string FolderName
    {
        get
        {
            return folderName;
        }
        private set
        {
            folderName = value;
        }
    }

    /// <summary>
    /// With AutoGenerateColumns off, the grid shows only the Value text column and the ToBeDeleted
    /// check column. The type combo lists every SelmeTroConditionTypeEnum value.
    /// </summary>
    private void InitializeConditionGrid()
    {
        conditionTextWidth = textBoxCondition.Width;
        textBoxCondition.Height = comboBoxConditionType.Height;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
        DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
        textBoxCondition.ResetText();
        textBoxSet.ResetText();
        dataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewTextBoxColumn.HeaderText = "Wartość";
        dataGridViewTextBoxColumn.DataPropertyName = "Value";
        dataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewConditions.DefaultCellStyle;
        dataGridViewConditions.Columns.Add(dataGridViewTextBoxColumn);
        dataGridViewCheckBoxColumn.HeaderText = "";
        dataGridViewCheckBoxColumn.Name = "";
        dataGridViewCheckBoxColumn.DataPropertyName = "ToBeDeleted";
        checkColumnIndex = dataGridViewConditions.Columns.Add(dataGridViewCheckBoxColumn);
        dataGridViewCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        textBoxSet.AutoSize = false;
        textBoxSet.Height = comboBoxConditionType.Height;
        textBoxCondition.AutoSize = false;
        dataGridViewConditions.AutoGenerateColumns = false;
        comboBoxConditionType.DataSource = Enum.GetValues(typeof(SelmeTroConditionTypeEnum));
    }

    /// <summary>
    /// adding = true shows Add and hides Cancel and Modify; false does the reverse. Both modes
    /// first clear the condition inputs so text left from a previous node is not carried over.
    /// </summary>
    private void SetAddMode(bool adding)
    {
        comboBoxConditionType.SelectedItem = null;
        comboBoxConditionType.ResetText();
        textBoxCondition.ResetText();
        buttonCancelAdd.Visible = adding == false;
        textBoxSet.ResetText();
        buttonModifySave.Visible = adding == false;
        buttonAdd.Visible = adding;
        this.groupBoxCustomFolder.Text = (adding ? "Definiujesz operację" : "Definiujesz podfolder");
    }

    /// <summary>
    /// A non-empty ImageKey wins over ImageIndex; the same image is also used as the selected
    /// image, so a node keeps its icon when highlighted.
    /// </summary>
    private void CopyImage(System.Windows.Forms.TreeNode source, System.Windows.Forms.TreeNode target)
    {
        if (!string.IsNullOrEmpty(source.ImageKey))
        {
            target.ImageKey = source.ImageKey;
            target.SelectedImageKey = source.ImageKey;
        }
        else
        {
            target.ImageIndex = source.ImageIndex;
            target.SelectedImageIndex = source.ImageIndex;
        }
    }

    /// <summary>
    /// The check state turns the whole group on or off, and the tree is rebuilt so its nodes match.
    /// </summary>
    private void OnIsRootCheckedChanged(object sender, EventArgs e)
    {
        rootNode.GetParent().SetEnabled((sender as System.Windows.Forms.CheckBox).Checked);
        FolderOptionsPage.CollectNodes(rootNode, nodes, rootNode.GetParent());
    }

    private void OnTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        // Selects on any mouse click, including a right click, so AfterSelect loads the clicked
        // node.
        treeView.SelectedNode = e.Node;
    }

    /// <summary>
    /// Every selection first disables the editor and unbinds the grid. Nodes that are neither the
    /// root nor a DatabaseObjectNode with a state end in ShowState(null) and stay disabled.
    /// </summary>
    private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
    {
        labelError.Visible = false;
        groupBoxCustomFolder.Enabled = false;
        dataGridViewConditions.DataSource = null;
        // A blank state is prepared up front, so selecting the root always starts a new folder
        // rather than reusing the last one.
        currentState = new ExplorerState("");
        if (e.Node == rootNode)
        {
            SetAddMode(true);
            ShowState(currentState);
            groupBoxCustomFolder.Enabled = true;
            dataGridViewConditions.DataSource = currentState.m();
        }
        else
        {
            DatabaseObjectNode node = e.Node as DatabaseObjectNode;
            if (node != null && node.UpdateText() != null)
            {
                currentState = node.UpdateText();
                ShowState(currentState);
                SetAddMode(false);
                groupBoxCustomFolder.Enabled = true;
                dataGridViewConditions.DataSource = currentState.m();
            }
            else
            {
                ShowState(null);
            }
        }
    }

    /// <summary>
    /// Clearing SelectedNode before assigning rootNode makes the assignment a real change.
    /// AfterSelect then runs and resets the editor even when the root was already selected.
    /// </summary>
    private void OnAddClick(object sender, EventArgs e)
    {
        if (ApplyChanges() != null)
        {
            FolderOptionsPage.CollectNodes(rootNode, nodes, rootNode.GetParent());
            treeView.SelectedNode = null;
            treeView.SelectedNode = rootNode;
        }
    }

    private void OnAddConditionClick(object sender, EventArgs e)
    {
        // Without a type or text, nothing is added. The Set type builds a NameValueSetting from
        // both text boxes; every other type is parsed back from its name into a
        // CustomFolderCondition.
        if (comboBoxConditionType.SelectedItem != null && textBoxCondition.Text != "")
        {
            CustomFolder condition = ((comboBoxConditionType.SelectedItem.ToString() != Enum.GetName(typeof(SelmeTroConditionTypeEnum), SelmeTroConditionTypeEnum.Set)) ? (CustomFolder)(new CustomFolderCondition((SelmeTroConditionTypeEnum)Enum.Parse(typeof(SelmeTroConditionTypeEnum), comboBoxConditionType.SelectedItem.ToString()), textBoxCondition.Text)) : (CustomFolder)(new NameValueSetting(textBoxCondition.Text, textBoxSet.Text)));
            currentState.n(condition);
            textBoxCondition.ResetText();
            textBoxSet.ResetText();
            comboBoxConditionType.SelectedItem = null;
            dataGridViewConditions.Refresh();
        }
    }

    private void OnModifySaveClick(object sender, EventArgs e)
    {
        ExplorerState state = ApplyChanges();
        if (state != null)
        {
            FolderOptionsPage.l(rootNode, nodes, rootNode.GetParent(), state.e());
        }
    }

    /// <summary>
    /// Returns null on failure: no state or group, or a sibling already using the typed name. In
    /// that case the error label stays visible and nothing is changed.
    /// </summary>
    private ExplorerState ApplyChanges()
    {
        if (currentState == null || rootNode == null || rootNode.GetParent() == null)
        {
            return null;
        }
        if (rootNode.GetParent().GetItems().Any(HasSameName))
        {
            labelError.Visible = true;
            return null;
        }
        currentState.b(textBoxName.Text);
        currentState.j(Convert.ToInt32(numericUpDownSortWeight.Value));
        currentState.h(checkBoxRecursive.Checked ? 1 : 0);
        currentState.l(checkBoxAutoSub.Checked);
        // The key joins StatusText with c(). A new image is registered only once per key, using
        // the button's picture or the default bitmap when it has none.
        string imageKey = FolderOptionsPage.StatusText + currentState.c().ToString();
        if (!treeView.ImageList.Images.ContainsKey(imageKey))
        {
            treeView.ImageList.Images.Add(imageKey, buttonImageChoose.BackgroundImage ?? SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap18());
        }
        rootNode.GetParent().Add(currentState);
        BindingList<CustomFolder> conditions = currentState.m();
        // Walks backwards so removals keep earlier indexes valid; with rows 1 and 3 of 4 marked,
        // removing 3 first leaves row 1 in place.
        for (int i = conditions.Count - 1; i >= 0; i--)
        {
            if (conditions[i].ToBeDeleted)
            {
                conditions.RemoveAt(i);
            }
        }
        // The selected node expands when g() is non-zero and collapses otherwise.
        if (currentState.g() != 0)
        {
            treeView.SelectedNode.Expand();
        }
        else
        {
            treeView.SelectedNode.Collapse();
        }
        return currentState;
    }

    /// <summary>
    /// Takes the current state out of the group, then rebuilds the tree and reselects the root the
    /// same way OnAddClick does.
    /// </summary>
    private void OnCancelAddClick(object sender, EventArgs e)
    {
        if (currentState != null)
        {
            rootNode.GetParent().Remove(currentState);
            FolderOptionsPage.CollectNodes(rootNode, nodes, rootNode.GetParent());
            treeView.SelectedNode = null;
            treeView.SelectedNode = rootNode;
        }
    }

    /// <summary>
    /// The designer sizes are 432 for the condition box and 66 for the set box. Choosing Set
    /// shrinks the condition box to 66 and shows the "=" row; any other type, or none, restores the
    /// stored width and hides it.
    /// </summary>
    private void OnConditionTypeCommitted(object sender, EventArgs e)
    {
        ComboBox comboBox = sender as ComboBox;
        if (comboBox.SelectedItem == null)
        {
            panelWriteRow.Visible = false;
            textBoxCondition.Width = conditionTextWidth;
        }
        else
        {
            bool isSet = comboBox.SelectedItem.ToString() == Enum.GetName(typeof(SelmeTroConditionTypeEnum), SelmeTroConditionTypeEnum.Set);
            textBoxCondition.Width = (isSet ? textBoxSet.Width : conditionTextWidth);
            panelWriteRow.Visible = isSet;
        }
    }

    /// <summary>
    /// The grid is ReadOnly, so check cells are toggled by hand; a null value counts as unchecked
    /// and becomes true. Header clicks have RowIndex -1 and are ignored.
    /// </summary>
    private void OnConditionCellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.ColumnIndex == checkColumnIndex)
        {
            DataGridViewCheckBoxCell cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (cell != null)
            {
                if (cell.Value != null)
                {
                    cell.Value = (bool)cell.Value == false;
                }
                else
                {
                    cell.Value = true;
                }
            }
        }
    }

    /// <summary>
    /// Finds the Category element whose Script attribute equals the group name and replaces it, or
    /// appends one when none matches. A Category with no Script attribute yields null.
    /// XDocument.Parse throws if the stored text is not well-formed XML.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        SelmeTroItemGroup folder = rootNode.GetParent();
        XDocument document = XDocument.Parse(SelmeTroOeCustomFoldersSettings.a().CustomFolders);
        XElement existing = document.Root.Elements("Category").Where(delegate(XElement element)
        {
            XAttribute attribute = element.Attribute("Script");
            string name;
            if (attribute == null)
            {
                name = null;
            }
            else
            {
                name = attribute.Value;
            }
            return name == folder.GetName();
        }).FirstOrDefault();
        XElement replacement = XElement.Parse(folder.ToXml());
        if (existing == null)
        {
            document.Root.Add(replacement);
        }
        else
        {
            existing.ReplaceWith(replacement);
        }
        SelmeTroOeCustomFoldersSettings.a().CustomFolders = document.ToString();
        SelmeTroOeCustomFoldersSettings.a().Save();
        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnTreeDragEnter(object sender, DragEventArgs e)
    {
        // Accepts whatever effect the drag source offers.
        e.Effect = e.AllowedEffect;
    }

    private void OnTreeItemDrag(object sender, ItemDragEventArgs e)
    {
        // Only NavigableItemNode items dragged with the left button start a move.
        if (e.Item is NavigableItemNode && e.Button == MouseButtons.Left)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
    }

    /// <summary>
    /// Hovering selects the DatabaseObjectNode under the cursor, marking it as the drop target.
    /// Near an edge, Duplex.a gets argument 1 when within 22 pixels of the bottom and 0 when within
    /// 22 of the top; with a height of 424, Y = 410 gives 432 &gt; 424.
    /// </summary>
    private void OnTreeDragOver(object sender, DragEventArgs e)
    {
        TreeView tree = sender as TreeView;
        Point point = tree.PointToClient(new Point(e.X, e.Y));
        if (tree.GetNodeAt(point) is DatabaseObjectNode)
        {
            tree.SelectedNode = treeView.GetNodeAt(point);
        }
        if (point.Y + 22 > tree.Height)
        {
            Duplex.a(tree.Handle, 277u, (IntPtr)1, IntPtr.Zero);
        }
        else if (point.Y < 22)
        {
            Duplex.a(tree.Handle, 277u, IntPtr.Zero, IntPtr.Zero);
        }
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // The sub-actions group appears only when the combo has items at load time.
        groupBoxSubActions.Visible = comboBoxSubActions.Items.Count > 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls and wires every handler. buttonCancel carries
    /// DialogResult.Cancel and is the CancelButton, so Esc closes the dialog with Cancel. The sort
    /// weight is capped at 999.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
        panelButtons = new System.Windows.Forms.Panel();
        treeView = new System.Windows.Forms.TreeView();
        checkBoxIsRoot = new System.Windows.Forms.CheckBox();
        splitContainer = new System.Windows.Forms.SplitContainer();
        labelDateInfo = new System.Windows.Forms.Label();
        checkBoxAutoSub = new System.Windows.Forms.CheckBox();
        labelCustomDefined = new System.Windows.Forms.Label();
        groupBoxSubActions = new System.Windows.Forms.GroupBox();
        comboBoxSubActions = new System.Windows.Forms.ComboBox();
        buttonRemoveSub = new System.Windows.Forms.Button();
        groupBoxCustomFolder = new System.Windows.Forms.GroupBox();
        numericUpDownSortWeight = new System.Windows.Forms.NumericUpDown();
        labelError = new System.Windows.Forms.Label();
        labelSortWeight = new System.Windows.Forms.Label();
        checkBoxRecursive = new System.Windows.Forms.CheckBox();
        labelBackgroundPicture = new System.Windows.Forms.Label();
        buttonImageChoose = new System.Windows.Forms.Button();
        labelFolderName = new System.Windows.Forms.Label();
        panelAdd = new System.Windows.Forms.Panel();
        textBoxCondition = new System.Windows.Forms.TextBox();
        panelWriteRow = new System.Windows.Forms.Panel();
        labelEqualText = new System.Windows.Forms.Label();
        textBoxSet = new System.Windows.Forms.TextBox();
        comboBoxConditionType = new System.Windows.Forms.ComboBox();
        buttonAddCondition = new System.Windows.Forms.Button();
        labelNextLevelInfo = new System.Windows.Forms.Label();
        textBoxName = new System.Windows.Forms.TextBox();
        dataGridViewConditions = new System.Windows.Forms.DataGridView();
        labelAddRule = new System.Windows.Forms.Label();
        buttonCancelAdd = new System.Windows.Forms.Button();
        buttonModifySave = new System.Windows.Forms.Button();
        buttonAdd = new System.Windows.Forms.Button();
        buttonCancel = new System.Windows.Forms.Button();
        buttonSaveCustomFolders = new System.Windows.Forms.Button();
        labelTitle = new System.Windows.Forms.Label();
        toolTip = new System.Windows.Forms.ToolTip(components);
        ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        groupBoxSubActions.SuspendLayout();
        groupBoxCustomFolder.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownSortWeight).BeginInit();
        panelAdd.SuspendLayout();
        panelWriteRow.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewConditions).BeginInit();
        SuspendLayout();
        panelButtons.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
        panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        panelButtons.Location = new System.Drawing.Point(0, 421);
        panelButtons.Name = "panelButtons";
        panelButtons.Size = new System.Drawing.Size(422, 25);
        panelButtons.TabIndex = 7;
        treeView.AllowDrop = true;
        treeView.Dock = System.Windows.Forms.DockStyle.Fill;
        treeView.HideSelection = false;
        treeView.Location = new System.Drawing.Point(0, 113);
        treeView.Name = "treeView1";
        treeView.Size = new System.Drawing.Size(423, 424);
        treeView.TabIndex = 1;
        treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(OnTreeItemDrag);
        treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(OnTreeAfterSelect);
        treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(OnTreeNodeMouseClick);
        treeView.DragDrop += new System.Windows.Forms.DragEventHandler(OnTreeDragDrop);
        treeView.DragEnter += new System.Windows.Forms.DragEventHandler(OnTreeDragEnter);
        treeView.DragOver += new System.Windows.Forms.DragEventHandler(OnTreeDragOver);
        checkBoxIsRoot.AutoSize = true;
        checkBoxIsRoot.Location = new System.Drawing.Point(45, 25);
        checkBoxIsRoot.Name = "checkBox_IsRoot";
        checkBoxIsRoot.Size = new System.Drawing.Size(425, 76);
        checkBoxIsRoot.TabIndex = 4;
        checkBoxIsRoot.Text = "katalog głównyg";
        checkBoxIsRoot.UseVisualStyleBackColor = true;
        checkBoxIsRoot.CheckedChanged += new System.EventHandler(OnIsRootCheckedChanged);
        splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer.Location = new System.Drawing.Point(0, 61);
        splitContainer.Name = "splitContainer1";
        splitContainer.Panel1.Controls.Add(treeView);
        splitContainer.Panel1.Controls.Add(labelDateInfo);
        splitContainer.Panel2.Controls.Add(labelCustomDefined);
        splitContainer.Panel2.Controls.Add(groupBoxSubActions);
        splitContainer.Panel2.Controls.Add(groupBoxCustomFolder);
        splitContainer.Panel2.Controls.Add(buttonCancel);
        splitContainer.Panel2.Controls.Add(buttonSaveCustomFolders);
        splitContainer.Panel2.Controls.Add(checkBoxIsRoot);
        splitContainer.Size = new System.Drawing.Size(422, 278);
        splitContainer.SplitterDistance = 423;
        splitContainer.TabIndex = 0;
        labelDateInfo.BackColor = System.Drawing.SystemColors.Window;
        labelDateInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        labelDateInfo.Dock = System.Windows.Forms.DockStyle.Top;
        labelDateInfo.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        labelDateInfo.Location = new System.Drawing.Point(0, 0);
        labelDateInfo.Name = "label_DateInfo";
        labelDateInfo.Padding = new System.Windows.Forms.Padding(35, 0, 0, 0);
        labelDateInfo.Size = new System.Drawing.Size(423, 113);
        labelDateInfo.TabIndex = 354;
        labelDateInfo.Text = "Katalogi nie są dostępne!";
        labelDateInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        checkBoxAutoSub.AutoSize = true;
        checkBoxAutoSub.Location = new System.Drawing.Point(35, 79);
        checkBoxAutoSub.Name = "checkBox_AutoSub";
        checkBoxAutoSub.Size = new System.Drawing.Size(426, 76);
        checkBoxAutoSub.TabIndex = 344;
        checkBoxAutoSub.Text = "podfoldery zawierające \"Custom\" i *../repos/*";
        checkBoxAutoSub.UseVisualStyleBackColor = true;
        labelCustomDefined.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        labelCustomDefined.BackColor = System.Drawing.SystemColors.Control;
        labelCustomDefined.ForeColor = System.Drawing.Color.DarkGreen;
        labelCustomDefined.Location = new System.Drawing.Point(45, 389);
        labelCustomDefined.Name = "label_CustomDefined";
        labelCustomDefined.Size = new System.Drawing.Size(400, 30);
        labelCustomDefined.TabIndex = 181;
        labelCustomDefined.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        groupBoxSubActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        groupBoxSubActions.Controls.Add(comboBoxSubActions);
        groupBoxSubActions.Controls.Add(buttonRemoveSub);
        groupBoxSubActions.Location = new System.Drawing.Point(45, 405);
        groupBoxSubActions.Name = "groupBox_SubActions";
        groupBoxSubActions.Size = new System.Drawing.Size(400, 294);
        groupBoxSubActions.TabIndex = 181;
        groupBoxSubActions.TabStop = false;
        groupBoxSubActions.Text = "Dostępne operacje";
        comboBoxSubActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        comboBoxSubActions.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        comboBoxSubActions.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
        comboBoxSubActions.DropDownHeight = 341;
        comboBoxSubActions.FormattingEnabled = true;
        comboBoxSubActions.IntegralHeight = false;
        comboBoxSubActions.Location = new System.Drawing.Point(52, 87);
        comboBoxSubActions.Name = "listBox_SubActions";
        comboBoxSubActions.Size = new System.Drawing.Size(427, 56);
        comboBoxSubActions.TabIndex = 57;
        buttonRemoveSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        buttonRemoveSub.Location = new System.Drawing.Point(295, 42);
        buttonRemoveSub.Name = "button_RemSub";
        buttonRemoveSub.Size = new System.Drawing.Size(209, 87);
        buttonRemoveSub.TabIndex = 294;
        buttonRemoveSub.Text = "Usuń";
        buttonRemoveSub.UseVisualStyleBackColor = true;
        buttonRemoveSub.Click += new System.EventHandler(OnRemoveSubClick);
        groupBoxCustomFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        groupBoxCustomFolder.Controls.Add(checkBoxAutoSub);
        groupBoxCustomFolder.Controls.Add(numericUpDownSortWeight);
        groupBoxCustomFolder.Controls.Add(labelError);
        groupBoxCustomFolder.Controls.Add(labelSortWeight);
        groupBoxCustomFolder.Controls.Add(checkBoxRecursive);
        groupBoxCustomFolder.Controls.Add(labelBackgroundPicture);
        groupBoxCustomFolder.Controls.Add(buttonImageChoose);
        groupBoxCustomFolder.Controls.Add(labelFolderName);
        groupBoxCustomFolder.Controls.Add(panelAdd);
        groupBoxCustomFolder.Controls.Add(labelNextLevelInfo);
        groupBoxCustomFolder.Controls.Add(textBoxName);
        groupBoxCustomFolder.Controls.Add(dataGridViewConditions);
        groupBoxCustomFolder.Controls.Add(labelAddRule);
        groupBoxCustomFolder.Controls.Add(buttonCancelAdd);
        groupBoxCustomFolder.Controls.Add(buttonModifySave);
        groupBoxCustomFolder.Controls.Add(buttonAdd);
        groupBoxCustomFolder.Location = new System.Drawing.Point(45, 179);
        groupBoxCustomFolder.Name = "groupBox_CustomFolder";
        groupBoxCustomFolder.Size = new System.Drawing.Size(400, 349);
        groupBoxCustomFolder.TabIndex = 8;
        groupBoxCustomFolder.TabStop = false;
        groupBoxCustomFolder.Text = "Definicja katalogu";
        numericUpDownSortWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        numericUpDownSortWeight.Location = new System.Drawing.Point(428, 243);
        numericUpDownSortWeight.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownSortWeight.Name = "numericUpDown_SortWeight";
        numericUpDownSortWeight.Size = new System.Drawing.Size(71, 22);
        numericUpDownSortWeight.TabIndex = 260;
        numericUpDownSortWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        labelError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        labelError.BackColor = System.Drawing.Color.White;
        labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        labelError.ForeColor = System.Drawing.Color.DarkRed;
        labelError.Location = new System.Drawing.Point(52, 429);
        labelError.Name = "label_Error";
        labelError.Size = new System.Drawing.Size(430, 56);
        labelError.TabIndex = 148;
        labelError.Text = "Taki katalog, na danym poziomie nc istnieje";
        labelError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        labelError.Visible = false;
        labelSortWeight.AutoSize = true;
        labelSortWeight.Location = new System.Drawing.Point(431, 190);
        labelSortWeight.Name = "label_SortWieight";
        labelSortWeight.Size = new System.Drawing.Size(70, 31);
        labelSortWeight.TabIndex = 243;
        labelSortWeight.Text = "Waga";
        checkBoxRecursive.AutoSize = true;
        checkBoxRecursive.Location = new System.Drawing.Point(35, 344);
        checkBoxRecursive.Name = "checkBox_Recoursive";
        checkBoxRecursive.Size = new System.Drawing.Size(95, 76);
        checkBoxRecursive.TabIndex = 172;
        checkBoxRecursive.Text = "Rekursywnie";
        checkBoxRecursive.UseVisualStyleBackColor = true;
        labelBackgroundPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        labelBackgroundPicture.AutoSize = true;
        labelBackgroundPicture.Location = new System.Drawing.Point(327, 43);
        labelBackgroundPicture.Name = "label_BackgroundPictureLabel";
        labelBackgroundPicture.Size = new System.Drawing.Size(294, 31);
        labelBackgroundPicture.TabIndex = 294;
        labelBackgroundPicture.Text = "Jeśli nie wskażesz plk.pictures, wstawię losowy.";
        buttonImageChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        buttonImageChoose.BackgroundImage = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap18();
        buttonImageChoose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        buttonImageChoose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        buttonImageChoose.Location = new System.Drawing.Point(405, 254);
        buttonImageChoose.Name = "button_ImageChoose";
        buttonImageChoose.Size = new System.Drawing.Size(113, 42);
        buttonImageChoose.TabIndex = 35;
        buttonImageChoose.UseVisualStyleBackColor = true;
        buttonImageChoose.Click += new System.EventHandler(OnImageChooseClick);
        labelFolderName.AutoSize = true;
        labelFolderName.Location = new System.Drawing.Point(44, 43);
        labelFolderName.Name = "label1";
        labelFolderName.Size = new System.Drawing.Size(186, 31);
        labelFolderName.TabIndex = 54;
        labelFolderName.Text = "Nazwa katalogu";
        panelAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        panelAdd.BackColor = System.Drawing.Color.Transparent;
        panelAdd.Controls.Add(textBoxCondition);
        panelAdd.Controls.Add(panelWriteRow);
        panelAdd.Controls.Add(comboBoxConditionType);
        panelAdd.Controls.Add(buttonAddCondition);
        panelAdd.Location = new System.Drawing.Point(33, 323);
        panelAdd.Name = "panel_Add";
        panelAdd.Size = new System.Drawing.Size(332, 146);
        panelAdd.TabIndex = 25;
        textBoxCondition.Location = new System.Drawing.Point(127, 8);
        textBoxCondition.Name = "textBox_Cond";
        textBoxCondition.Size = new System.Drawing.Size(432, 22);
        textBoxCondition.TabIndex = 45;
        panelWriteRow.BackColor = System.Drawing.Color.Transparent;
        panelWriteRow.Controls.Add(labelEqualText);
        panelWriteRow.Controls.Add(textBoxSet);
        panelWriteRow.Location = new System.Drawing.Point(127, 8);
        panelWriteRow.Name = "panelWriteRow";
        panelWriteRow.Size = new System.Drawing.Size(432, 42);
        panelWriteRow.TabIndex = 33;
        panelWriteRow.Visible = false;
        labelEqualText.AutoSize = true;
        labelEqualText.Location = new System.Drawing.Point(363, 7);
        labelEqualText.Name = "label_EqualText";
        labelEqualText.Size = new System.Drawing.Size(243, 31);
        labelEqualText.TabIndex = 82;
        labelEqualText.Text = "bedzie = na";
        textBoxSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        textBoxSet.Location = new System.Drawing.Point(147, 0);
        textBoxSet.Name = "textBox_Set";
        textBoxSet.Size = new System.Drawing.Size(66, 22);
        textBoxSet.TabIndex = 33;
        comboBoxConditionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxConditionType.DropDownWidth = 66;
        comboBoxConditionType.FormattingEnabled = true;
        comboBoxConditionType.Location = new System.Drawing.Point(1, 8);
        comboBoxConditionType.Name = "comboBox_ConditionType";
        comboBoxConditionType.Size = new System.Drawing.Size(66, 56);
        comboBoxConditionType.TabIndex = 44;
        comboBoxConditionType.SelectionChangeCommitted += new System.EventHandler(OnConditionTypeCommitted);
        buttonAddCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        buttonAddCondition.Location = new System.Drawing.Point(433, 4);
        buttonAddCondition.Name = "button_AddCond";
        buttonAddCondition.Size = new System.Drawing.Size(59, 87);
        buttonAddCondition.TabIndex = 52;
        buttonAddCondition.Text = "Dodaj";
        buttonAddCondition.UseVisualStyleBackColor = true;
        buttonAddCondition.Click += new System.EventHandler(OnAddConditionClick);
        labelNextLevelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        labelNextLevelInfo.Location = new System.Drawing.Point(52, 434);
        labelNextLevelInfo.Name = "label_NextLevelInfo";
        labelNextLevelInfo.Size = new System.Drawing.Size(435, 30);
        labelNextLevelInfo.TabIndex = 261;
        labelNextLevelInfo.Text = "Ikonki nie będą lokalizowane z tego katalogu.";
        labelNextLevelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        textBoxName.Location = new System.Drawing.Point(240, 82);
        textBoxName.Name = "textBox_Name";
        textBoxName.Size = new System.Drawing.Size(112, 22);
        textBoxName.TabIndex = 7;
        dataGridViewConditions.AllowDrop = true;
        dataGridViewConditions.AllowUserToAddRows = false;
        dataGridViewConditions.AllowUserToDeleteRows = false;
        dataGridViewConditions.AllowUserToResizeRows = false;
        dataGridViewConditions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        dataGridViewConditions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
        dataGridViewConditions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        dataGridViewConditions.BackgroundColor = System.Drawing.Color.White;
        dataGridViewConditions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
        columnHeadersStyle.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
        columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        dataGridViewConditions.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
        dataGridViewConditions.ColumnHeadersHeight = 22;
        dataGridViewConditions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
        defaultCellStyle.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dataGridViewConditions.DefaultCellStyle = defaultCellStyle;
        dataGridViewConditions.EnableHeadersVisualStyles = false;
        dataGridViewConditions.GridColor = System.Drawing.SystemColors.Control;
        dataGridViewConditions.Location = new System.Drawing.Point(52, 285);
        dataGridViewConditions.MultiSelect = false;
        dataGridViewConditions.Name = "dataGridView_Conditions";
        dataGridViewConditions.ReadOnly = true;
        dataGridViewConditions.RowHeadersVisible = false;
        dataGridViewConditions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridViewConditions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        dataGridViewConditions.Size = new System.Drawing.Size(436, 149);
        dataGridViewConditions.TabIndex = 35;
        dataGridViewConditions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(OnConditionCellClick);
        labelAddRule.AutoSize = true;
        labelAddRule.Location = new System.Drawing.Point(44, 374);
        labelAddRule.Name = "label_AddRule";
        labelAddRule.Size = new System.Drawing.Size(438, 31);
        labelAddRule.TabIndex = 78;
        labelAddRule.Text = "Dodaj regułę aby uaktywnić przyciski!";
        buttonCancelAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        buttonCancelAdd.Location = new System.Drawing.Point(154, 429);
        buttonCancelAdd.Name = "button_CancelAdd";
        buttonCancelAdd.Size = new System.Drawing.Size(209, 87);
        buttonCancelAdd.TabIndex = 80;
        buttonCancelAdd.Text = "Anuluj";
        buttonCancelAdd.UseVisualStyleBackColor = true;
        buttonCancelAdd.Click += new System.EventHandler(OnCancelAddClick);
        buttonModifySave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        buttonModifySave.Location = new System.Drawing.Point(295, 429);
        buttonModifySave.Name = "button_ModifySave";
        buttonModifySave.Size = new System.Drawing.Size(209, 87);
        buttonModifySave.TabIndex = 47;
        buttonModifySave.Text = "Modyfy";
        buttonModifySave.UseVisualStyleBackColor = true;
        buttonModifySave.Click += new System.EventHandler(OnModifySaveClick);
        buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        buttonAdd.Location = new System.Drawing.Point(439, 429);
        buttonAdd.Name = "button_Add";
        buttonAdd.Size = new System.Drawing.Size(209, 87);
        buttonAdd.TabIndex = 31;
        buttonAdd.Text = "Dodaj";
        buttonAdd.UseVisualStyleBackColor = true;
        buttonAdd.Click += new System.EventHandler(OnAddClick);
        buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        buttonCancel.Location = new System.Drawing.Point(440, 441);
        buttonCancel.Name = "button_Cancel";
        buttonCancel.Size = new System.Drawing.Size(58, 63);
        buttonCancel.TabIndex = 27;
        buttonCancel.Text = "Anuluj";
        buttonCancel.UseVisualStyleBackColor = false;
        buttonSaveCustomFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        buttonSaveCustomFolders.Location = new System.Drawing.Point(112, 441);
        buttonSaveCustomFolders.Name = "button_SaveCustomFolders";
        buttonSaveCustomFolders.Size = new System.Drawing.Size(58, 63);
        buttonSaveCustomFolders.TabIndex = 50;
        buttonSaveCustomFolders.Text = "Zapisz";
        buttonSaveCustomFolders.UseVisualStyleBackColor = false;
        buttonSaveCustomFolders.Click += new System.EventHandler(OnSaveClick);
        labelTitle.BackColor = System.Drawing.SystemColors.Control;
        labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
        labelTitle.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        labelTitle.Location = new System.Drawing.Point(0, 0);
        labelTitle.Name = "label3";
        labelTitle.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
        labelTitle.Size = new System.Drawing.Size(422, 61);
        labelTitle.TabIndex = 396;
        labelTitle.Text = "Tworze katalog dostępny tylko w tym projekcie";
        labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        toolTip.AutomaticDelay = 66;
        AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.CancelButton = buttonCancel;
        base.ClientSize = new System.Drawing.Size(422, 299);
        base.Controls.Add(splitContainer);
        base.Controls.Add(labelTitle);
        base.Controls.Add(panelButtons);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "CustomFolderAdd";
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "CustomFolderAdd";
        base.Load += new System.EventHandler(OnFormLoad);
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        splitContainer.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        groupBoxSubActions.ResumeLayout(false);
        groupBoxCustomFolder.ResumeLayout(false);
        groupBoxCustomFolder.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownSortWeight).EndInit();
        panelAdd.ResumeLayout(false);
        panelAdd.PerformLayout();
        panelWriteRow.ResumeLayout(false);
        panelWriteRow.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewConditions).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// The comparison ignores case, so "tables" clashes with an existing "Tables". Skipping
    /// currentState lets a folder being modified keep its own name.
    /// </summary>
    private bool HasSameName(ExplorerState state)
    {
        return (state != currentState) ? string.Equals(state.a(), textBoxName.Text, StringComparison.OrdinalIgnoreCase) : false;
    }
}
