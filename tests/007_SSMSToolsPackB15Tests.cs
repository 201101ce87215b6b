using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using Ssms.StandIn;
using Xunit;

// 007's jobs run through 006's copies where both parts hold a class (see the csproj); their tests:
//  1 VsAddIn start: PartTests006.Start_creates_the_core_parts_and_disconnect_unadvises_them
//  2 menus, commands, key bindings: PartTests006.Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown
//  3 keystroke filter, with the program's handlers (010's): below; 4 object cache: the progress test below (its query stops at the connection),
//    PartTests006.Object_cache_loads_a_database_from_its_gzip_cache_file_with_its_progress_window
//  5 picker, 6 Object Explorer, 7 grid search, 8 plan search, 10 error report and update check, 11 tracing, 12 settings,
//    13 query-window helpers, 14 watchers: PartTests006's tests of 006's jobs 5, 6, 7, 8, 9, 10, 11, 12, 13
//  9 typed grid readers, 15 progress window, 16 helpers: below
public class PartTests007
{
    [Fact]
    public void Keystroke_filter_on_each_query_view_lets_registered_handlers_swallow_keys()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "select ");
        Assert.Single(query.TextView.Filters.OfType<CommandFilter>()); // the core's (011 adds its EditorKeyFilter)
        query.Activate();
        Assert.Single(query.TextView.Filters.OfType<CommandFilter>());
        query.TextView.TypeChar('x');
        Assert.Equal("select x", query.DocumentHost.TextHost.Text);
        var seen = new List<char>();
        CommandHandlerRegistry.CommandHandler swallow = (id, view, input) => { seen.Add((char)Convert.ToUInt16(System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant(input))); return false; };
        CommandHandlerRegistry.Register(VSConstants.VSStd2KCmdID.TYPECHAR, swallow);
        try
        {
            query.TextView.TypeChar('y');
        }
        finally
        {
            CommandHandlerRegistry.Unregister(VSConstants.VSStd2KCmdID.TYPECHAR, swallow);
        }
        Assert.Equal("select x", query.DocumentHost.TextHost.Text);
        Assert.Equal(new[] { 'y' }, seen);
    }

    [Fact]
    public void A_features_key_handler_registered_with_the_core_runs_through_the_query_views_filter()
    {
        // 010's snippets register their key filter with the core's CommandHandlerRegistry when started inside the add-in.
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets version=\"1\"><ss><n>sf</n><lc>SELECT * FROM</lc><ic>true</ic><drag></drag></ss></snippets>";
        var host = new HostDte();
        PartTests006.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "sf");
        query.DocumentHost.TextHost.SelectionHost.Start = 2;
        query.TextView.Key(VSConstants.VSStd2KCmdID.TAB);
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets />";
        Assert.Equal("SELECT * FROM", query.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Progress_window_shows_the_cache_load_from_the_server_and_offers_retry_when_the_connection_fails()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        ServerScriptCache cache = addIn.CommandRouter;
        cache.Configure(new System.Collections.ArrayList(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N")));
        cache.ApplyOptions(true, false);
        var listener = new LocalServer(); // the pre-login fails without the 30 s connect timeout
        string server = listener.Name;
        var connection = new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = server };
        Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.SetDatabaseName(connection, "Shop");
        Assert.True(cache.LoadDatabase(connection, null, null)); // no cache file: the objects' query goes to the server
        ProgressForm form = System.Windows.Forms.Application.OpenForms.OfType<ProgressForm>().Single();
        System.Windows.Forms.Control Find(string name) => form.Controls.Find(name, true).Single();
        Assert.True(form.Visible);
        Assert.Equal(1, form.Opacity);
        Assert.Equal("Loading the objects of [" + server + "].[Shop]", Find("lblMessage").Text);
        Ui.WaitFor(() => Find("lblCaption").Text.StartsWith("Error:"), 3000);
        Assert.StartsWith("Error:", Find("lblCaption").Text);
        Assert.True(Find("btnRetry").Visible);
        Assert.False(Find("btnCancel").Visible);
        Assert.Empty(cache.GetObjects(server, "Shop", "", false));
        form.Close();
        listener.Dispose();
    }

    [Fact]
    public void Grid_selection_is_read_as_typed_cells()
    {
        var grid = new GridControl(new[] { "Id", "Name", "At" }, new List<object[]> { new object[] { 1, "Alice", DateTime.Today }, new object[] { 2, "Bob", DateTime.Today } });
        grid.SelectedCells = new BlockOfCellsCollection { new BlockOfCells(1, 1) };
        var cell = grid.EnumerateCells().Single();
        StorageViewBase storage = grid.GetStorageView();
        Assert.Equal(2, storage.GetCellValue(cell.Bytes, cell.Count));
        Assert.Equal(ColumnKind.Number, storage.GetColumnTypeInfo(1).Descriptor);
        Assert.Equal(ColumnKind.String, storage.GetColumnTypeInfo(2).Descriptor);
        Assert.Equal(ColumnKind.Temporal, storage.GetColumnTypeInfo(3).Descriptor);
    }

    [Fact]
    public void Text_readers_escape_XML_and_drop_characters_XML_forbids()
    {
        Assert.Equal("a&lt;b&gt; &amp; &quot;c&apos;d", CharacterMapReader.ApplyMappings("a<b>\u0001 & \"c'd"));
        Assert.Throws<ArgumentException>(() => new CharacterMapReader(new System.IO.StringReader("x\u0002"), false).ReadToEnd());
        var bytes = System.Text.Encoding.UTF8.GetBytes("ok\u0003\u0008 line\r\nnext");
        using (var reader = new CleanStreamReader(new System.IO.MemoryStream(bytes)))
        {
            Assert.Equal("ok line", reader.ReadLine());
            Assert.Equal("next", reader.ReadToEnd());
        }
        Assert.Equal(new Pair<int, string>(1, "a"), new Pair<int, string>(1, "a"));
    }
}
