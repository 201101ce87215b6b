/*
 * Implements a Windows Forms control with three parts: a header showing a marked-cell count beside
 * a colour swatch, a row of checkboxes, and a scrolling flow of GridTopNPanel items that the
 * checkboxes show or hide by kind. ConfigureGrid is the entry point. It holds the grid weakly,
 * sets the count, colour and tooltips, maps UI columns to storage columns, and passes them to
 * FillPanels. Reset clears that state, including the no-cells label, so the control can be
 * configured again. The updating flag links the Is Marked checkbox to the five kind checkboxes so
 * that their CheckedChanged handlers do not trigger one another in a loop.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

[ComVisible(true)]
public partial class C13FilterPanel:System.Windows.Forms.UserControl {
	/// <summary>
	/// Refers to the grid given to ConfigureGrid without keeping it alive, and Reset sets it back
	/// to null.
	/// </summary>
	private System.WeakReference gridReference;
	/// <summary>
	/// True while code, rather than the user, is changing checkbox states; the handlers read it to
	/// stop one change from cascading into others.
	/// </summary>
	private bool updating;
	private System.Linq.ILookup<int, ColumnInfo2> columnLookup;
	private System.Windows.Forms.ToolTip toolTip;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.FlowLayoutPanel panelItems;
	private System.Windows.Forms.Panel panelStrip;
	private System.Windows.Forms.CheckBox checkBoxVariables;
	private System.Windows.Forms.Panel panelVariables;
	private System.Windows.Forms.Panel panelMarkings;
	private System.Windows.Forms.CheckBox checkBoxSpecialImage;
	private System.Windows.Forms.Panel panelNull;
	private System.Windows.Forms.CheckBox checkBoxNull;
	private System.Windows.Forms.Panel panelFlagged;
	private System.Windows.Forms.CheckBox checkBoxFlagged;
	private System.Windows.Forms.Panel panelUseCell;
	private System.Windows.Forms.CheckBox checkBoxUseCell;
	private System.Windows.Forms.Panel panelAll;
	private System.Windows.Forms.CheckBox checkBoxAll;
	private System.Windows.Forms.FlowLayoutPanel panelHeaders;
	private System.Windows.Forms.Panel panelLine;
	private System.Windows.Forms.Panel panelCount;
	private System.Windows.Forms.Label labelCount;
	private System.Windows.Forms.Panel panelColor;
	private System.Windows.Forms.Panel barNull;
	private System.Windows.Forms.Panel barAll;
	private System.Windows.Forms.Panel barUseCell;
	private System.Windows.Forms.Panel barFlagged;
	private System.Windows.Forms.Panel barSpecialImage;
	private System.Windows.Forms.Panel barVariables;
	 
	public static System.String Title { get { return @"ResultsGridMarkingsMemo.xml"; } }

	public C13FilterPanel() {
		this.InitializeComponent();
		this.toolTip = new System.Windows.Forms.ToolTip();
		// The delays are in milliseconds, and the zero initial and reshow delays make a tip appear
		// as soon as the pointer hovers.
		this.toolTip.AutoPopDelay = 393;
		this.toolTip.InitialDelay = 0;
		this.toolTip.ReshowDelay = 0;
	}
	 
	/// <summary>
	/// Removes the label added by ShowNoCellsLabel, re-shows the header and item panels that method
	/// hid, clears tooltips and items, and drops the grid and column lookup. RemoveByKey does
	/// nothing when no label with that name exists.
	/// </summary>
	public void Reset() {
		this.Controls.RemoveByKey("LabelNoCells");
		panelColor.BackColor = SystemColors.Control;
		this.updating = false;
		
		this.toolTip.RemoveAll();
		
		this.panelItems.Controls.Clear();
		this.gridReference = null;
		this.panelHeaders.Show();
		this.labelCount.Text = "";
		this.panelItems.Show();
		this.columnLookup = null;
	}
	 
	public void ConfigureGrid(System.Int32 count, System.String toolTipText, Microsoft.SqlServer.Management.UI.Grid.GridControl grid, System.Drawing.Color color) {
		// Задаём значение и цвет.
		
		var columns = new System.Collections.Generic.List<System.Int32>();
		 
		this.toolTip.SetToolTip(this.panelColor, toolTipText);
		 
		this.labelCount.Text = System.String.Format("{0}", count);
		 
		this.toolTip.SetToolTip(this.labelCount, toolTipText);
		 
		this.gridReference = new System.WeakReference(grid);
		 
		var columnCount = grid.ColumnsNumber;
		 
		this.panelColor.BackColor = color;
		 
		// UI column 0 is skipped, so a grid with 4 columns maps UI indices 1, 2 and 3 to their
		// storage indices, giving a list of three.
		for (var column = 1; column < columnCount; column++) columns.Add(grid.GetStorageColumnIndexByUIIndex(column));
		 
		this.FillPanels(count, grid, columns);
	}
	
	/// <summary>
	/// Hides the headers and items behind a centred message. Reset removes this label by its name,
	/// so both places must use the same key.
	/// </summary>
	private void ShowNoCellsLabel() {
		var label = new System.Windows.Forms.Label();
		 
		this.panelHeaders.Hide();
		 
		label.Dock = System.Windows.Forms.DockStyle.Fill;
		label.Font = new System.Drawing.Font(label.Font.FontFamily, 20.0F);
		label.ForeColor = System.Drawing.Color.DarkRed;
		label.Name = "LabelNoCells";
		label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		label.BackColor = System.Drawing.Color.White;
		label.Text = "No Cells Marked" + System.Environment.NewLine + "Cells marked by special UI only";
		 
		this.Controls.Add(label);
		 
		this.panelItems.Hide();
	}
	
	private void OnPanelClicked(System.Object sender, System.EventArgs args) { this.SelectPanel(sender as GridTopNPanel); }
	
	/// <summary>
	/// Applies the new state to items of this kind. When the user made the change, UncheckAll
	/// clears Is Marked; because it sets updating, OnAllCheckedChanged returns early and the other
	/// boxes keep their states.
	/// </summary>
	private void OnNullCheckedChanged(System.Object sender, System.EventArgs args) { this.SetVisibility((sender as System.Windows.Forms.CheckBox).Checked, ColumnId.Null); if (updating is false) this.UncheckAll(); }
	
	private void OnUseCellCheckedChanged(System.Object sender, System.EventArgs args) { this.SetVisibility((sender as System.Windows.Forms.CheckBox).Checked, ColumnId.Cell); if (updating is false) this.UncheckAll(); }
	
	private void OnFlaggedCheckedChanged(System.Object sender, System.EventArgs args) { this.SetVisibility((sender as System.Windows.Forms.CheckBox).Checked, ColumnId.Flagged); if (updating is false) this.UncheckAll(); }
	
	private void OnSpecialImageCheckedChanged(System.Object sender, System.EventArgs args) { this.SetVisibility((sender as System.Windows.Forms.CheckBox).Checked, ColumnId.Image); if (updating is false) this.UncheckAll(); }
	
	private void OnVariablesCheckedChanged(System.Object sender, System.EventArgs args) { this.SetVisibility((sender as System.Windows.Forms.CheckBox).Checked, ColumnId.Variables); if (updating is false) this.UncheckAll(); }
	
	/// <summary>
	/// Copies the Is Marked state to all five kind boxes. updating is set first, so each kind
	/// handler still runs SetVisibility but skips UncheckAll, which would otherwise clear this box
	/// partway through the loop.
	/// </summary>
	private void OnAllCheckedChanged(System.Object sender, System.EventArgs args) {
		if (updating) return;
		
		updating = true;
		
		var isChecked = (sender as System.Windows.Forms.CheckBox).Checked;
		
		checkBoxNull.Checked = isChecked;
		 
		checkBoxFlagged.Checked = isChecked;
		 
		checkBoxVariables.Checked = isChecked;
		 
		checkBoxSpecialImage.Checked = isChecked;
		 
		checkBoxUseCell.Checked = isChecked;
		 
		updating = false;
	}
	
	private void UncheckAll() { updating = true; this.checkBoxAll.Checked = false; updating = false; }
	
	private void CheckAll() { updating = true; this.checkBoxAll.Checked = true; updating = false; }
	
	/// <summary>
	/// Only GridTopNPanel children whose CurrentResult.c equals kind are changed; other controls in
	/// panelItems are left as they are.
	/// </summary>
	private void SetVisibility(System.Boolean visible, ColumnId kind) {
		var panels = new System.Collections.Generic.List<GridTopNPanel>(this.panelItems.Controls.OfType<GridTopNPanel>().Where(b => b.CurrentResult.c == kind));
		 
		foreach(var panel in panels) panel.Visible = visible;
	}

	protected override void Dispose(System.Boolean disposing) {
		if (disposing)
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Top-docked controls added later to Controls are docked first, so the coloured strip sits at
	/// the very top, followed by the headers and then the one-pixel line, and panelItems fills the
	/// rest. In the headers, the count panel comes first, followed by Is Marked and the kind
	/// panels.
	/// </summary>
	private void InitializeComponent() {
		this.panelUseCell = new System.Windows.Forms.Panel();
		this.barUseCell = new System.Windows.Forms.Panel();
		this.checkBoxUseCell = new System.Windows.Forms.CheckBox();
		this.panelNull = new System.Windows.Forms.Panel();
		this.barNull = new System.Windows.Forms.Panel();
		this.checkBoxNull = new System.Windows.Forms.CheckBox();
		this.panelFlagged = new System.Windows.Forms.Panel();
		this.barFlagged = new System.Windows.Forms.Panel();
		this.checkBoxFlagged = new System.Windows.Forms.CheckBox();
		this.panelMarkings = new System.Windows.Forms.Panel();
		this.barSpecialImage = new System.Windows.Forms.Panel();
		this.checkBoxSpecialImage = new System.Windows.Forms.CheckBox();
		this.panelVariables = new System.Windows.Forms.Panel();
		this.barVariables = new System.Windows.Forms.Panel();
		this.checkBoxVariables = new System.Windows.Forms.CheckBox();
		this.panelItems = new System.Windows.Forms.FlowLayoutPanel();
		this.panelStrip = new System.Windows.Forms.Panel();
		this.panelAll = new System.Windows.Forms.Panel();
		this.barAll = new System.Windows.Forms.Panel();
		this.checkBoxAll = new System.Windows.Forms.CheckBox();
		this.panelHeaders = new System.Windows.Forms.FlowLayoutPanel();
		this.panelCount = new System.Windows.Forms.Panel();
		this.labelCount = new System.Windows.Forms.Label();
		this.panelColor = new System.Windows.Forms.Panel();
		this.panelLine = new System.Windows.Forms.Panel();
		this.panelUseCell.SuspendLayout();
		this.panelNull.SuspendLayout();
		this.panelFlagged.SuspendLayout();
		this.panelMarkings.SuspendLayout();
		this.panelVariables.SuspendLayout();
		this.panelAll.SuspendLayout();
		this.panelHeaders.SuspendLayout();
		this.panelCount.SuspendLayout();
		this.SuspendLayout();
		// 
		// _panelHighValuesFlags
		// 
		this.panelUseCell.BackColor = System.Drawing.Color.Gainsboro;
		this.panelUseCell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelUseCell.Controls.Add(this.barUseCell);
		this.panelUseCell.Controls.Add(this.checkBoxUseCell);
		this.panelUseCell.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelUseCell.Location = new System.Drawing.Point(505, 7);
		this.panelUseCell.Margin = new System.Windows.Forms.Padding(42, 7, 0, 7);
		this.panelUseCell.Name = "_panelHighValuesFlags";
		this.panelUseCell.Size = new System.Drawing.Size(434, 84);
		this.panelUseCell.TabIndex = 24;
		// 
		// _panelBarDate
		// 
		this.barUseCell.BackColor = System.Drawing.Color.DarkRed;
		this.barUseCell.Dock = System.Windows.Forms.DockStyle.Right;
		this.barUseCell.Location = new System.Drawing.Point(0, 0);
		this.barUseCell.Name = "_panelBarDate";
		this.barUseCell.Size = new System.Drawing.Size(7, 53);
		this.barUseCell.TabIndex = 53;
		// 
		// checkboxUseCell
		// 
		this.checkBoxUseCell.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.checkBoxUseCell.BackColor = System.Drawing.Color.Gainsboro;
		this.checkBoxUseCell.Location = new System.Drawing.Point(30, 0);
		this.checkBoxUseCell.Name = "checkboxUseCell";
		this.checkBoxUseCell.Size = new System.Drawing.Size(83, 84);
		this.checkBoxUseCell.TabIndex = 7;
		this.checkBoxUseCell.Text = "Use Cell";
		this.checkBoxUseCell.UseVisualStyleBackColor = false;
		this.checkBoxUseCell.CheckedChanged += new System.EventHandler(this.OnUseCellCheckedChanged);
		// 
		// _panelMeanNull
		// 
		this.panelNull.BackColor = System.Drawing.Color.Gainsboro;
		this.panelNull.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelNull.Controls.Add(this.barNull);
		this.panelNull.Controls.Add(this.checkBoxNull);
		this.panelNull.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelNull.Location = new System.Drawing.Point(400, 7);
		this.panelNull.Margin = new System.Windows.Forms.Padding(42, 7, 0, 7);
		this.panelNull.Name = "_panelMeanNull";
		this.panelNull.Size = new System.Drawing.Size(434, 84);
		this.panelNull.TabIndex = 24;
		// 
		// _panelBarMore
		// 
		this.barNull.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(125)))));
		this.barNull.Dock = System.Windows.Forms.DockStyle.Right;
		this.barNull.Location = new System.Drawing.Point(0, 0);
		this.barNull.Name = "_panelBarMore";
		this.barNull.Size = new System.Drawing.Size(7, 53);
		this.barNull.TabIndex = 19;
		// 
		// checkboxNull
		// 
		this.checkBoxNull.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.checkBoxNull.BackColor = System.Drawing.Color.Gainsboro;
		this.checkBoxNull.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxNull.Location = new System.Drawing.Point(30, 0);
		this.checkBoxNull.Name = "checkboxNull";
		this.checkBoxNull.Size = new System.Drawing.Size(200, 84);
		this.checkBoxNull.TabIndex = 8;
		this.checkBoxNull.Text = "Show Null";
		this.checkBoxNull.UseVisualStyleBackColor = false;
		this.checkBoxNull.CheckedChanged += new System.EventHandler(this.OnNullCheckedChanged);
		// 
		// _panelCellType
		// 
		this.panelFlagged.BackColor = System.Drawing.Color.Gainsboro;
		this.panelFlagged.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelFlagged.Controls.Add(this.barFlagged);
		this.panelFlagged.Controls.Add(this.checkBoxFlagged);
		this.panelFlagged.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelFlagged.Location = new System.Drawing.Point(506, 7);
		this.panelFlagged.Margin = new System.Windows.Forms.Padding(42, 7, 0, 7);
		this.panelFlagged.Name = "_panelCellType";
		this.panelFlagged.Size = new System.Drawing.Size(434, 84);
		this.panelFlagged.TabIndex = 24;
		// 
		// _panelBarMagnitude
		// 
		this.barFlagged.BackColor = System.Drawing.Color.MediumSeaGreen;
		this.barFlagged.Dock = System.Windows.Forms.DockStyle.Right;
		this.barFlagged.Location = new System.Drawing.Point(0, 0);
		this.barFlagged.Name = "_panelBarMagnitude";
		this.barFlagged.Size = new System.Drawing.Size(7, 53);
		this.barFlagged.TabIndex = 39;
		// 
		// checkboxFlagged
		// 
		this.checkBoxFlagged.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.checkBoxFlagged.BackColor = System.Drawing.Color.Gainsboro;
		this.checkBoxFlagged.Location = new System.Drawing.Point(30, 0);
		this.checkBoxFlagged.Name = "checkboxFlagged";
		this.checkBoxFlagged.Size = new System.Drawing.Size(83, 84);
		this.checkBoxFlagged.TabIndex = 22;
		this.checkBoxFlagged.Text = "Flagged";
		this.checkBoxFlagged.UseVisualStyleBackColor = false;
		this.checkBoxFlagged.CheckedChanged += new System.EventHandler(this.OnFlaggedCheckedChanged);
		// 
		// _panelMarkings
		// 
		this.panelMarkings.BackColor = System.Drawing.Color.Gainsboro;
		this.panelMarkings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelMarkings.Controls.Add(this.barSpecialImage);
		this.panelMarkings.Controls.Add(this.checkBoxSpecialImage);
		this.panelMarkings.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelMarkings.Location = new System.Drawing.Point(301, 7);
		this.panelMarkings.Margin = new System.Windows.Forms.Padding(42, 7, 0, 7);
		this.panelMarkings.Name = "_panelMarkings";
		this.panelMarkings.Size = new System.Drawing.Size(434, 84);
		this.panelMarkings.TabIndex = 47;
		// 
		// _panelBarType
		// 
		this.barSpecialImage.BackColor = System.Drawing.Color.Orange;
		this.barSpecialImage.Dock = System.Windows.Forms.DockStyle.Right;
		this.barSpecialImage.Location = new System.Drawing.Point(0, 0);
		this.barSpecialImage.Name = "_panelBarType";
		this.barSpecialImage.Size = new System.Drawing.Size(7, 53);
		this.barSpecialImage.TabIndex = 84;
		// 
		// checkboxCellMarkings
		// 
		this.checkBoxSpecialImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.checkBoxSpecialImage.BackColor = System.Drawing.Color.Gainsboro;
		this.checkBoxSpecialImage.Location = new System.Drawing.Point(30, 0);
		this.checkBoxSpecialImage.Name = "checkboxCellMarkings";
		this.checkBoxSpecialImage.Size = new System.Drawing.Size(95, 84);
		this.checkBoxSpecialImage.TabIndex = 41;
		this.checkBoxSpecialImage.Text = "Special Image";
		this.checkBoxSpecialImage.UseVisualStyleBackColor = false;
		this.checkBoxSpecialImage.CheckedChanged += new System.EventHandler(this.OnSpecialImageCheckedChanged);
		// 
		// _panelVariables
		// 
		this.panelVariables.BackColor = System.Drawing.Color.Gainsboro;
		this.panelVariables.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelVariables.Controls.Add(this.barVariables);
		this.panelVariables.Controls.Add(this.checkBoxVariables);
		this.panelVariables.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelVariables.Location = new System.Drawing.Point(507, 7);
		this.panelVariables.Margin = new System.Windows.Forms.Padding(42, 7, 0, 7);
		this.panelVariables.Name = "_panelVariables";
		this.panelVariables.Size = new System.Drawing.Size(434, 84);
		this.panelVariables.TabIndex = 28;
		// 
		// _panelBarVars
		// 
		this.barVariables.BackColor = System.Drawing.Color.Violet;
		this.barVariables.Dock = System.Windows.Forms.DockStyle.Right;
		this.barVariables.Location = new System.Drawing.Point(0, 0);
		this.barVariables.Name = "_panelBarVars";
		this.barVariables.Size = new System.Drawing.Size(7, 53);
		this.barVariables.TabIndex = 60;
		// 
		// checkboxVarMarkings
		// 
		this.checkBoxVariables.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.checkBoxVariables.BackColor = System.Drawing.Color.Gainsboro;
		this.checkBoxVariables.Location = new System.Drawing.Point(30, 0);
		this.checkBoxVariables.Name = "checkboxVarMarkings";
		this.checkBoxVariables.Size = new System.Drawing.Size(98, 84);
		this.checkBoxVariables.TabIndex = 42;
		this.checkBoxVariables.Text = "Variables Grid";
		this.checkBoxVariables.UseVisualStyleBackColor = false;
		this.checkBoxVariables.CheckedChanged += new System.EventHandler(this.OnVariablesCheckedChanged);

		this.panelItems.AutoScroll = true;
		this.panelItems.BackColor = System.Drawing.SystemColors.Control;
		this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelItems.Location = new System.Drawing.Point(0, 40);
		this.panelItems.Name = "tablelayoutpanel1";
		this.panelItems.Padding = new System.Windows.Forms.Padding(0, 42, 0, 47);
		this.panelItems.Size = new System.Drawing.Size(508, 509);
		this.panelItems.TabIndex = 0;
		// 
		// _panelMaxRows
		// 
		this.panelStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(125)))));
		this.panelStrip.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelStrip.Location = new System.Drawing.Point(0, 400);
		this.panelStrip.Name = "_panelMaxRows";
		this.panelStrip.Size = new System.Drawing.Size(508, 22);
		this.panelStrip.TabIndex = 8;
		// 
		// _panelMinCols
		// 
		this.panelAll.BackColor = System.Drawing.Color.Gainsboro;
		this.panelAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelAll.Controls.Add(this.barAll);
		this.panelAll.Controls.Add(this.checkBoxAll);
		this.panelAll.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelAll.Location = new System.Drawing.Point(510, 7);
		this.panelAll.Margin = new System.Windows.Forms.Padding(42, 7, 0, 7);
		this.panelAll.Name = "_panelMinCols";
		this.panelAll.Size = new System.Drawing.Size(434, 84);
		this.panelAll.TabIndex = 27;
		// 
		// _panelBarIs
		// 
		this.barAll.BackColor = System.Drawing.Color.White;
		this.barAll.Dock = System.Windows.Forms.DockStyle.Right;
		this.barAll.Location = new System.Drawing.Point(0, 0);
		this.barAll.Name = "_panelBarIs";
		this.barAll.Size = new System.Drawing.Size(7, 53);
		this.barAll.TabIndex = 89;
		// 
		// checkboxIsMarked
		// 
		this.checkBoxAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.checkBoxAll.BackColor = System.Drawing.Color.Gainsboro;
		this.checkBoxAll.Location = new System.Drawing.Point(30, 0);
		this.checkBoxAll.Name = "checkboxIsMarked";
		this.checkBoxAll.Size = new System.Drawing.Size(83, 84);
		this.checkBoxAll.TabIndex = 4;
		this.checkBoxAll.Text = "Is Marked";
		this.checkBoxAll.UseVisualStyleBackColor = false;
		this.checkBoxAll.CheckedChanged += new System.EventHandler(this.OnAllCheckedChanged);
		// 
		// tableHeaders
		// 
		this.panelHeaders.AutoSize = true;
		this.panelHeaders.Controls.Add(this.panelCount);
		this.panelHeaders.Controls.Add(this.panelAll);
		this.panelHeaders.Controls.Add(this.panelNull);
		this.panelHeaders.Controls.Add(this.panelUseCell);
		this.panelHeaders.Controls.Add(this.panelFlagged);
		this.panelHeaders.Controls.Add(this.panelMarkings);
		this.panelHeaders.Controls.Add(this.panelVariables);
		this.panelHeaders.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelHeaders.Location = new System.Drawing.Point(0, 0);
		this.panelHeaders.Name = "tableHeaders";
		this.panelHeaders.Size = new System.Drawing.Size(508, 174);
		this.panelHeaders.TabIndex = 73;
		// 
		// tableLayoutPanel1
		// 
		this.panelCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelCount.Controls.Add(this.labelCount);
		this.panelCount.Controls.Add(this.panelColor);
		this.panelCount.Location = new System.Drawing.Point(42, 7);
		this.panelCount.Margin = new System.Windows.Forms.Padding(42, 7, 266, 8);
		this.panelCount.Name = "tableLayoutPanel1";
		this.panelCount.Size = new System.Drawing.Size(434, 84);
		this.panelCount.TabIndex = 73;
		// 
		// likert1
		// 
		this.labelCount.BackColor = System.Drawing.Color.White;
		this.labelCount.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelCount.Font = new System.Drawing.Font("Montserrat", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
		this.labelCount.ForeColor = System.Drawing.SystemColors.ControlText;
		this.labelCount.Location = new System.Drawing.Point(30, 0);
		this.labelCount.Margin = new System.Windows.Forms.Padding(8);
		this.labelCount.Name = "likert1";
		this.labelCount.Size = new System.Drawing.Size(83, 53);
		this.labelCount.TabIndex = 89;
		this.labelCount.Text = "99,999,999,999";
		this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// panel2
		// 
		this.panelColor.BackColor = System.Drawing.SystemColors.Control;
		this.panelColor.Dock = System.Windows.Forms.DockStyle.Left;
		this.panelColor.Location = new System.Drawing.Point(0, 0);
		this.panelColor.Name = "panel2";
		this.panelColor.Size = new System.Drawing.Size(30, 53);
		this.panelColor.TabIndex = 119;
		// 
		// line
		// 
		this.panelLine.BackColor = System.Drawing.Color.Black;
		this.panelLine.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelLine.Location = new System.Drawing.Point(0, 174);
		this.panelLine.Name = "line";
		this.panelLine.Size = new System.Drawing.Size(508, 1);
		this.panelLine.TabIndex = 0;
		// 
		// C13FilterPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 8F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.Controls.Add(this.panelItems);
		this.Controls.Add(this.panelLine);
		this.Controls.Add(this.panelHeaders);
		this.Controls.Add(this.panelStrip);
		this.Name = "FilterPanel";
		this.Size = new System.Drawing.Size(508, 319);
		this.panelUseCell.ResumeLayout(false);
		this.panelNull.ResumeLayout(false);
		this.panelFlagged.ResumeLayout(false);
		this.panelMarkings.ResumeLayout(false);
		this.panelVariables.ResumeLayout(false);
		this.panelAll.ResumeLayout(false);
		this.panelHeaders.ResumeLayout(false);
		this.panelCount.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}
