using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

[ComVisible(false)]
public partial class C13ScriptGenerator : CaptureBase
{
    private bool SaveFile_DoWork(ExportProgress progress)
    {
        // progress.f must hold a C13ServerGroupInfo. Otherwise groupInfo is null and the next
        // access throws.
        C13ServerGroupInfo groupInfo = progress.f as C13ServerGroupInfo;
        StringBuilder targetWriteFileData = new StringBuilder(TableAccessor.IntAt(284));
        if (groupInfo.IsExpanded)
        {
            targetWriteFileData.AppendLine(StringTable.fh(112)).AppendLine(StringTable.fh(966));
        }

        // The entry list is filled only when it is empty, so entries added earlier are kept and
        // not rebuilt.
        if (groupInfo.ParentGroup.d.Count == 0)
        {
            foreach (string name in p(groupInfo.ParentGroup.c))
            {
                groupInfo.ParentGroup.d.Add(new ServerEntry()
                {
                    Name = name,
                    Owner = groupInfo.ParentGroup
                });
            }
        }

        Int32 columLeft = 1;
        bool hasOutput = false;

        foreach (ServerEntry entry in groupInfo.ParentGroup.d)
        {
            Int32 columnTotal = entry.Owner.d.Count;
            // Each entry gets an equal share of the bar, and this is where its share starts.
            // Example: with 4 entries, the third one reports 100 * 2 / 4 = 50. The divisor is at
            // least 1 whenever the owner is this group, because the loop is running over its
            // entries.
            Int32 reportLevel = 100 * (columLeft - 1) / columnTotal;
            progress.h = String.Concat(new string[]
            {
                StringTable.fh(792),
                columLeft.ToString(),
                StringTable.fh(809),
                groupInfo.ParentGroup.d.Count.ToString(),
                StringTable.fh(811),
                groupInfo.ParentGroup.b,
                StringTable.fh(814),
                entry.Name,
                StringTable.fh(818)
            });
            progress.g = StringTable.fh(820);
            progress.ReportProgress(reportLevel);
            // Checked before the fetch and again after generation, so a cancel takes effect
            // between entries without producing a result.
            if (progress.CancellationPending)
            {
                return false;
            }

            RetrieveData(entry, progress);
            if (GenerSqlTemplate(entry, targetWriteFileData, progress, reportLevel))
            {
                hasOutput = true;
            }
            if (progress.CancellationPending)
            {
                return false;
            }

            columLeft++;
        }

        ConnectionStringBuilder result = new ConnectionStringBuilder() { ConnectionInfo = groupInfo.ParentGroup.c };
        if (progress.CancellationPending)
        {
            return false;
        }
        if (hasOutput)
        {
            // Removes the length of fh(844) plus a newline from the end of the output. This
            // assumes the output ends with exactly that text.
            Int32 removeLength = String.Concat(StringTable.fh(844), Environment.NewLine).Length;
            targetWriteFileData.Remove(targetWriteFileData.Length - removeLength, removeLength);
            result.Builder = targetWriteFileData;
        }
        else
        {
            // Also discards the header added for expanded groups.
            targetWriteFileData.Clear();

            string errorMessage = StringTable.fh(857);
            // The message depends on the entry count: none, one (that entry's name), or the
            // default for more.
            if (groupInfo.ParentGroup.d.Count == 0)
            {
                errorMessage = StringTable.fh(883);
            }
            else if (groupInfo.ParentGroup.d.Count == 1)
            {
                errorMessage = groupInfo.ParentGroup.d[0].Name;
            }

            GenerateTableDdl(groupInfo.Name, errorMessage, targetWriteFileData);
            result.Builder = targetWriteFileData;
        }

        // Both branches end with a blank line.
        result.Builder.AppendLine();
        // progress.f is replaced by the result, so the group info can no longer be reached through
        // progress after this returns.
        progress.f = result;
        progress.ReportProgress(100);
        return true;
    }

