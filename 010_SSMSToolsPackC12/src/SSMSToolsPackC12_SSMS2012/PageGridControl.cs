/*
 * Keeps a grid of timed entries, where each row is tagged with the control's page number and shown
 * through a DataView that filters rows by that page and by text typed into a filter box.
 * RecordTiming adds a row for an entry that is not pinned. For a pinned entry it finds the
 * existing row and writes its elapsed milliseconds. The CellFormatting handler turns the timing
 * column into a tooltip and the packed color column into a colored swatch. The key handler feeds
 * the box text into the filter builder, which updates the row count label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(true)]
public partial class PageGridControl : UserControl
{
    /// <summary>
    /// Held by RecordTiming for the whole update, so that a row lookup, an insert, and the grid
    /// selection that follows happen as one step.
    /// </summary>
    private object syncRoot;
    private DataTable table;
    /// <summary>
    /// Stamped into the last column of every new row, and used by d() to limit the view to this
    /// page's rows.
    /// </summary>
    private int pageNumber;
    private IContainer components;
    private DataGridView grid;
    private TextBox filterTextBox;
    private Label countLabel;
    private Panel filterPanel;

    public static string DisplayName
    {
        get
        {
            return StringTable.fi(11307);
        }
    }

    public void RecordTiming(FolderEntry entry)
    {
        lock (this.syncRoot)
        {
            // Rows.Find needs the table to have a two-column primary key made of position and
            // formatted creation time.
            DataRow row;
            if (entry.IsPinned)
            {
                row = this.table.Rows.Find(new object[] { entry.Position, entry.Created.ToString(StringTable.fi(12018)) });
                if (row == null)
                {
                    // If no row matches, the method returns early, so the column hiding and cell
                    // selection below are skipped.
                    return;
                }
                // For example, a Created value 1.5 seconds before Modified stores 1500 in the
                // timing column.
                TimeSpan span = entry.Modified - entry.Created;
                row[StringTable.fi(11914)] = span.TotalMilliseconds;
            }
            else
            {
                // Only paths longer than 220 characters are cut to their first 220 characters and
                // given a newline and suffix; a path of exactly 220 shows whole. The timing cell
                // starts as null and is filled in when the pinned entry comes back. The color is
                // stored as an ARGB integer joined to the name.
                this.table.Rows.Add(new object[] { entry.Path, (entry.Path.Length > 220) ? (entry.Path.Substring(0, Math.Min(220, entry.Path.Length)) + Environment.NewLine + StringTable.fi(11933)) : entry.Path, entry.Created.ToString(StringTable.fi(12018)), null, entry.Tint.ToArgb().ToString() + StringTable.fi(911929) + entry.Name, this.pageNumber });
            }
            this.grid.Columns[StringTable.fi(11930)].Visible = false;
            if (this.grid.Rows.Count > 0)
            {
                this.grid[1, 0].Selected = true;
            }
        }
    }

    /// <summary>
    /// Column 3 gets a readable duration tooltip only when it holds a double, so null timing cells
    /// are left alone.
    /// </summary>
    private void i(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.ColumnIndex == 3)
        {
            DataGridViewCell cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
            if (cell.Value is double)
            {
                cell.ToolTipText = TimeSpan.FromMilliseconds(Convert.ToDouble(cell.Value)).ToString(StringTable.fi(11948));
            }
        }
        else if (e.ColumnIndex == 4)
        {
            DataGridViewCell cell2 = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
            string[] strArray = cell2.Value.ToString().Split(new string[] { StringTable.fi(11964) }, StringSplitOptions.None);
            // The swatch is drawn only when the split gives exactly two parts; a name that
            // contains the separator leaves the raw text showing.
            if (strArray.Length == 2)
            {
                e.FormattingApplied = true;
                e.Value = "";
                // Parses back the signed ARGB text written by RecordTiming. For example, opaque
                // red is stored as -65536.
                e.CellStyle.BackColor = Color.FromArgb(Convert.ToInt32(strArray[0]));
                cell2.ToolTipText = strArray[1];
            }
        }
    }

    private void f(object sender, KeyEventArgs e)
    {
        this.g((sender as TextBox).Text);
    }

    private DataView e()
    {
        return (this.grid.DataSource as DataView);
    }

    private void g(string filterText)
    {
        // Until a DataView is bound as the data source, typing has no effect.
        if (this.e() == null)
        {
            return;
        }
        if (filterText == "")
        {
            this.e().RowFilter = this.d();
            this.countLabel.Text = StringTable.fi(11564) + this.e().Count.ToString();
            return;
        }
        // The text is quoted before it is placed into the RowFilter expression, and the page
        // condition is always kept in front of it.
        filterText = SqlHistoryController.QuoteIdentifier(filterText);
        this.e().RowFilter = this.d() + StringTable.fi(11975) + filterText + StringTable.fi(11999) + filterText + StringTable.fi(912022);
        this.countLabel.Text = StringTable.fi(11573) + this.e().Count.ToString();
    }

    /// <summary>
    /// Builds the page condition from its prefix and pageNumber; page 3 ends in "3".
    /// </summary>
    private string d()
    {
        return StringTable.fi(11546) + this.pageNumber.ToString();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void j()
    {
        this.grid = new DataGridView();
        this.filterTextBox = new TextBox();
        this.countLabel = new Label();
        this.filterPanel = new Panel();
        ((ISupportInitialize)this.grid).BeginInit();
        this.filterPanel.SuspendLayout();
        this.SuspendLayout();
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.BackgroundColor = Color.White;
        this.grid.BorderStyle = BorderStyle.None;
        this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.grid.Dock = DockStyle.Fill;
        this.grid.Location = new Point(0, 0x13);
        this.grid.MultiSelect = false;
        this.grid.Name = StringTable.fi(11806);
        this.grid.ReadOnly = true;
        this.grid.RowHeadersVisible = false;
        this.grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.grid.Size = new Size(220, 0xdd);
        this.grid.TabIndex = 3;
        this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.i);
        this.filterTextBox.BackColor = SystemColors.Window;
        this.filterTextBox.Dock = DockStyle.Fill;
        this.filterTextBox.Location = new Point(0, 0);
        this.filterTextBox.Name = StringTable.fi(11873);
        this.filterTextBox.Size = new Size(0xde, 0x13);
        this.filterTextBox.TabIndex = 4;
        this.filterTextBox.KeyUp += new KeyEventHandler(this.f);
        this.countLabel.BackColor = Color.White;
        this.countLabel.Dock = DockStyle.Right;
        this.countLabel.Font = new Font(StringTable.fi(11899), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.countLabel.ForeColor = Color.FromArgb(0, 0x7c, 0x7d);
        this.countLabel.Location = new Point(0xde, 0);
        this.countLabel.Name = StringTable.fi(11888);
        this.countLabel.Size = new Size(0xd9, 0x13);
        this.countLabel.TabIndex = 5;
        this.countLabel.Text = StringTable.fi(11798);
        this.countLabel.TextAlign = ContentAlignment.MiddleRight;
        this.filterPanel.Controls.Add(this.filterTextBox);
        this.filterPanel.Controls.Add(this.countLabel);
        this.filterPanel.Dock = DockStyle.Top;
        this.filterPanel.Location = new Point(0, 0);
        this.filterPanel.Name = StringTable.fi(11883);
        this.filterPanel.Size = new Size(0xdc, 0x13);
        this.filterPanel.TabIndex = 6;
        ((ISupportInitialize)this.grid).EndInit();
        this.filterPanel.ResumeLayout(false);
        this.filterPanel.PerformLayout();
        this.AutoScaleDimensions = new SizeF(7f, 8f);
        this.AutoScaleMode = AutoScaleMode.Font;
        // Docking works from the last-added control, so the Top-docked panel takes its strip first
        // and the Fill grid takes the rest. Inside the panel, the Right-docked label likewise
        // docks before the text box fills the remaining space.
        this.Controls.Add(this.grid);
        this.Controls.Add(this.filterPanel);
        this.Name = StringTable.fi(11961);
        this.Size = new Size(0xdc, 0xe0);
        this.ResumeLayout(false);
    }
}
