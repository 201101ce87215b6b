using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>The rest of ItemGridPanel: one column per grid column of this kind, its statistic's values in the rows.</summary>
public partial class ItemGridPanel
{
    public void UpdateValues(List<CacheItem> items)
    {
        foreach (CacheItem item in items)
        {
            if (!this.grdDetails.Columns.Contains(item.Key))
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { Name = item.Key, HeaderText = item.Key, Tag = item.Weight };
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.grdDetails.Columns.Add(column);
            }
            Dictionary<string, object> properties = item.Properties;
            foreach (DataGridViewRow row in this.grdDetails.Rows)
            {
                string key = row.Cells["key"].Value as string;
                row.Cells[item.Key].Value = key != null && properties.TryGetValue(key, out object value) ? value : null;
            }
        }
    }

    /// <summary>The value shown for a statistic row and a grid column.</summary>
    internal object ValueOf(string key, string column)
    {
        return this.grdDetails.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["key"].Value == key).Select(r => r.Cells[column].Value).FirstOrDefault();
    }
}