    private void RemoveRowsByType(ServerEntry entry)
    {
        DataTable parentTable = entry.Results.Tables[StringTable.fh(646)];
        DataTable childTable = entry.Results.Tables[StringTable.fh(655)];
        // Walks backwards so RemoveAt does not shift rows that have not been visited yet.
        for (int index = parentTable.Rows.Count - 1; index >= 0; index--)
        {
            DataRow parentRow = parentTable.Rows[index];
            if (parentRow[StringTable.fh(663)].ToString() == StringTable.fh(675))
            {
                if (!entry.Owner.a.g)
                {
                    // Children are removed first so none are left in childTable once their parent
                    // is gone.
                    foreach (DataRow childRow in parentRow.GetChildRows(StringTable.fh(678)))
                    {
                        childTable.Rows.Remove(childRow);
                    }
                    parentTable.Rows.RemoveAt(index);
                    // The row is already removed, so the type filter below must not touch it.
                    continue;
                }
            }

            // The per-type filter runs only when e differs from TableAccessor.IntAt(354).
            if (Convert.ToInt32(entry.Owner.a.e) != TableAccessor.IntAt(354))
            {
                DataRow[] childRows = parentRow.GetChildRows(StringTable.fh(678));
                Int32 removedCount = 0;
                foreach (DataRow childRow in childRows)
                {
                    Int32 typeColuna = Convert.ToInt32(childRow[StringTable.fh(694)]);
                    // HasFlag needs an argument of the same enum type, so the int is converted
                    // with Enum.ToObject first; a boxed int would throw. A child is kept only when
                    // every bit of its type is set in e.
                    if (!entry.Owner.a.e.HasFlag((Enum)Enum.ToObject(entry.Owner.a.e.GetType(), typeColuna)))
                    {
                        childTable.Rows.Remove(childRow);
                        removedCount++;
                    }
                }

                // Drops the parent once all its children are gone. A parent that had no children
                // matches too (0 == 0) and is removed.
                if (removedCount == childRows.Length)
                {
                    parentTable.Rows.RemoveAt(index);
                }
            }
        }
        entry.Results.AcceptChanges();
    }

    private void RemoveUnselectedRows(ServerEntry entry)
    {
        DataTable parentTable = entry.Results.Tables[StringTable.fh(710)];
        DataTable childTable = entry.Results.Tables[StringTable.fh(719)];
        for (int index = parentTable.Rows.Count - 1; index >= 0; index--)
        {
            DataRow parentRow = parentTable.Rows[index];
            // GetChildRows returns an array, so removing rows below does not disturb this loop.
            DataRow[] childRows = parentRow.GetChildRows(StringTable.fh(727));
            if (Convert.ToBoolean(parentRow[StringTable.fh(743)]))
            {
                Int32 removedCount = 0;
                foreach (DataRow childRow in childRows)
                {
                    if (!Convert.ToBoolean(childRow[StringTable.fh(743)]))
                    {
                        childTable.Rows.Remove(childRow);
                        removedCount++;
                    }
                }
                // A selected parent with no selected children, or with no children at all, is
                // removed as well.
                if (removedCount == childRows.Length)
                {
                    parentTable.Rows.RemoveAt(index);
                }
            }
            else
            {
                // An unselected parent is removed together with all of its children.
                foreach (DataRow childRow in childRows)
                {
                    childTable.Rows.Remove(childRow);
                }
                parentTable.Rows.RemoveAt(index);
            }
        }
        entry.Results.AcceptChanges();
    }

    private void RetrieveData(ServerEntry entry, ExportProgress progress)
    {
        if (progress.CancellationPending)
        {
            return;
        }
        // Results are fetched only once per entry and reused after that. The filtering below
        // changes that cached set in place.
        if (entry.Results == null)
        {
            entry.Results = q(progress, entry.Owner.c, entry.Name, entry.ServerName, entry.Description, entry.Owner.a.g);
        }
        if (!entry.Owner.a.f)
        {
            return;
        }
        // Groups with several entries filter by type; a single entry filters by its selection
        // flags.
        if (entry.Owner.d.Count > 1)
        {
            RemoveRowsByType(entry);
            return;
        }
        RemoveUnselectedRows(entry);
    }

    private bool GenerSqlTemplate(ServerEntry entry, StringBuilder targetWriteFileData, ExportProgress progress, int reportLevel)
    {
        if (progress.CancellationPending)
        {
            return false;
        }

        Int32 rowCount = entry.Results.Tables[StringTable.fh(747)].Rows.Count;
        bool hasOutput = false;
        Int32 rowIndex = 0;
        foreach (DataRow row in entry.Results.Tables[StringTable.fh(747)].Rows)
        {
            if (progress.CancellationPending)
            {
                return false;
            }

            rowIndex++;
            // Integer math runs left to right, so the row progress stays inside this entry's
            // share. Example: with 3 entries, 100 / 3 = 33. Row 2 of 4 then gives 33 * 2 / 4 = 16,
            // added to reportLevel. rowCount is nonzero here because the loop is visiting a row.
            Int32 rowLevel = 100 / entry.Owner.d.Count * rowIndex / rowCount;
            progress.ReportProgress(reportLevel + rowLevel);
            DataTable rowTable = j(entry, row, progress, rowIndex, rowCount);
            if (rowTable != null && rowTable.Rows.Count > 0)
            {
                // GenerateCompareSql always returns true, so hasOutput turns true as soon as any
                // row yields a non-empty table.
                hasOutput = GenerateCompareSql(entry, rowTable, targetWriteFileData);
            }
            if (progress.CancellationPending)
            {
                return false;
            }
        }

        return hasOutput;
    }

