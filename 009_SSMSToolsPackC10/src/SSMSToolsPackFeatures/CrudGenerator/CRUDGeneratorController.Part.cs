using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SSMSToolsPackFeatures.CrudGenerator;

/// <summary>
/// The rest of CrudScriptGenerator: the four procedures of a table, each its template (settings) with the
/// placeholders filled from the table's columns (name, type with its length, identity, primary key).
/// </summary>
public partial class CrudScriptGenerator
{
    /// <summary>Starts the generator for a table of the active window's database (the dialog's OK).</summary>
    internal bool Generate(string schema, string tableName)
    {
        TableInfo info = new TableInfo
        {
            Catalog = Tie.ConnectionManager.DatabaseName,
            Schema = string.IsNullOrEmpty(schema) ? null : schema,
            TableName = tableName,
            ConnectionString = Tie.ConnectionManager.ConnectionString,
        };
        return new Couple(RunWorker, TryInsertScript, null) { Data = info }.Run();
    }

    private string CreateSelectProcedure(DataRow[] columns, TableInfo info, Couple worker, Dictionary<string, string> viewInfo)
    {
        CRUDGeneratorSettings settings = CRUDGeneratorSettings.Instance();
        DataRow[] keys = Keys(columns);
        string where = string.Join(" AND ", keys.Select(k => settings.SelectAllDataIfNullInput
            ? "([" + Name(k) + "] = @" + Name(k) + " OR @" + Name(k) + " IS NULL)"
            : "[" + Name(k) + "] = @" + Name(k)));
        return Fill(settings.SelectTemplate, settings.GeneralPrefix + viewInfo.Values.First() + settings.SelectSuffix, viewInfo, Parameters(keys), new Dictionary<string, string>
        {
            { "|columnList|", ColumnList(columns) },
            { "|whereStatement|", where },
        });
    }

    private string CreateInsertProcedure(DataRow[] columns, TableInfo info, Couple worker, Dictionary<string, string> viewInfo)
    {
        CRUDGeneratorSettings settings = CRUDGeneratorSettings.Instance();
        DataRow[] inserted = columns.Where(c => !Flag(c, "IS_IDENTITY")).ToArray();
        DataRow[] keys = Keys(columns);
        string where = string.Join(" AND ", keys.Select(k => Flag(k, "IS_IDENTITY") ? "[" + Name(k) + "] = SCOPE_IDENTITY()" : "[" + Name(k) + "] = @" + Name(k)));
        return Fill(settings.InsertTemplate, settings.InsertPrefix + viewInfo.Values.First() + settings.InsertSuffix, viewInfo, Parameters(inserted), new Dictionary<string, string>
        {
            { "|insertColumnList|", ColumnList(inserted) },
            { "|values|", string.Join(", ", inserted.Select(c => "@" + Name(c))) },
            { "|selectColumnList|", ColumnList(columns) },
            { "|whereStatement|", where },
        });
    }

    private string CreateUpdateProcedure(DataRow[] columns, TableInfo info, Couple worker, Dictionary<string, string> viewInfo)
    {
        CRUDGeneratorSettings settings = CRUDGeneratorSettings.Instance();
        DataRow[] keys = Keys(columns);
        string where = string.Join(" AND ", keys.Select(k => "[" + Name(k) + "] = @" + Name(k)));
        return Fill(settings.UpdateTemplate, settings.UpdatePrefix + viewInfo.Values.First() + settings.UpdateSuffix, viewInfo, Parameters(columns), new Dictionary<string, string>
        {
            { "|updateColumnList|", string.Join(", ", columns.Where(c => !Flag(c, "IS_IDENTITY") && !keys.Contains(c)).Select(c => "[" + Name(c) + "] = @" + Name(c))) },
            { "|selectColumnList|", ColumnList(columns) },
            { "|whereStatement|", where },
        });
    }

    private string CreateDeleteProcedure(DataRow[] columns, TableInfo info, Couple worker, Dictionary<string, string> viewInfo)
    {
        CRUDGeneratorSettings settings = CRUDGeneratorSettings.Instance();
        DataRow[] keys = Keys(columns);
        return Fill(settings.DeleteTemplate, settings.DeletePrefix + viewInfo.Values.First() + settings.DeleteSuffix, viewInfo, Parameters(keys), new Dictionary<string, string>
        {
            { "|whereStatement|", string.Join(" AND ", keys.Select(k => "[" + Name(k) + "] = @" + Name(k))) },
        });
    }

    private static string Fill(string template, string procName, Dictionary<string, string> viewInfo, string inputParams, Dictionary<string, string> values)
    {
        string text = template.Replace("|schema|", viewInfo.Values.Last()).Replace("|tableName|", viewInfo.Values.First())
            .Replace("|procName|", procName).Replace("|inputParams|", inputParams);
        foreach (KeyValuePair<string, string> value in values)
        {
            text = text.Replace(value.Key, value.Value);
        }
        return text;
    }

    /// <summary>The primary key columns (all columns when the table has none).</summary>
    private static DataRow[] Keys(DataRow[] columns)
    {
        DataRow[] keys = columns.Where(c => Flag(c, "IS_PRIMARY_KEY")).ToArray();
        return keys.Length == 0 ? columns : keys;
    }

    private string Parameters(IEnumerable<DataRow> columns)
    {
        return string.Join("," + Environment.NewLine, columns.Select(c => "    @" + Name(c) + " " + c["DATA_TYPE"]
            + GetLengthSuffix(c["DATA_TYPE"].ToString(), Number(c, "NUMERIC_PRECISION"), Number(c, "NUMERIC_SCALE"), Number(c, "CHARACTER_MAXIMUM_LENGTH"), Number(c, "DATETIME_PRECISION"))));
    }

    private static string ColumnList(IEnumerable<DataRow> columns)
    {
        return string.Join(", ", columns.Select(c => "[" + Name(c) + "]"));
    }

    private static string Name(DataRow column)
    {
        return column["COLUMN_NAME"].ToString();
    }

    private static bool Flag(DataRow column, string name)
    {
        return column[name] != DBNull.Value && Convert.ToInt32(column[name]) == 1;
    }

    private static int Number(DataRow column, string name)
    {
        return column[name] == DBNull.Value ? 0 : Convert.ToInt32(column[name]);
    }
}
