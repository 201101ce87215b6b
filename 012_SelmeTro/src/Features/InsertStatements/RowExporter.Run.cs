using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The other half of <see cref="RowExporter"/>: scripts the rows of the table selected in Object Explorer, read
/// over the active window's connection, as batched INSERT statements to a file (mode 0), the editor (3) or the
/// clipboard (4), on a background work.
/// </summary>
internal sealed partial class RowExporter
{
    private const ulong BatchSize = 1000;

    private readonly SelmeTroHost host;

    public RowExporter(SelmeTroHost host)
    {
        this.host = host;
    }

    public override void Mark(int mode)
    {
        exportMode = mode;
        System.Windows.Forms.TreeNode node = host.u.n.SelectedNode;
        var connection = host.SqlWindows.CurrentConnection;
        if (node == null || connection == null)
        {
            return;
        }
        ExportRequest request = new ExportRequest
        {
            ServerConnection = connection,
            DatabaseName = UIConnectionInfoUtil.GetDatabaseName(connection),
            TableName = node.Text,
            Label = node.Text
        };
        request.Query = "SELECT * FROM " + request.TableName;
        if (exportMode == 0)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { FileName = request.TableName + ".sql", Filter = "SQL files (*.sql)|*.sql" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                request.SelectedText = dialog.FileName;
            }
        }
        new SelmeTroTriple(RunWithProgress, DeliverResult, request).RunNow();
    }

    // Runs the export: the script goes to the request's file, or as text to worker.f.
    private void c(SelmeTroTriple worker)
    {
        ExportRequest request = (ExportRequest)worker.f;
        worker.f = null;
        using (SqlConnection connection = new SqlConnection(TableCache.ConnectionString(request.ServerConnection)))
        using (SqlCommand command = new SqlCommand(request.Query, connection))
        {
            connection.Open();
            using (DbDataReader reader = command.ExecuteReader())
            using (TextWriter writer = exportMode == 0 ? CreateWriter(request.SelectedText) : new StringWriter())
            {
                TagCollector source = new TagCollector(0, request.TableName);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    source.AddTag("[" + reader.GetName(i) + "]", false);
                }
                ulong batch = 1;
                bool more = reader.Read();
                while (more)
                {
                    if (!WriteToFile(reader, writer, source, BatchSize, batch++, worker))
                    {
                        return;
                    }
                    more = !reader.IsClosed;
                }
                worker.f = exportMode == 0 ? (object)request.SelectedText : writer.ToString();
            }
        }
    }

    // Writes the values of the reader's current row, comma separated.
    private void g(DbDataReader reader, TextWriter writer)
    {
        StringBuilder values = new StringBuilder();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            if (i > 0)
            {
                values.Append(", ");
            }
            values.Append(Literal(reader.IsDBNull(i) ? null : reader.GetValue(i), reader.GetDataTypeName(i).ToLowerInvariant()));
        }
        WriteAndFlush(values.ToString(), writer);
    }

    private static string Literal(object value, string sqlType)
    {
        switch (value)
        {
            case null:
                return "NULL";
            case string text:
                return (sqlType.StartsWith("n") ? "N'" : "'") + text.Replace("'", "''") + "'";
            case byte[] bytes:
                return "0x" + BitConverter.ToString(bytes).Replace("-", "");
            case bool flag:
                return flag ? "1" : "0";
            case DateTime date:
                return "'" + date.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            case DateTimeOffset date:
                return "'" + date.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzz", CultureInfo.InvariantCulture) + "'";
            case Guid guid:
                return "'" + guid.ToString().ToUpperInvariant() + "'";
            case TimeSpan time:
                return "'" + time.ToString() + "'";
            case double _:
            case float _:
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            case IFormattable number:
                return number.ToString(null, CultureInfo.InvariantCulture);
            default:
                return "'" + value.ToString().Replace("'", "''") + "'";
        }
    }
}
