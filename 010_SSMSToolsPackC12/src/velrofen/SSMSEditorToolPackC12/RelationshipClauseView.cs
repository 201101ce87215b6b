/*
 * Shows a header row of category checkboxes above a flowing list of item controls, and lets the
 * user show or hide those items by category. BindGrid puts the id, colour and query tooltip in the
 * header, reads the grid's storage column order and passes it to Fill. Each category checkbox
 * shows or hides the items of its category and then clears the "All" box, while the "All" box sets
 * all five category boxes. The _isChanging flag keeps these handlers from undoing each other.
 * Reset returns the control to its empty state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.UI.Grid;

[ComVisible(true)]
public partial class ColumnFilterControl:UserControl {
	/// <summary>
	/// Held weakly so that this control does not keep the bound grid alive; Reset sets it to null.
	/// </summary>
	private WeakReference _gridRef;
	/// <summary>
	/// True while handlers change checkbox states in code, so the category handlers and the "All"
	/// handler do not cascade.
	/// </summary>
	private bool _isChanging;
	private ILookup<int,TwoValues<int, int>> _clauseDetailDataSource;
	private ToolTip toolTip1;
	public static string Caption { get {
		return "Column Filter";
	}}

	public ColumnFilterControl() {
		InitializeComponent();
		toolTip1=new ToolTip();
		toolTip1.ReshowDelay=0;
		toolTip1.InitialDelay=0;
		// An AutoPopDelay of 32767 ms keeps a tooltip visible for about 33 seconds.
		toolTip1.AutoPopDelay=(int)short.MaxValue;
	}

	public void Reset() {
		// Removes the label added by ShowNoDataHint, found by its Name "HintLabel".
		this.Controls.RemoveByKey("HintLabel");
		this.flowLayoutPanel1.Controls.Clear();
		this.flowLayoutPanel1.Show();
		this.headerFlowLayoutPanel.Show();
		this.shortInfoLabelClauseCol1.Text="";
		this.panelClauseCol1.BackColor=SystemColors.Control;
		this.toolTip1.RemoveAll();
		_gridRef=null;
		_clauseDetailDataSource=null;
		_isChanging=false;
	}

	public void BindGrid(int id,string query,GridControl grid,Color color) {
		this.toolTip1.SetToolTip(this.panelClauseCol1,query);
		List<int> uiColumns=new List<int>();
		int colNum=grid.ColumnsNumber;
		this.shortInfoLabelClauseCol1.Text=String.Format("{0}",id);
		this.toolTip1.SetToolTip(this.shortInfoLabelClauseCol1,query);
		this.panelClauseCol1.BackColor=color;
		_gridRef=new WeakReference(grid);
		// With 3 columns, i runs from 0 to 2, and uiColumns ends up holding the storage index
		// shown at each UI position, in display order.
		for(int i = 0;i<colNum;i++) {
			uiColumns.Add(grid.GetStorageColumnIndexByUIIndex(i));
		}
		this.Fill(id,grid,uiColumns);
	}

	private void ShowNoDataHint() {
		// Hides both panels so that the docked label fills the control.
		this.headerFlowLayoutPanel.Hide();
		Label noDataMessage=new Label();
		this.Controls.Add(noDataMessage);
		noDataMessage.Font=new Font(noDataMessage.Font.FontFamily,12);
		noDataMessage.Name="HintLabel";
		noDataMessage.BackColor=Color.White;
		noDataMessage.Dock=DockStyle.Fill;
		noDataMessage.Text="No differencesN/A "+Environment.NewLine+"(comment columns are absent in resultset)";
		noDataMessage.TextAlign=ContentAlignment.MiddleCenter;
		noDataMessage.ForeColor=Color.DarkRed;
		this.flowLayoutPanel1.Hide();
	}

	private void Clause_CheckedChanged(object o,EventArgs e) {
		this.UpdateItem(o as TopNSettingsControl);
	}

	private void selectCheckBox_CheckedChanged(object sender,EventArgs e) {
		this.SetCategoryVisible((sender as CheckBox).Checked,Span.Select);
		// On a direct user change, the "All" box is cleared without running its handler, because
		// not every category may still be checked.
		if(!_isChanging) {
			this.UncheckAllSilently();
		}
	}

	private void allQueriesExceptButton_CheckedChanged(object sender,EventArgs e) {
		this.SetCategoryVisible((sender as CheckBox).Checked,Span.DeleteInsert);
		if(!_isChanging) {
			this.UncheckAllSilently();
		}
	}

	private void allQueriesExceptIgnoringSchemaOverridenByTableSpecificsInPKButton_CheckedChanged(object sender,EventArgs e) {
		this.SetCategoryVisible((sender as CheckBox).Checked,Span.AllStatements);
		if(!_isChanging) {
			this.UncheckAllSilently();
		}
	}

	private void allQueriesExceptIgnoringTablesOverridenByColumnSpecificsInPKButton_CheckedChanged(object sender,EventArgs e) {
		this.SetCategoryVisible((sender as CheckBox).Checked,Span.InsertUpdate);
		if(!_isChanging) {
			this.UncheckAllSilently();
		}
	}

	private void otherCheckBox_CheckedChanged(object sender,EventArgs e) {
		this.SetCategoryVisible((sender as CheckBox).Checked,Span.Other);
		if(!_isChanging) {
			this.UncheckAllSilently();
		}
	}

	private void checkOrUncheckInsertForAll_CheckedChanged(object sender,EventArgs e) {
		// Skips changes made by UncheckAllSilently or CheckAllSilently.
		if(_isChanging) {
			return;
		}
		// While the flag is set, each category handler still updates item visibility but does not
		// clear this "All" box.
		_isChanging=true;
		var bChecked=(sender as CheckBox).Checked;
		this.otherCheckBox.Checked=bChecked;
		this.selectCheckBox.Checked=bChecked;
		this.tableClauseColCheckBox.Checked=bChecked;
		this.columnClauseColCheckBox.Checked=bChecked;
		this.schemaClauseColCheckBox.Checked=bChecked;
		_isChanging=false;
	}

	private void UncheckAllSilently() {
		_isChanging=true;
		this.selectAllJoinUsHeader.Checked=false;
		_isChanging=false;
	}

	private void CheckAllSilently() {
		_isChanging=true;
		this.selectAllJoinUsHeader.Checked=true;
		_isChanging=false;
	}

	private void SetCategoryVisible(bool visible,Span category) {
		// Only TopNSettingsControl children whose Mode.Category matches are changed; other
		// children keep their visibility.
		foreach(var item in flowLayoutPanel1.Controls.OfType<TopNSettingsControl>().Where(c => c.Mode.Category==category)) {
			item.Visible=visible;
		}
	}
}
