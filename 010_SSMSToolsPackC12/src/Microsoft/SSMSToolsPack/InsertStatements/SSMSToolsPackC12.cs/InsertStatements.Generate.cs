using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The INSERT script of a table's data: the table named by the selected text is read from the active window's
/// connection and written in batches (mode 0: to a file the user chooses, 3: into the editor, 4: to the clipboard).
/// </summary>
internal sealed partial class InsertScriptGenerator
{
    private static ulong BatchSize { get { return Math.Max(1UL, SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance.BatchSize); } }
    private readonly C12Host host;
    private ScriptJobOptions options;
    private string fileName;

    public InsertScriptGenerator(C12Host package)
    {
        host = package;
    }

    /// <summary>The table to script (as the user selected its name).</summary>
    public string TableName { get; set; }

    public override void ProcessValue(int mode)
    {
        base.ProcessValue(mode);
        options = new ScriptJobOptions { ConnectionInfo = host.Editor.ConnectionInfo, Text = TableName };
        if (options.ConnectionInfo == null || string.IsNullOrWhiteSpace(options.Text))
        {
            MessageBox.Show("Select the name of a table in a connected query window.", "Insert Statements", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        options.Server = options.ConnectionInfo.ServerName;
        options.Database = UIConnectionInfoUtil.GetDatabaseName(options.ConnectionInfo);
        if (mode == 0)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "SQL files (*.sql)|*.sql", FileName = options.Text.Trim('[', ']') + ".sql" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fileName = dialog.FileName;
            }
        }
        Triple worker = new Triple();
        DoWork(worker);
        AppendText(worker);
    }

    private void GenerateScript(Triple worker)
    {
        using (SqlConnection connection = SqlConnections.Open(options.ConnectionInfo, options.Database))
        using (SqlCommand command = new SqlCommand("SELECT * FROM " + options.Text, connection))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            NameBuffer names = new NameBuffer(reader.FieldCount, options.Text);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                names.AddName("[" + reader.GetName(i).Replace("]", "]]") + "]", true);
            }
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            using (TextWriter writer = fileName == null ? text : CreateWriter(fileName))
            {
                ulong batch = 1;
                if (reader.Read())
                {
                    while (!reader.IsClosed && GenerateInserts(reader, writer, names, BatchSize, batch, worker))
                    {
                        batch++;
                    }
                }
            }
            worker.Output = fileName == null ? text.ToString() : null;
            options.IsCompleted = true;
        }
    }

    /// <summary>Writes the current row's values, comma separated.</summary>
    private void GenerateInsert(DbDataReader reader, TextWriter writer)
    {
        StringBuilder values = new StringBuilder();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            if (i > 0)
            {
                values.Append(", ");
            }
            values.Append(Literal(reader.GetValue(i), reader.GetDataTypeName(i)));
        }
        WriteText(values.ToString(), writer);
    }

    private static string Literal(object value, string sqlType)
    {
        if (value == null || value is DBNull)
        {
            return "NULL";
        }
        if (value is string || value is Guid)
        {
            string prefix = sqlType.StartsWith("n", StringComparison.OrdinalIgnoreCase) ? "N'" : "'";
            return prefix + value.ToString().Replace("'", "''") + "'";
        }
        if (value is DateTime)
        {
            return "'" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        }
        if (value is DateTimeOffset || value is TimeSpan)
        {
            return "'" + string.Format(CultureInfo.InvariantCulture, "{0}", value) + "'";
        }
        if (value is byte[])
        {
            return "0x" + BitConverter.ToString((byte[])value).Replace("-", "");
        }
        if (value is bool)
        {
            return (bool)value ? "1" : "0";
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