    private string BuildScriptTemplate(string objectName, string definition, string firstName, string secondName, bool useAlternate, IList<DataRow> columnRows)
    {
        // The name replacements apply only to the first two occurrences. The raw names are used
        // further down.
        string template = String.Concat(new string[]
        {
            StringTable.fh(622),
            firstName.Replace(StringTable.fh(632), StringTable.fh(634)),
            StringTable.fh(639),
            secondName.Replace(StringTable.fh(632), StringTable.fh(634)),
            StringTable.fh(1426),
            useAlternate ? StringTable.fh(1450) : StringTable.fh(1447),
            StringTable.fh(1456),
            definition,
            StringTable.fh(1532),
            firstName,
            StringTable.fh(1532),
            secondName,
            StringTable.fh(1280)
        });

        StringBuilder columnList = new StringBuilder(TableAccessor.IntAt(284));
        StringBuilder valueList = new StringBuilder(TableAccessor.IntAt(284));
        string declarations = "";
        foreach (DataRow columnRow in columnRows)
        {
            Int32 typeColuna = Convert.ToInt32(columnRow[StringTable.fh(1314)]);
            String columnName = columnRow[StringTable.fh(1330)].ToString();
            declarations = String.Concat(declarations, StringTable.fh(1395), columnName, StringTable.fh(1396));

            string expression = "";
            // A type code that matches no branch leaves the expression empty, but the column is
            // still listed.
            if (typeColuna == 4)
            {
                expression = String.Concat(StringTable.fh(1342), columnName, StringTable.fh(1364), objectName, StringTable.fh(1381));
            }
            else if (typeColuna == 8)
            {
                expression = String.Concat(StringTable.fh(1342), columnName, StringTable.fh(1398), objectName, StringTable.fh(1381));
            }
            else if (typeColuna == TableAccessor.IntAt(40))
            {
                expression = String.Concat(StringTable.fh(1155), columnName, StringTable.fh(1398), objectName, StringTable.fh(1381));
            }
            else if (typeColuna == 2)
            {
                expression = String.Concat(StringTable.fh(1179), columnName, StringTable.fh(1398), objectName, StringTable.fh(1381));
            }
            else if (typeColuna == TableAccessor.IntAt(27) || typeColuna == 1)
            {
                expression = String.Concat(StringTable.fh(1200), columnName, StringTable.fh(1202), objectName, StringTable.fh(1381));
            }

            columnList.Append(StringTable.fh(1212)).Append(expression).Append(StringTable.fh(1229)).Append(columnName).Append(StringTable.fh(1253));
            valueList.Append(expression).Append(StringTable.fh(1254));
        }

        // Trims the trailing separators. columnRows must not be empty, or Remove gets a negative
        // index and throws.
        int separatorLength = StringTable.fh(1254).Length;
        valueList.Remove(valueList.Length - separatorLength, separatorLength);
        columnList.Remove(columnList.Length - 1, 1);
        template = template.Replace(StringTable.fh(1258), declarations).Replace(StringTable.fh(1268), columnList.ToString()).Replace(StringTable.fh(1277), valueList.ToString());

        if (objectName.Contains(StringTable.fh(1029)))
        {
            template = template.Replace(StringTable.fh(1030), StringTable.fh(1045));
        }
        else
        {
            template = template.Replace(StringTable.fh(1030), StringTable.fh(1057));
        }

        return template;
    }

