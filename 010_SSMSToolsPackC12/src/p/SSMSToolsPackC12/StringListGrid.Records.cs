using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Shows one statistics record a column: its label as the header, its level as the column's order, and under
/// each row's attribute name the record's value of it. The records of a former selection are replaced.
/// </summary>
public partial class StringListGrid
{
    public void a(List<TraceRecord> records)
    {
        for (int index = grid.Columns.Count - 1; index >= 1; index--)
        {
            grid.Columns.RemoveAt(index);
        }
        foreach (TraceRecord record in records)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
            {
                Name = record.Name,
                HeaderText = record.Label,
                Tag = record.Level,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            int columnIndex = grid.Columns.Add(column);
            foreach (DataGridViewRow row in grid.Rows)
            {
                object value;
                string key = row.Cells[0].Value as string;
                row.Cells[columnIndex].Value = key != null && record.Attributes.TryGetValue(key, out value) ? value : null;
            }
        }
        Height = grid.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + grid.ColumnHeadersHeight + headerPanel.Height + 2;
    }
}
