using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Results column statistics: each column of the focused results grid summarised by the analyzer of its data type
/// (numbers, text, binary, dates and times, other values) and shown in that type's view, one under the other.
/// </summary>
public class ColumnStatisticsPage : Quadruple
{
    private bool ShowColumnStatistics()
    {
        EditorContext.ResultsGridHost.Connect();
        GridControl grid = EditorContext.ResultsGridHost.Container.Results.GridControls.FirstOrDefault();
        if (grid == null)
        {
            return false;
        }
        GridReader reader = new GridReader(grid);
        using (Form form = new Form { Text = "Column Statistics", Width = 520, Height = 600, StartPosition = FormStartPosition.CenterParent })
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Name = "columnsPanel", Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            form.Controls.Add(panel);
            for (int column = 0; column < reader.ColumnCount; column++)
            {
                CacheEntry2 entry = Analyze(reader, column, out Control view);
                GroupBox box = new GroupBox { Name = "column" + column, Text = entry.Label, Width = 480, Height = view.Height + 24 };
                view.Dock = DockStyle.Fill;
                box.Controls.Add(view);
                panel.Controls.Add(box);
            }
            form.ShowDialog(Doublet.MainWindow);
        }
        return true;
    }

    // The column's non-null cells summarised by the analyzer of its SQL type, and the view that shows that summary.
    private static CacheEntry2 Analyze(GridReader reader, int column, out Control view)
    {
        long rows = reader.RowCount;
        List<string> cells = new List<string>();
        for (long row = 0; row < rows; row++)
        {
            string cell = reader.Cell(row, column);
            if (!string.IsNullOrEmpty(cell) && cell != "NULL")
            {
                cells.Add(cell);
            }
        }
        string sqlType = reader.SqlType(column);
        Bounds bounds;
        switch (sqlType)
        {
            case "bigint": case "int": case "smallint": case "tinyint": case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                MetricsReport report = (MetricsReport)new DescriptiveStatistics().Summarize(cells.Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToList(), rows);
                RangeSliderView slider = new RangeSliderView();
                slider.UpdateView(report);
                bounds = report;
                view = slider;
                break;
            case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "xml":
                Statistics statistics = (Statistics)new TextAnalyzer2().ComputeStatistics(cells, rows);
                TrendBarControl trend = new TrendBarControl();
                trend.UpdateSnapshot(statistics);
                bounds = statistics;
                view = trend;
                break;
            case "binary": case "varbinary": case "image": case "timestamp": case "rowversion":
                StatsSnapshot snapshot = (StatsSnapshot)new ChunkAnalyzer().Analyze(cells.Select(Bytes).ToList(), rows);
                RangeBar bar = new RangeBar();
                bar.UpdateView(snapshot);
                bounds = snapshot;
                view = bar;
                break;
            case "date": case "datetime": case "datetime2": case "smalldatetime":
                TemporalFormatter<DateTime> dates = (TemporalFormatter<DateTime>)new HistogramBuilder<DateTime>().Build(cells.Select(c => DateTime.Parse(c, CultureInfo.InvariantCulture)).ToList(), rows);
                InfoBanner banner = new InfoBanner();
                banner.Populate(dates);
                bounds = dates;
                view = banner;
                break;
            case "time":
                TemporalFormatter<TimeSpan> times = (TemporalFormatter<TimeSpan>)new HistogramBuilder<TimeSpan>().Build(cells.Select(c => TimeSpan.Parse(c, CultureInfo.InvariantCulture)).ToList(), rows);
                InfoBanner timeBanner = new InfoBanner();
                timeBanner.Populate(times);
                bounds = times;
                view = timeBanner;
                break;
            default:
                TextSummary summary = (TextSummary)new TextAnalyzer().Analyze(cells.Cast<object>().ToList(), rows);
                ValueReadoutView readout = new ValueReadoutView();
                readout.UpdateLabels(summary);
                bounds = summary;
                view = readout;
                break;
        }
        return new CacheEntry2(reader.ColumnName(column), sqlType, cells.Count, bounds);
    }

    // A binary cell as the grid shows it ("0x0A1B...") back to its bytes.
    private static byte[] Bytes(string cell)
    {
        string hex = cell.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? cell.Substring(2) : cell;
        return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
    }
}