    private DataTable GenerateDataTable(DataTable targetDataTable)
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(StringTable.fh(1103), typeof(string));
        dataTable.Columns.Add(StringTable.fh(1059), typeof(string));
        dataTable.Columns.Add(StringTable.fh(1068), typeof(string));
        dataTable.Columns.Add(StringTable.fh(1090), typeof(string));
        dataTable.Columns.Add(StringTable.fh(1114), typeof(long));
        dataTable.Columns.Add(StringTable.fh(1081), typeof(DateTime));
        // The first four columns are fixed fields. Every later column becomes its own output row.
        List<DataColumn> _DataColumn = targetDataTable.Columns.OfType<DataColumn>().Skip(4).ToList();
        // Only the first row is read, so the table must have at least one row.
        DataRow DataRow = targetDataTable.Rows[0];
        foreach (DataColumn _DataColumn2 in _DataColumn)
        {
            // Null and zero values are skipped. A non-numeric value makes Convert.ToInt64 throw.
            if (DataRow[_DataColumn2] != DBNull.Value && Convert.ToInt64(DataRow[_DataColumn2]) != 0L)
            {
                DataRowCollection dataRowCollection = dataTable.Rows;
                object[] array = new object[6];
                array[0] = DataRow[StringTable.fh(1103)];
                array[1] = DataRow[StringTable.fh(1059)];
                array[2] = DataRow[StringTable.fh(1068)];
                array[3] = _DataColumn2.ColumnName;
                array[4] = DataRow[_DataColumn2];
                array[5] = DataRow[StringTable.fh(1081)];
                dataRowCollection.Add(array);
            }
        }
        return dataTable;
    }

    private bool GenerateCompareSql(ServerEntry entry, DataTable rowTable, StringBuilder targetWriteFileData)
    {
        string targetMasterTable = entry.Owner.a.a;
        String targetAlias = entry.Owner.a.b;
        bool IsAlwaysValue = entry.Owner.a.c;
        foreach (DataRow dataRow in rowTable.Rows)
        {
            targetWriteFileData.Append(StringTable.fh(1126)).Append(targetMasterTable).Append(StringTable.fh(1136)).Append(entry.Name).Append(StringTable.fh(1924)).Append(dataRow[StringTable.fh(1946)].ToString()).Append(StringTable.fh(1961)).Append(dataRow[StringTable.fh(1983)].ToString()).Append(StringTable.fh(1992)).Append(dataRow[StringTable.fh(2012)].ToString()).Append(StringTable.fh(2025)).Append(dataRow[StringTable.fh(2045)].ToString()).Append(StringTable.fh(1798)).Append(dataRow[StringTable.fh(1816)].ToString()).Append(StringTable.fh(1828))
                .Append(((DateTime)dataRow[StringTable.fh(1858)]).ToString(StringTable.fh(1871))).Append(StringTable.fh(1895));

            // A negative value writes its own block and skips the statements below.
            if (Convert.ToInt64(dataRow[StringTable.fh(1816)]) < 0)
            {
                targetWriteFileData.Append(StringTable.fh(2498));
                if (IsAlwaysValue)
                {
                    targetWriteFileData.AppendLine(StringTable.fh(2528));
                }
                targetWriteFileData.Append(StringTable.fh(2314));
                continue;
            }

            // Targets containing fh(1912) use a different statement shape. In both shapes the
            // second statement is written only when IsAlwaysValue is set.
            if (targetMasterTable.Contains(StringTable.fh(1912)))
            {
                targetWriteFileData.Append(StringTable.fh(1917)).Append(entry.Name).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1946)].ToString()).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1983)].ToString()).Append(StringTable.fh(1681)).Append(dataRow[StringTable.fh(2045)].ToString()).Append(StringTable.fh(1691)).Append(targetMasterTable.Replace(StringTable.fh(1700), StringTable.fh(1702))).AppendLine(string.Concat(StringTable.fh(1707), IsAlwaysValue ? StringTable.fh(1765) : StringTable.fh(1752)));
                if (!IsAlwaysValue)
                {
                    continue;
                }
                string text = dataRow[StringTable.fh(2045)].ToString();
                targetWriteFileData.Append(StringTable.fh(1766)).Append(entry.Name).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1946)].ToString()).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1983)].ToString()).Append(StringTable.fh(1776)).Append(text).Append(StringTable.fh(1784)).Append(StringTable.fh(1791)).Append(text).Append(StringTable.fh(1545)).Append(targetAlias).Append(StringTable.fh(1551)).Append(StringTable.fh(1570)).Append(text).Append(StringTable.fh(1691)).Append(targetMasterTable.Replace(StringTable.fh(1700), StringTable.fh(1702))).AppendLine(StringTable.fh(1581));
                continue;
            }

            targetWriteFileData.Append(StringTable.fh(1917)).Append(entry.Name).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1946)].ToString()).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1983)].ToString()).Append(StringTable.fh(1681)).Append(dataRow[StringTable.fh(2045)].ToString()).Append(StringTable.fh(1691)).Append(targetMasterTable.Replace(StringTable.fh(1700), StringTable.fh(1702))).AppendLine(string.Concat(StringTable.fh(1647), IsAlwaysValue ? StringTable.fh(1765) : StringTable.fh(1752)));
            if (!IsAlwaysValue)
            {
                continue;
            }
            string value = dataRow[StringTable.fh(2045)].ToString();
            targetWriteFileData.Append(StringTable.fh(1766)).Append(entry.Name).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1946)].ToString()).Append(StringTable.fh(1677)).Append(dataRow[StringTable.fh(1983)].ToString()).Append(StringTable.fh(1776)).Append(value).Append(StringTable.fh(1784)).Append(StringTable.fh(1791)).Append(value).Append(StringTable.fh(1545)).Append(targetAlias).Append(StringTable.fh(1551)).Append(StringTable.fh(1570)).Append(value).Append(StringTable.fh(1691)).Append(targetMasterTable.Replace(StringTable.fh(1700), StringTable.fh(1702))).AppendLine(StringTable.fh(2446));
        }
        return true;
    }

    void GenerateTableDdl(string OwnerTable, string OrderBy, StringBuilder targetWriteFileData)
    {
        var printDate = DateTime.Now;
        // -1 is written where a count would appear. The timestamp is local time.
        targetWriteFileData.Append(StringTable.fh(2326)).Append(OwnerTable).Append(StringTable.fh(2336)).Append(OrderBy).Append(StringTable.fh(2356)).Append(StringTable.fh(2378)).Append(StringTable.fh(2382)).Append(StringTable.fh(2378)).Append(StringTable.fh(2404)).Append(StringTable.fh(2378)).Append(StringTable.fh(2424)).Append(StringTable.fh(2378)).Append(StringTable.fh(2188)).Append(-1).Append(StringTable.fh(2206)).Append(printDate.ToString(StringTable.fh(2243))).AppendLine(StringTable.fh(2267));
    }

    /// <summary>
    /// The first match wins, so the order of the checks decides the code for names that match
    /// several groups. Names with no match fall back to 1, the same as the first group. Each code
    /// returned here has a branch in BuildScriptTemplate.
    /// </summary>
    private int InsertStatement_GetTypeName(string columnName)
    {
        if (columnName.IndexOf(StringTable.fh(61700), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61707), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61710), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 1;
        }
        if (columnName.IndexOf(StringTable.fh(61714), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61718), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61724), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61731), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61737), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61745), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 2;
        }
        if (columnName.IndexOf(StringTable.fh(61753), StringComparison.OrdinalIgnoreCase) >= 0 || columnName.IndexOf(StringTable.fh(61756), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 4;
        }
        if (columnName.IndexOf(StringTable.fh(61763), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 8;
        }
        if (columnName.IndexOf(StringTable.fh(61778), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return TableAccessor.IntAt(27);
        }
        if (columnName.IndexOf(StringTable.fh(61782), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return TableAccessor.IntAt(40);
        }
        return 1;
    }

    private string QuoteValue(string value, QuoteStyle style)
    {
        // Escaping runs before wrapping, so the delimiters added below are not escaped again. Any
        // other style returns the value escaped only.
        value = value.Replace(StringTable.fh(61786), StringTable.fh(61788)).Replace(StringTable.fh(61793), StringTable.fh(61795));
        if (style == QuoteStyle.Both)
        {
            value = string.Concat(StringTable.fh(61793), value, StringTable.fh(61793));
        }
        else if (style == QuoteStyle.Trailing)
        {
            value += StringTable.fh(61793);
        }
        else if (style == QuoteStyle.Leading)
        {
            value = string.Concat(StringTable.fh(61793), value);
        }
        return value;
    }

    private DataTable InitTableCols()
    {
        // Seven columns; only the last two are typed as long and DateTime.
        DataTable dataTable = new DataTable
        {
            Columns =
            {
                { StringTable.fh(61796), typeof(string) },
                { StringTable.fh(61809), typeof(string) },
                { StringTable.fh(61820), typeof(string) },
                { StringTable.fh(61577), typeof(string) },
                { StringTable.fh(61586), typeof(string) },
                { StringTable.fh(61599), typeof(long) },
                { StringTable.fh(61611), typeof(DateTime) }
            }
        };
        return dataTable;
    }

    private string GetExceptionMessage(Exception exception)
    {
        string text = "";
        // Walks the InnerException chain from the outermost exception inward, adding a separator
        // after each message. A null exception yields an empty string.
        while (exception != null)
        {
            text = text + exception.Message.Replace(StringTable.fh(61620), StringTable.fh(61622)) + StringTable.fh(61627);
            exception = exception.InnerException;
        }
        return text;
    }
}
