// Stand-in for SSMS's results grid Microsoft.SqlServer.Management.UI.Grid.GridControl (GridControl.dll). It holds
// its rows (column 0 is the row-number column, as in SSMS), its selection, its current cell and whether it has the
// focus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : Control
    {
        private Brush SELECTION_BRUSH_FIELD = SystemBrushes.Highlight;

        public GridControl(string[] columns, List<object[]> rows)
        {
            GridStorage = new Storage(columns, rows);
            ColumnsNumber = columns.Length + 1;
        }

        public BlockOfCellsCollection SelectedCells { get; set; } = new BlockOfCellsCollection();

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Selects cells as the user does: the selection changes and the grid says so.</summary>
        public void SelectCells(params BlockOfCells[] blocks)
        {
            SelectedCells = new BlockOfCellsCollection();
            foreach (BlockOfCells block in blocks)
            {
                SelectedCells.Add(block);
            }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(SelectedCells));
        }

        public IGridStorage GridStorage { get; }

        public int ColumnsNumber { get; }

        /// <summary>Stands for the focus SSMS gives the grid the user clicked last.</summary>
        public new bool Focused { get; set; }

        /// <summary>The cell last scrolled into view (row, column).</summary>
        public Tuple<long, int> VisibleCell { get; private set; }

        public Brush SelectionBrush => SELECTION_BRUSH_FIELD;

        private long currentRow;

        private int currentColumn;

        private bool currentSet;

        /// <summary>The cell with the focus: the one set last, else the first cell of the selection (row 0, column 0
        /// when none).</summary>
        public void GetCurrentCell(out long rowIndex, out int columnIndex)
        {
            rowIndex = currentSet ? currentRow : SelectedCells.Count == 0 ? 0 : SelectedCells[0].Y;
            columnIndex = currentSet ? currentColumn : SelectedCells.Count == 0 ? 0 : SelectedCells[0].X;
        }

        public void SetCurrentCell(long rowIndex, int columnIndex)
        {
            currentRow = rowIndex;
            currentColumn = columnIndex;
            currentSet = true;
        }

        public void EnsureCellIsVisible(long nRowIndex, int nColIndex)
        {
            VisibleCell = Tuple.Create(nRowIndex, nColIndex);
        }

        /// <summary>The typed result set behind the grid (column types and cell values).</summary>
        public StorageViewBase View => ((Storage)GridStorage).View;

        public int GetStorageColumnIndexByUIIndex(int indexToConvert)
        {
            return indexToConvert - 1;
        }

        private void ResetSelectedArea()
        {
            SelectedCells = new BlockOfCellsCollection();
        }

        private sealed class Storage : IGridStorage
        {
            private readonly List<object[]> rows;
            private StorageViewBase _currentVisibleView;

            /// <summary>The same result set under the name other SSMS versions keep it.</summary>
            private StorageViewBase m_dataView;

            public Storage(string[] columns, List<object[]> rows)
            {
                this.rows = rows;
                SelectedCells = columns.ToList();
                Type[] types = columns.Select((c, i) => rows.Select(r => r[i]).FirstOrDefault(v => v != null)?.GetType() ?? typeof(string)).ToArray();
                _currentVisibleView = new StorageViewBase(types, rows, columns);
                m_dataView = _currentVisibleView;
            }

            public StorageViewBase View => _currentVisibleView;

            /// <summary>The column names (SSMS's grid storage shows them under this name).</summary>
            public IList SelectedCells { get; }

            public long NumRows()
            {
                return rows.Count;
            }

            public string GetCellDataAsString(long nRowIndex, int nColIndex)
            {
                return Convert.ToString(rows[(int)nRowIndex][nColIndex - 1]);
            }
        }
    }
}
