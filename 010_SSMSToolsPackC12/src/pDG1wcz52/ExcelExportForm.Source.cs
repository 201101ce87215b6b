using System.Collections.Generic;
using System.Data.SqlClient;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// Where the Excel export form's items come from: the user tables of the active window's database, or the
/// active window's query (its caption and text).
/// </summary>
public partial class C12ExcelExportForm
{
    private readonly C12Host host;

    public C12ExcelExportForm(C12Host host, bool showUserTables)
    {
        this.host = host;
        this.showUserTables = showUserTables;
        InitializeComponent();
        InitializeState();
    }

    private C12ExcelExportForm bix
    {
        get { return this; }
    }

    private C12ExcelExportForm t
    {
        get { return this; }
    }

    /// <summary>The active window's caption.</summary>
    private string s()
    {
        return host.Dte.ActiveWindow.Caption;
    }

    /// <summary>The active window's query text.</summary>
    private string u()
    {
        TextDocument document = C12Link.GetTextDocument(host.Dte.ActiveWindow);
        return document == null ? "" : document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
    }

    /// <summary>Lists the user tables of the window's database (schema, name).</summary>
    private void b()
    {
        if (host.Editor.ConnectionInfo == null)
        {
            return;
        }
        using (SqlConnection connection = SqlConnections.Open(host.Editor.ConnectionInfo, UIConnectionInfoUtil.GetDatabaseName(host.Editor.ConnectionInfo)))
        using (SqlCommand command = new SqlCommand("SELECT s.name, t.name FROM sys.tables t JOIN sys.schemas s ON s.schema_id = t.schema_id WHERE t.is_ms_shipped = 0 ORDER BY s.name, t.name", connection))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            int index = 0;
            while (reader.Read())
            {
                tablesListBox.Items.Add(new C12ValueHolder(index++, reader.GetString(0), reader.GetString(1)));
            }
        }
    }
}
