/*
 * Builds one text report for a group folder on a background worker. ExportGroup fills the parent's
 * entry list from server names when it is empty. For each entry, LoadEntry fetches results once
 * and prunes rows, then ProcessEntry sends each remaining row through GetChanges and AppendChanges
 * into a shared StringBuilder. Progress, detail and status go back through the worker, and
 * cancellation is checked around each step. On success the worker's Payload is replaced by a
 * ConnectionBuilder that holds the finished buffer; other helpers build scripts, reshape count
 * tables, classify text and join exception messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

[ComVisible(false)]
public partial class TableExporter : Quad
{
    /// <summary>
    /// Returns false as soon as cancellation is seen, and in that case leaves worker.Payload
    /// unchanged. It returns true only after Payload is replaced and 100 percent is reported. The
    /// worker is cast to BackgroundWorker throughout, so it must be one.
    /// </summary>
    private bool ExportGroup(Triple worker)
    {
        // The code needs Payload to hold a GroupFolder, because a failed "as" gives null and the
        // IsRoot access below would throw.
        var folder = worker.Payload as GroupFolder;
        // The lookup value is only an initial capacity hint and does not limit how much text can
        // be appended.
        var output = new StringBuilder(ConstantLookup.GetInt(284));

        // Root folders get two header lines before any entry text, but the empty-report branch
        // clears them again.
        if (folder.IsRoot)
        {
            output.AppendLine(StringTable.Get(28022)).AppendLine(StringTable.Get(28364));
        }

        // Entries are created from server names only while the list is empty, so later exports
        // reuse the same entry objects and any Results already cached on them.
        if (folder.Parent.Entries.Count == 0)
        {
            foreach (string name in GetServerNames(folder.Parent.ConnectionInfo))
            {
                var newEntry = new C12ServerEntry { EntryName = name, Group = folder.Parent };
                folder.Parent.Entries.Add(newEntry);
            }
        }

        int index = 1;
        bool anyChanges = false;

        foreach (C12ServerEntry entry in folder.Parent.Entries)
        {
            int entryCount = entry.Group.Entries.Count;
            // Integer division gives each entry its starting share of the bar: with 4 entries, the
            // third (index 3) starts at 100*2/4 = 50.
            int progress = 100 * (index - 1) / entryCount;
            worker.Detail = string.Concat(
                StringTable.Get(28342), index.ToString(),
                StringTable.Get(28231), folder.Parent.Entries.Count.ToString(),
                StringTable.Get(28225), folder.Parent.Name,
                StringTable.Get(28236), entry.EntryName,
                StringTable.Get(28232));
            worker.Status = StringTable.Get(28318);
            ((BackgroundWorker)worker).ReportProgress(progress);

            // Checked before loading so a cancel request avoids starting a possibly slow load.
            if (((BackgroundWorker)worker).CancellationPending)
            {
                return false;
            }

            // LoadEntry must run first, because ProcessEntry reads entry.Results directly.
            LoadEntry(entry, worker);
            // anyChanges latches true once any entry produces output, and a later false does not
            // reset it.
            if (ProcessEntry(entry, output, worker, progress))
            {
                anyChanges = true;
            }

            if (((BackgroundWorker)worker).CancellationPending)
            {
                return false;
            }

            index++;
        }

        var result = new ConnectionBuilder { ConnectionInfo = folder.Parent.ConnectionInfo };

        // The result object built above is dropped if cancellation arrived during the last entry.
        if (((BackgroundWorker)worker).CancellationPending)
        {
            return false;
        }

        if (anyChanges)
        {
            // Trims as many characters as that string plus a newline from the end, so when
            // anyChanges is true the buffer must end with exactly that text.
            int separatorLength = string.Concat(StringTable.Get(28234), Environment.NewLine).Length;
            output.Remove(output.Length - separatorLength, separatorLength);
            result.Buffer = output;
        }
        else
        {
            output.Clear();
            string title = StringTable.Get(28255);
            // Zero entries pick one fixed title, exactly one entry uses that entry's name, and two
            // or more keep the default.
            if (folder.Parent.Entries.Count == 0)
            {
                title = StringTable.Get(28273);
            }
            else if (folder.Parent.Entries.Count == 1)
            {
                title = folder.Parent.Entries[0].EntryName;
            }

            AppendEmptyReport(folder.Name, title, output);
            result.Buffer = output;
        }

        // Both branches end the buffer with one blank line before it is handed back through
        // Payload.
        result.Buffer.AppendLine();
        worker.Payload = result;
        ((BackgroundWorker)worker).ReportProgress(100);
        return true;
    }

    /// <summary>
    /// Walks parent rows from last to first so RemoveAt(i) never shifts a row that has not been
    /// visited yet.
    /// </summary>
    private void FilterByChangeType(C12ServerEntry entry)
    {
        DataTable parents = entry.Results.Tables[StringTable.Get(28172)];
        DataTable children = entry.Results.Tables[StringTable.Get(28181)];

        for (int i = parents.Rows.Count - 1; i >= 0; i--)
        {
            DataRow row = parents.Rows[i];

            // Parents with this marker value are dropped, together with their child rows, unless
            // the group settings are dirty.
            if (row[StringTable.Get(28189)].ToString() == StringTable.Get(28193))
            {
                if (!entry.Group.Settings.IsDirty)
                {
                    foreach (DataRow child in row.GetChildRows(StringTable.Get(28204)))
                    {
                        children.Rows.Remove(child);
                    }
                    parents.Rows.RemoveAt(i);
                    continue;
                }
            }

            // When SortOrder differs from the lookup constant, it is treated as a flags enum that
            // selects which child change types to keep.
            if (Convert.ToInt32(entry.Group.Settings.SortOrder) != ConstantLookup.GetInt(354))
            {
                Enum categories = entry.Group.Settings.SortOrder;
                DataRow[] childRows = row.GetChildRows(StringTable.Get(28204));
                int removed = 0;

                foreach (DataRow child in childRows)
                {
                    int changeType = Convert.ToInt32(child[StringTable.Get(28220)]);
                    // HasFlag is true only when every bit of changeType is set in categories. For
                    // example, flags 1|4 keep type 4 and drop type 2, and a type of 0 always
                    // passes.
                    if (!categories.HasFlag((Enum)Enum.ToObject(categories.GetType(), changeType)))
                    {
                        children.Rows.Remove(child);
                        removed++;
                    }
                }

                // A parent whose children were all removed is dropped as well, and this includes a
                // parent that had no children at all (0 == 0).
                if (removed == childRows.Length)
                {
                    parents.Rows.RemoveAt(i);
                }
            }
        }

        // Row removals here are immediate, so AcceptChanges only marks the rows that remain as
        // unchanged.
        entry.Results.AcceptChanges();
    }

    /// <summary>
    /// If a parent's flag is true, it keeps only the children whose flag is also true, and it is
    /// dropped if none remain. If the parent's flag is false, the parent and all its children are
    /// removed.
    /// </summary>
    private void FilterUnchanged(C12ServerEntry entry)
    {
        DataTable parents = entry.Results.Tables[StringTable.Get(28620)];
        DataTable children = entry.Results.Tables[StringTable.Get(28629)];

        for (int i = parents.Rows.Count - 1; i >= 0; i--)
        {
            DataRow row = parents.Rows[i];
            DataRow[] childRows = row.GetChildRows(StringTable.Get(28637));

            if (Convert.ToBoolean(row[StringTable.Get(28653)]))
            {
                int removed = 0;
                foreach (DataRow child in childRows)
                {
                    if (!Convert.ToBoolean(child[StringTable.Get(28653)]))
                    {
                        children.Rows.Remove(child);
                        removed++;
                    }
                }

                if (removed == childRows.Length)
                {
                    parents.Rows.RemoveAt(i);
                }
            }
            else
            {
                foreach (DataRow child in childRows)
                {
                    children.Rows.Remove(child);
                }
                parents.Rows.RemoveAt(i);
            }
        }

        entry.Results.AcceptChanges();
    }

    /// <summary>
    /// Results are fetched only while null, so a second export filters the already pruned cached
    /// tables again instead of reloading them.
    /// </summary>
    private void LoadEntry(C12ServerEntry entry, Triple worker)
    {
        if (((BackgroundWorker)worker).CancellationPending)
        {
            return;
        }

        if (entry.Results == null)
        {
            entry.Results = LoadResults(worker, entry.Group.ConnectionInfo, entry.EntryName, entry.ServerName, entry.Query, entry.Group.Settings.IsDirty);
        }

        // Filtering runs only when IsLoaded is set. Groups with more than one entry are filtered
        // by change type, and single-entry groups are filtered by the flag column.
        if (!entry.Group.Settings.IsLoaded)
        {
            return;
        }

        if (entry.Group.Entries.Count > 1)
        {
            FilterByChangeType(entry);
            return;
        }

        FilterUnchanged(entry);
    }

    /// <summary>
    /// Returns false on cancellation. Otherwise result is overwritten by each AppendChanges call,
    /// which always returns true, so the method returns true if any row produced non-empty changes.
    /// </summary>
    private bool ProcessEntry(C12ServerEntry entry, StringBuilder output, Triple worker, int baseProgress)
    {
        if (((BackgroundWorker)worker).CancellationPending)
        {
            return false;
        }

        // When the table is empty the loop body never runs, so the division by total below is
        // never reached with zero.
        int total = entry.Results.Tables[StringTable.Get(28649)].Rows.Count;
        bool result = false;
        int index = 0;

        foreach (DataRow row in entry.Results.Tables[StringTable.Get(28649)].Rows)
        {
            if (((BackgroundWorker)worker).CancellationPending)
            {
                return false;
            }

            index++;
            // Evaluated left to right in integers: with 3 entries, total 10 and index 5, 100/3 =
            // 33, then 33*5 = 165, then 165/10 = 16.
            int step = 100 / entry.Group.Entries.Count * index / total;
            ((BackgroundWorker)worker).ReportProgress(baseProgress + step);

            DataTable changes = GetChanges(entry, row, worker, index, total);
            if (changes != null && changes.Rows.Count > 0)
            {
                result = AppendChanges(entry, changes, output);
            }

            if (((BackgroundWorker)worker).CancellationPending)
            {
                return false;
            }
        }

        return result;
    }

    /// <summary>
    /// Fills a template script with values. The left and right names have one substring replaced in
    /// the first two slots but are inserted raw in the later ones. Placeholders are then replaced
    /// with lists built per column, and the last placeholder depends on the alias.
    /// </summary>
    private string BuildScript(string alias, string objectName, string leftName, string rightName, bool useFirstOption, IList<DataRow> columns)
    {
        string script = string.Concat(
            StringTable.Get(28532), leftName.Replace(StringTable.Get(28542), StringTable.Get(28536)),
            StringTable.Get(28421), rightName.Replace(StringTable.Get(28542), StringTable.Get(28536)),
            StringTable.Get(28432), useFirstOption ? StringTable.Get(28456) : StringTable.Get(28461),
            StringTable.Get(28470), objectName,
            StringTable.Get(26874), leftName,
            StringTable.Get(26874), rightName,
            StringTable.Get(26758));

        var selectList = new StringBuilder(ConstantLookup.GetInt(284));
        var expressionList = new StringBuilder(ConstantLookup.GetInt(284));
        string keyList = "";

        foreach (DataRow column in columns)
        {
            int columnType = Convert.ToInt32(column[StringTable.Get(26784)]);
            string columnName = column[StringTable.Get(26800)].ToString();

            keyList = string.Concat(keyList, StringTable.Get(26692), columnName, StringTable.Get(26689));

            string expression = "";
            // The type codes match those returned by GetChangeType. A column whose code matches
            // none of these branches gets an empty expression but still adds entries to all three
            // lists.
            if (columnType == 4)
            {
                expression = string.Concat(StringTable.Get(26691), columnName, StringTable.Get(26713), alias, StringTable.Get(26734));
            }
            else if (columnType == 8)
            {
                expression = string.Concat(StringTable.Get(26691), columnName, StringTable.Get(26748), alias, StringTable.Get(26734));
            }
            else if (columnType == ConstantLookup.GetInt(40))
            {
                expression = string.Concat(StringTable.Get(26625), columnName, StringTable.Get(26748), alias, StringTable.Get(26734));
            }
            else if (columnType == 2)
            {
                expression = string.Concat(StringTable.Get(26649), columnName, StringTable.Get(26748), alias, StringTable.Get(26734));
            }
            else if (columnType == ConstantLookup.GetInt(27) || columnType == 1)
            {
                expression = string.Concat(StringTable.Get(26678), columnName, StringTable.Get(26672), alias, StringTable.Get(26734));
            }

            selectList.Append(StringTable.Get(26682)).Append(expression).Append(StringTable.Get(27083)).Append(columnName).Append(StringTable.Get(27107));
            expressionList.Append(expression).Append(StringTable.Get(27116));
        }

        int separatorLength = StringTable.Get(27116).Length;
        // Trims the trailing separator and the final character of the select list. With an empty
        // column list these trims get a negative index and throw ArgumentOutOfRangeException.
        expressionList.Remove(expressionList.Length - separatorLength, separatorLength);
        selectList.Remove(selectList.Length - 1, 1);

        script = script
            .Replace(StringTable.Get(27112), keyList)
            .Replace(StringTable.Get(27122), selectList.ToString())
            .Replace(StringTable.Get(27131), expressionList.ToString());

        // The final placeholder gets one of two fixed strings, depending on whether the alias
        // contains the given substring.
        if (alias.Contains(StringTable.Get(27011)))
        {
            script = script.Replace(StringTable.Get(27020), StringTable.Get(27027));
        }
        else
        {
            script = script.Replace(StringTable.Get(27020), StringTable.Get(27047));
        }

        return script;
    }

    /// <summary>
    /// Reads only the first source row, which must exist or Rows[0] throws. Source columns after
    /// the fourth each become one output row, carrying the identity fields and the column name, and
    /// only when the value is non-null and non-zero.
    /// </summary>
    private DataTable UnpivotCounts(DataTable source)
    {
        var result = new DataTable();
        result.Columns.Add(StringTable.Get(26969), typeof(string));
        result.Columns.Add(StringTable.Get(26964), typeof(string));
        result.Columns.Add(StringTable.Get(27041), typeof(string));
        result.Columns.Add(StringTable.Get(26947), typeof(string));
        result.Columns.Add(StringTable.Get(27050), typeof(long));
        result.Columns.Add(StringTable.Get(27070), typeof(DateTime));

        List<DataColumn> valueColumns = source.Columns.OfType<DataColumn>().Skip(4).ToList();
        DataRow firstRow = source.Rows[0];

        foreach (DataColumn column in valueColumns)
        {
            // For example, later columns holding 3, 0 and DBNull yield exactly one row, for the
            // column holding 3. Any non-null value must be convertible to Int64.
            if (firstRow[column] != DBNull.Value && Convert.ToInt64(firstRow[column]) != 0L)
            {
                result.Rows.Add(new object[]
                {
                    firstRow[StringTable.Get(26969)],
                    firstRow[StringTable.Get(26964)],
                    firstRow[StringTable.Get(27041)],
                    column.ColumnName,
                    firstRow[column],
                    firstRow[StringTable.Get(27070)]
                });
            }
        }

        return result;
    }

    /// <summary>
    /// Writes one data line per change row. If the numeric column is negative, it writes fixed text
    /// instead of commands. Otherwise it writes one command line, plus a second block keyed on a
    /// row value when the settings are root. It always returns true.
    /// </summary>
    private bool AppendChanges(C12ServerEntry entry, DataTable changes, StringBuilder output)
    {
        string objectName = entry.Group.Settings.Name;
        string description = entry.Group.Settings.Description;
        bool isRoot = entry.Group.Settings.IsRoot;

        foreach (DataRow row in changes.Rows)
        {
            output.Append(StringTable.Get(26988)).Append(objectName)
                .Append(StringTable.Get(26998)).Append(entry.EntryName)
                .Append(StringTable.Get(26882)).Append(row[StringTable.Get(26904)].ToString())
                .Append(StringTable.Get(26927)).Append(row[StringTable.Get(27333)].ToString())
                .Append(StringTable.Get(27342)).Append(row[StringTable.Get(27354)].ToString())
                .Append(StringTable.Get(27375)).Append(row[StringTable.Get(27387)].ToString())
                .Append(StringTable.Get(27276)).Append(row[StringTable.Get(27294)].ToString())
                .Append(StringTable.Get(27298))
                .Append(((DateTime)row[StringTable.Get(27200)]).ToString(StringTable.Get(27221)))
                .Append(StringTable.Get(27245));

            // A negative value skips all command text for the row, and root settings add one extra
            // line before the closing text.
            if (Convert.ToInt64(row[StringTable.Get(27294)]) < 0)
            {
                output.Append(StringTable.Get(25792));
                if (isRoot)
                {
                    output.AppendLine(StringTable.Get(25830));
                }
                output.Append(StringTable.Get(25736));
                continue;
            }

            // Depends only on objectName, so it has the same value for every row in this call.
            bool matches = objectName.Contains(StringTable.Get(27262));

            output.Append(StringTable.Get(27259)).Append(entry.EntryName)
                .Append(StringTable.Get(27147)).Append(row[StringTable.Get(26904)].ToString())
                .Append(StringTable.Get(27147)).Append(row[StringTable.Get(27333)].ToString())
                .Append(StringTable.Get(27159)).Append(row[StringTable.Get(27387)].ToString())
                .Append(StringTable.Get(27161)).Append(objectName.Replace(StringTable.Get(27170), StringTable.Get(27180)))
                .AppendLine(string.Concat(
                    matches ? StringTable.Get(27177) : StringTable.Get(27509),
                    isRoot ? StringTable.Get(27619) : StringTable.Get(27614)));

            // Non-root settings stop here, so only root settings get the second keyed block.
            if (!isRoot)
            {
                continue;
            }

            string key = row[StringTable.Get(27387)].ToString();
            output.Append(StringTable.Get(27628)).Append(entry.EntryName)
                .Append(StringTable.Get(27147)).Append(row[StringTable.Get(26904)].ToString())
                .Append(StringTable.Get(27147)).Append(row[StringTable.Get(27333)].ToString())
                .Append(StringTable.Get(27638)).Append(key)
                .Append(StringTable.Get(27646))
                .Append(StringTable.Get(27525)).Append(key)
                .Append(StringTable.Get(27535)).Append(description)
                .Append(StringTable.Get(27541))
                .Append(StringTable.Get(27552)).Append(key)
                .Append(StringTable.Get(27161)).Append(objectName.Replace(StringTable.Get(27170), StringTable.Get(27180)))
                .AppendLine(matches ? StringTable.Get(27563) : StringTable.Get(27412));
        }

        return true;
    }

    /// <summary>
    /// Writes a single placeholder line with fixed fields, the literal value -1 and the current
    /// local time formatted with a table string.
    /// </summary>
    private void AppendEmptyReport(string name, string title, StringBuilder output)
    {
        output.Append(StringTable.Get(25756)).Append(name)
            .Append(StringTable.Get(25766)).Append(title)
            .Append(StringTable.Get(25778))
            .Append(StringTable.Get(25672)).Append(StringTable.Get(25684))
            .Append(StringTable.Get(25672)).Append(StringTable.Get(25698))
            .Append(StringTable.Get(25672)).Append(StringTable.Get(25726))
            .Append(StringTable.Get(25672)).Append(StringTable.Get(25610))
            .Append(-1).Append(StringTable.Get(25636))
            .Append(DateTime.Now.ToString(StringTable.Get(26049)))
            .AppendLine(StringTable.Get(26073));
    }

    /// <summary>
    /// Tests groups of substrings in a fixed order, case-insensitively, and the first match wins.
    /// Text matching nothing falls back to 1, the same code as the first group. A null argument
    /// throws when IndexOf is called on it.
    /// </summary>
    private int GetChangeType(string text)
    {
        if (text.IndexOf(StringTable.Get(40066), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40073), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40084), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 1;
        }

        if (text.IndexOf(StringTable.Get(40080), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40092), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40090), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40097), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40111), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40119), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 2;
        }

        if (text.IndexOf(StringTable.Get(40127), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(StringTable.Get(40122), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 4;
        }

        if (text.IndexOf(StringTable.Get(40001), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 8;
        }

        if (text.IndexOf(StringTable.Get(40016), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return ConstantLookup.GetInt(27);
        }

        if (text.IndexOf(StringTable.Get(40028), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return ConstantLookup.GetInt(40);
        }

        return 1;
    }

    /// <summary>
    /// Replacements run before wrapping so the delimiter added afterwards is not itself replaced.
    /// Any Knot value other than Both, End or Start returns the replaced text without any
    /// delimiter.
    /// </summary>
    private string Quote(string value, Knot mode)
    {
        value = value.Replace(StringTable.Get(40024), StringTable.Get(40026)).Replace(StringTable.Get(40039), StringTable.Get(40033));

        if (mode == Knot.Both)
        {
            value = string.Concat(StringTable.Get(40039), value, StringTable.Get(40039));
        }
        else if (mode == Knot.End)
        {
            value += StringTable.Get(40039);
        }
        else if (mode == Knot.Start)
        {
            value = string.Concat(StringTable.Get(40039), value);
        }

        return value;
    }

    /// <summary>
    /// Returns an empty table with five string columns, one long column and one DateTime column, so
    /// callers must add rows in that column order.
    /// </summary>
    private DataTable CreateSummaryTable()
    {
        return new DataTable
        {
            Columns =
            {
                { StringTable.Get(40034), typeof(string) },
                { StringTable.Get(40055), typeof(string) },
                { StringTable.Get(40058), typeof(string) },
                { StringTable.Get(39951), typeof(string) },
                { StringTable.Get(39952), typeof(string) },
                { StringTable.Get(39973), typeof(long) },
                { StringTable.Get(39977), typeof(DateTime) }
            }
        };
    }

    /// <summary>
    /// Walks the InnerException chain from the outermost exception inward. Each message gets one
    /// substring replaced and is followed by the separator, including the last one. A null argument
    /// yields an empty string.
    /// </summary>
    private string GetExceptionMessages(Exception exception)
    {
        string messages = "";
        for (; exception != null; exception = exception.InnerException)
        {
            messages = string.Concat(messages, exception.Message.Replace(StringTable.Get(39986), StringTable.Get(39996)), StringTable.Get(39993));
        }
        return messages;
    }
}
