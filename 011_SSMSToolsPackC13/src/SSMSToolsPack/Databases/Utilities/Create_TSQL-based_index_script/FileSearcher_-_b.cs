/*
 * Builds a DataTable of search hits by running SearchFile on each file and appending every row it
 * yields. It checks the progress object for cancellation after each row and after each file, and
 * keeps the rows gathered so far. At the end it moves the six columns into their display order.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

sealed partial class C13FileSearcher
{
    public DataTable BuildResultTable(IList<string> files, Regex regex, int contextBefore, int contextAfter, ExportProgress progress)
    {
        var table = new DataTable(StringTable.fh(23879));

        table.Columns.Add(StringTable.fh(23934), typeof(string));
        table.Columns.Add(StringTable.fh(23890), typeof(string));
        table.Columns.Add(StringTable.fh(23918), typeof(string));
        table.Columns.Add(StringTable.fh(23709), typeof(string));
        table.Columns.Add(StringTable.fh(23693), typeof(double));
        table.Columns.Add(StringTable.fh(23908), typeof(string));

        // This early return comes before the reordering at the end, so here the columns keep the
        // order they were added in.
        if (files.Count == 0 || progress.CancellationPending)
        {
            return table;
        }

        using (var fileEnumerator = files.GetEnumerator())
        {
            while (fileEnumerator.MoveNext())
            {
                var file = fileEnumerator.Current;
                var rows = SearchFile(file, regex, contextBefore, contextAfter, progress);

                // A null result from SearchFile means that file adds no rows.
                if (rows != null)
                {
                    using (var rowEnumerator = rows.GetEnumerator())
                    {
                        while (rowEnumerator.MoveNext())
                        {
                            var row = rowEnumerator.Current;
                            table.Rows.Add(row);
                            if (progress.CancellationPending)
                            {
                                break;
                            }
                        }
                    }
                    // The inner break leaves only the row loop, so cancellation has to be checked
                    // again to stop the file loop.
                    if (progress.CancellationPending)
                    {
                        break;
                    }
                }
            }
        }

        // Each SetOrdinal call shifts the other columns, so the calls must run in this sequence to
        // end with these columns at positions zero through five.
        table.Columns[StringTable.fh(23908)].SetOrdinal(0);
        table.Columns[StringTable.fh(23709)].SetOrdinal(1);
        table.Columns[StringTable.fh(23693)].SetOrdinal(2);
        table.Columns[StringTable.fh(23918)].SetOrdinal(3);
        table.Columns[StringTable.fh(23934)].SetOrdinal(4);
        table.Columns[StringTable.fh(23890)].SetOrdinal(5);

        return table;
    }
}
