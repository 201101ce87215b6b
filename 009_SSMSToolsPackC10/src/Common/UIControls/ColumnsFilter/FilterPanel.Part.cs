using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of FilterPanel: a statistics chart per column of the bound grid (numbers, strings, dates and times,
/// texts, other values each summarised by their summarizer), the secondary binding (the selected columns only)
/// and the re-layout when a chart is expanded or collapsed.
/// </summary>
public partial class FilterPanel
{
    private WeakReference asr;

    public void BindSecondaryGrid(int index, string toolTipText, GridControl grid, Color color)
    {
        toolTip.SetToolTip(columnColorPanel, toolTipText);
        columnColorPanel.BackColor = color;
        asr = new WeakReference(grid);
        columnLabel.Text = string.Format("Col {0}", index);
        List<int> columns = grid.SelectedCells.Cast<BlockOfCells>()
            .SelectMany(block => Enumerable.Range(block.X, block.Width))
            .Where(uiColumn => uiColumn > 0)
            .Select(grid.GetStorageColumnIndexByUIIndex)
            .Distinct().OrderBy(column => column).ToList();
        d(index, grid, columns);
    }

    /// <summary>Adds a chart per column: the column's values summarised by the summarizer of its SQL type.</summary>
    private void d(int index, GridControl grid, List<int> columns)
    {
        GridReader reader = new GridReader(grid);
        long rows = reader.RowCount;
        foreach (int column in columns)
        {
            string sqlType = reader.SqlType(column);
            List<string> cells = new List<string>();
            for (long row = 0; row < rows; row++)
            {
                string cell = reader.Cell(row, column);
                if (!string.IsNullOrEmpty(cell) && cell != "NULL")
                {
                    cells.Add(cell);
                }
            }
            Link category;
            MemoryUsage stats;
            switch (sqlType)
            {
                case "bigint": case "int": case "smallint": case "tinyint": case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    category = Link.FirstColumn;
                    stats = new DoubleSummarizer().SummarizeDoubles(cells.Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToList(), rows);
                    break;
                case "char": case "nchar": case "varchar": case "nvarchar":
                    category = Link.SecondColumn;
                    stats = new StringSummarizer().SummarizeStrings(cells, rows);
                    break;
                case "date": case "datetime": case "datetime2": case "smalldatetime":
                    category = Link.ThirdColumn;
                    stats = new HistogramBuilder().BuildHistogram(cells.Select(c => DateTime.Parse(c, CultureInfo.InvariantCulture)).ToList(), rows);
                    break;
                case "time":
                    category = Link.ThirdColumn;
                    stats = new TimeSpanSummarizer().SummarizeDurations(cells.Select(TimeSpan.Parse).ToList(), rows);
                    break;
                case "text": case "ntext": case "xml":
                    category = Link.FourthColumn;
                    stats = new TextStatistics().Analyze(cells, rows);
                    break;
                default:
                    category = Link.FifthColumn;
                    stats = new ObjectSummarizer().SummarizeObjects(cells.Cast<object>().ToList(), rows);
                    break;
            }
            ChartPanel panel = new ChartPanel();
            panel.Configure(reader.ColumnName(column), sqlType, columnsPanel.Width, new Bond(category));
            panel.LoadData(stats);
            panel.SizeToggled += OnChartPanelEvent;
            columnsPanel.Controls.Add(panel);
        }
    }

    /// <summary>A chart was expanded or collapsed: lay the charts out again.</summary>
    private void f(ChartPanel panel)
    {
        columnsPanel.PerformLayout();
        columnsPanel.ScrollControlIntoView(panel);
    }
}
