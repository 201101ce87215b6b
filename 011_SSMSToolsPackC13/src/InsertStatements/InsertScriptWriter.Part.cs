using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The rest of C13InsertScriptWriter: scripts the data of the table selected in Object Explorer as INSERT batches into a
/// .sql file (SELECT * over the table on the node's connection, 1000 rows a batch).
/// </summary>
internal sealed partial class C13InsertScriptWriter
{
    private const ulong BatchSize = 1000;

    private readonly ObjectExplorerSelection objectExplorer;

    public C13InsertScriptWriter(ObjectExplorerSelection objectExplorer)
    {
        this.objectExplorer = objectExplorer;
    }

    /// <summary>The .sql file the last run wrote.</summary>
    public string OutputPath { get; private set; }

    public override void Prepare(int mode)
    {
        bufferCount = mode;
        ExportProgress worker = new ExportProgress();
        try
        {
            if (DoTableWork(worker))
            {
                DeliverScript(worker);
            }
        }
        catch (Exception e) when (e is DbException || e is InvalidOperationException || e is ArgumentException)
        {
            MessageBox.Show(e.Message, "Script Table Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void C13ExportTable(ExportProgress worker)
    {
        if (objectExplorer.SelectedConnection == null || string.IsNullOrEmpty(objectExplorer.SelectedTable))
        {
            throw new InvalidOperationException("Select a table in Object Explorer first.");
        }
        ScriptJob job = new ScriptJob
        {
            ConnectionInfo = objectExplorer.SelectedConnection,
            Server = objectExplorer.SelectedConnection.ServerName,
            DatabaseName = objectExplorer.SelectedDatabase ?? UIConnectionInfoUtil.GetDatabaseName(objectExplorer.SelectedConnection),
            TableName = objectExplorer.SelectedTable
        };
        SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder
        {
            DataSource = job.Server,
            InitialCatalog = job.DatabaseName,
            IntegratedSecurity = string.IsNullOrEmpty(job.ConnectionInfo.UserName),
        };
        if (!connection.IntegratedSecurity)
        {
            connection.UserID = job.ConnectionInfo.UserName;
            connection.Password = job.ConnectionInfo.Password;
        }
        OutputPath = Path.Combine(Path.GetTempPath(), job.DatabaseName + "." + job.TableName + ".sql");
        using (SqlConnection sql = new SqlConnection(connection.ConnectionString))
        using (SqlCommand command = new SqlCommand("SELECT * FROM " + job.TableName, sql))
        using (TextWriter fileWriter = OpenWriter(OutputPath))
        {
            sql.Open();
            using (DbDataReader reader = command.ExecuteReader())
            {
                LabelBatch data = new LabelBatch(0, job.TableName);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    data.AddTag("[" + reader.GetName(i) + "]", true);
                }
                ulong batch = 1;
                if (reader.Read())
                {
                    while (!reader.IsClosed && processBatch(reader, fileWriter, data, BatchSize, batch, worker))
                    {
                        batch++;
                    }
                }
            }
        }
        worker.f = File.ReadAllText(OutputPath);
    }

    /// <summary>Writes the reader's current row as a comma-separated list of T-SQL literals.</summary>
    private void WriteDataRow(DbDataReader reader, TextWriter writer)
    {
        for (int i = 0; i < reader.FieldCount; i++)
        {
            WriteAndFlush((i > 0 ? ", " : "") + Literal(reader.GetValue(i)), writer);
        }
    }

    private static string Literal(object value)
    {
        switch (value)
        {
            case DBNull _:
                return "NULL";
            case string text:
                return "N'" + text.Replace("'", "''") + "'";
            case bool flag:
                return flag ? "1" : "0";
            case DateTime date:
                return "'" + date.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            case DateTimeOffset date:
                return "'" + date.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzz", CultureInfo.InvariantCulture) + "'";
            case byte[] bytes:
                return "0x" + BitConverter.ToString(bytes).Replace("-", "");
            case Guid _:
            case TimeSpan _:
                return "'" + value + "'";
            default:
                return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
