/*
 * Builds a bordered panel that lists strings in a one-column grid under a caption, with a colored
 * strip taken from the column id's numeric value. The constructor fills the grid and then sizes
 * the panel to fit it. It also exposes the smallest column Tag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

public partial class ItemGridPanel : UserControl
{
    private ColumnId columnId;
    private int panelHeight;
    private IContainer components;
    private DataGridView grdDetails;
    private Label lblCaption;
    private Panel pnlColSpace;
    private Panel pnlCaption;
    private Panel pnlSepCaption;

    public ItemGridPanel(ColumnId columnId, IList<string> items)
    {
        this.columnId = columnId;

        this.InitializeComponent();

        this.Name = columnId.ToString();
        this.lblCaption.Text = this.columnId.ToString();
        // The enum's integer value is read as a packed ARGB color.
        this.pnlColSpace.BackColor = Color.FromArgb((int) this.columnId);

        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
        column.Name = "key";
        column.HeaderText = "";
        // The Tag must hold an int because GetMinColumnTag unboxes it; with only this column that
        // method returns 100.
        column.Tag = 100;
        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        column.Frozen = true;
        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        this.grdDetails.Columns.Add(column);

        foreach (string str in items)
        {
            this.grdDetails.Rows.Add(new object[] { str });
        }

        // Caption and grid heights plus four pixels: rows totaling 66 px, a 27 px header and an 18
        // px caption give 115.
        this.panelHeight = (this.GetGridHeight(this.grdDetails) + this.pnlCaption.Height) + 4;
        this.Height = this.panelHeight;
        // DoubleBuffered is protected on Control, so reflection with NonPublic is needed to switch
        // it on for this grid.
        this.grdDetails.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.grdDetails, true, null);
    }

    public int GetMinColumnTag()
    {
        // Min throws on an empty sequence, but the constructor always adds one column.
        int minTag = (from column in this.grdDetails.Columns.OfType<DataGridViewColumn>() select (int) column.Tag).Min<int>();
        return minTag;
    }

    private int GetGridHeight(DataGridView grid)
    {
        int height = grid.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + grid.ColumnHeadersHeight;
        return height;
    }

    private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // Row index -1 is the header row, which keeps its default borders.
        if (e.RowIndex >= 0)
        {
            DataGridView view = sender as DataGridView;
            // Because of the else-if, a single column gets only a left border.
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.Single;
            }
            else if (e.ColumnIndex == (view.Columns.Count - 1))
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
            }
            if (e.RowIndex == (view.Rows.Count - 1))
            {
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-style layout; the constructor then overrides the name and caption text.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlCaption = new Panel();
        this.lblCaption = new Label();
        this.pnlSepCaption = new Panel();
        this.grdDetails = new DataGridView();
        this.pnlColSpace = new Panel();
        this.pnlCaption.SuspendLayout();
        ((ISupportInitialize) this.grdDetails).BeginInit();
        base.SuspendLayout();
        this.pnlCaption.Controls.Add(this.lblCaption);
        this.pnlCaption.Dock = DockStyle.Top;
        this.pnlCaption.Location = new Point(0, 0);
        this.pnlCaption.Name = "pnlCaption";
        this.pnlCaption.Size = new Size(500, 0x12);
        this.pnlCaption.TabIndex = 8;
        this.lblCaption.BackColor = SystemColors.Control;
        this.lblCaption.Dock = DockStyle.Top;
        this.lblCaption.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lblCaption.Location = new Point(0, 0);
        this.lblCaption.Name = "lbl";
        this.lblCaption.Size = new Size(500, 0x12);
        this.lblCaption.TabIndex = 1;
        this.lblCaption.Text = "#TestTableName";
        this.lblCaption.TextAlign = ContentAlignment.MiddleCenter;
        this.pnlSepCaption.BackColor = Color.Black;
        this.pnlSepCaption.Dock = DockStyle.Top;
        this.pnlSepCaption.Location = new Point(0, 0xf2);
        this.pnlSepCaption.Name = "pnlSepCaption";
        this.pnlSepCaption.Size = new Size(500, 1);
        this.pnlSepCaption.TabIndex = 8;
        this.grdDetails.AllowUserToAddRows = false;
        this.grdDetails.AllowUserToDeleteRows = false;
        DataGridViewCellStyle style = new DataGridViewCellStyle();
        style.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style.BackColor = Color.White;
        style.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        style.ForeColor = Color.Black;
        style.SelectionBackColor = Color.WhiteSmoke;
        style.SelectionForeColor = Color.Black;
        style.WrapMode = DataGridViewTriState.True;
        this.grdDetails.DefaultCellStyle = style;
        this.grdDetails.BackgroundColor = SystemColors.Control;
        this.grdDetails.BorderStyle = BorderStyle.None;
        DataGridViewCellStyle style2 = new DataGridViewCellStyle();
        style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        style2.BackColor = Color.White;
        style2.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        style2.ForeColor = SystemColors.WindowText;
        style2.SelectionBackColor = Color.White;
        style2.SelectionForeColor = SystemColors.WindowText;
        style2.WrapMode = DataGridViewTriState.True;
        this.grdDetails.ColumnHeadersDefaultCellStyle = style2;
        this.grdDetails.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        this.grdDetails.ColumnHeadersHeight = 0x1b;
        this.grdDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.grdDetails.Dock = DockStyle.Left;
        this.grdDetails.GridColor = SystemColors.Control;
        this.grdDetails.Location = new Point(0x16, 0x6e);
        this.grdDetails.Name = "grdDetails";
        this.grdDetails.RowHeadersVisible = false;
        this.grdDetails.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        this.grdDetails.RowTemplate.DefaultCellStyle.BackColor = Color.White;
        this.grdDetails.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.grdDetails.Size = new Size(520, 0x158);
        this.grdDetails.TabIndex = 0;
        this.grdDetails.CellPainting += new DataGridViewCellPaintingEventHandler(this.Grid_CellPainting);
        this.pnlColSpace.BackColor = Color.White;
        this.pnlColSpace.Dock = DockStyle.Left;
        this.pnlColSpace.Location = new Point(0, 0);
        this.pnlColSpace.Name = "pnlColSpace";
        this.pnlColSpace.Size = new Size(0x16, 0x1d4);
        this.pnlColSpace.TabIndex = 4;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.pnlSepCaption);
        base.Controls.Add(this.grdDetails);
        base.Controls.Add(this.pnlCaption);
        base.Controls.Add(this.pnlColSpace);
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Name = "TabE37PO1WidgetSkin";
        base.Size = new Size(0x1d4, 0x1d2);
        this.pnlCaption.ResumeLayout(false);
        ((ISupportInitialize) this.grdDetails).EndInit();
        base.ResumeLayout(false);
    }
}
