using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Ssms.StandIn;
using Xunit;

// 003's classes stay out as twins of 006/007/008's (see the csproj): its jobs run through the copies that build, and
// where another part's test runs the same code it is named here:
//  1 dispatch, 2 commands, menus, key bindings: PartTests006.Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown,
//    PartTests005.Command_status_is_enabled_for_the_cores_and_the_features_commands_and_unsupported_for_others
//  3 toolbar per active window: PartTests006.Toolbar_items_follow_the_active_window_and_A_stays_enabled_without_a_document
//  4 query-window services: below, and PartTests006.Query_window_helpers_open_scripts_and_blank_windows_with_the_current_connection
//  5 insert text and run it (Query.Execute): PartTests008.Insert_opens_a_query_window_on_the_connection_puts_the_text_in_and_executes_it
//  6 Object Explorer menu and node: PartTests006.Object_Explorer_node_gets_the_menu_item_and_its_names_are_read_from_its_urn;
//    a submenu refilled for another node type: below
//  7 keystroke filter: PartTests007.Keystroke_filter_on_each_query_view_lets_registered_handlers_swallow_keys
//  8 text-view open and close, 9 document and window events: below; selection and command events: PartTests006.Command_and_text_view_watchers_call_their_subscribers
// 10 schema cache: PartTests006.Object_cache_loads_a_database_from_its_gzip_cache_file_with_its_progress_window; from the
//    server it stops at the connection: PartTests007.Progress_window_shows_the_cache_load_from_the_server_and_offers_retry_when_the_connection_fails
// 11 grid search: PartTests006.Grid_search_selects_matching_cells_or_column_names
// 12 grid cells and column types: PartTests007.Grid_selection_is_read_as_typed_cells
// 13 plan search: PartTests006.Plan_search_ranks_nodes_by_name_and_property_and_selects_one; its image: as 004's job 4 (no test)
// 14 shortcut dialog: PartTests004.KeyComboDialog_gives_a_chord_and_a_single_binding_back_as_they_were_given
// 15 settings to XML: PartTests006.Settings_are_written_to_XML_and_read_back
// 16 report to the web service: PartTests006.Error_report_shows_the_environment_and_the_newer_version_and_sends_to_the_maker_site; feedback: below
// 17 tracing, error report: PartTests006.Tracing_aspect_logs_entry_and_exit_to_the_trace_file_when_switched_on,
//    PartTests006.A_core_command_that_throws_opens_the_error_report_with_its_exception
// 18 SQL Server instances: no test, SMO's EnumAvailableSqlServers stops here (Mono's System.Data
//    SqlDataSourceEnumerator.GetDataSources is not implemented); connection strings: below
public class PartTests003
{
    private static a Start(HostDte host, string server, string database)
    {
        TestWindows.Query(host, server, database, "select 1");
        return PartTests002.Start(host);
    }

    [Fact]
    public void A_blank_script_opens_with_the_connection_given_and_its_text_view_is_the_active_one()
    {
        var host = new HostDte();
        a addIn = Start(host, "S1", "Shop");
        Assert.Same(host.ActiveWindowHost.TextView, ComProxy.Unwrap(addIn.StatusBar.ActiveTextView));
        addIn.StatusBar.CreateBlankScriptWindow(new UIConnectionInfo { ServerName = "S2" });
        Assert.Equal("S2", addIn.StatusBar.CurrentConnectionInfo.ServerName);
        Assert.Same(host.ActiveWindowHost.TextView, ComProxy.Unwrap(addIn.StatusBar.ActiveTextView));
    }

    [Fact]
    public void Opening_and_closing_a_query_window_reaches_window_document_and_text_view_listeners()
    {
        var host = new HostDte();
        a addIn = PartTests002.Start(host);
        var seen = new List<string>();
        addIn.StatusBar.SubscribeWindowEvents(w => { seen.Add("window created " + w.Caption); return true; }, w => { seen.Add("window closing " + w.Caption); return true; }, null);
        addIn.DocumentEvents.AddOnViewUnregistered(view => { seen.Add("view closed " + ((HostTextView)ComProxy.Unwrap(view)).Document.DocumentHost.Name); return true; });
        addIn.StatusBar.SubscribeDocumentEvents((path, readOnly) => { seen.Add("opening " + path); return true; },
            d => { seen.Add("opened " + d.Name); return true; },
            d => { seen.Add("closing " + d.Name); return true; },
            d => { seen.Add("saved " + d.Name); return true; });
        host.Events.DocumentEventsHost.RaiseOpening("SQLQuery1.sql", false);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "");
        host.Events.WindowEventsHost.RaiseCreated(ComProxy.As<EnvDTE.Window>(query));
        query.Close();
        Assert.Equal(new[] { "opening SQLQuery1.sql", "opened SQLQuery1.sql", "window created SQLQuery1.sql", "window closing SQLQuery1.sql", "closing SQLQuery1.sql", "view closed SQLQuery1.sql" }, seen);
    }

    [Fact]
    public void Connection_string_of_the_query_window_uses_its_windows_or_sql_authentication()
    {
        var host = new HostDte();
        a addIn = Start(host, "S1", "Shop");
        UIConnectionInfo connection = addIn.StatusBar.CurrentConnectionInfo;
        Assert.StartsWith("Data Source=S1;Initial Catalog=Shop;Integrated Security=True;", SqlHelper.GetConnectionString(connection));

        connection.AuthenticationType = 1;
        connection.UserName = "app";
        connection.Password = "secret";
        Assert.StartsWith("Data Source=S1;Initial Catalog=Shop;Integrated Security=False;User ID=app;Password=secret;", SqlHelper.GetConnectionString(connection));
    }

    [Fact]
    public void Feedback_is_posted_to_the_maker_site_and_its_answer_read()
    {
        // 003's ServiceClient (query title and feedback) is 007's UpdateChecker.
        using (var site = new MakerSite(RegistryReader.KeyName))
        {
            Assert.Equal(UpdateChecker.SendResult.Success, UpdateChecker.Instance.SendMessage("slow <query>"));
            Assert.Contains("/Forms/Statistics/SaveRejections: rejectionData=slow &lt;query&gt;", site.Received);
        }
    }

    [Fact]
    public void Object_Explorer_submenu_holds_only_the_items_of_the_node_type_last_opened()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        var script = new ExplorerMenuNode("Script", ObjectExplorerIntegration.NodeTypes.Table | ObjectExplorerIntegration.NodeTypes.StoredProcedure);
        script.AddChild(new ExplorerMenuNode("Script table", ObjectExplorerIntegration.NodeTypes.Table, text => { }));
        script.AddChild(new ExplorerMenuNode("Script procedure", ObjectExplorerIntegration.NodeTypes.StoredProcedure, text => { }));
        addIn.Toolbars.Node.AddChild(script);
        var table = new PartTests006.Node { UrnPath = "Server/Database/Table", Context = "Server[@Name='S1']/Database[@Name='Shop']/Table[@Name='Orders' and @Schema='dbo']" };
        var procedure = new PartTests006.Node { UrnPath = "Server/Database/StoredProcedure", Context = "Server[@Name='S1']/Database[@Name='Shop']/StoredProcedure[@Name='Ship' and @Schema='dbo']" };
        Func<PartTests006.Node, string[]> scriptItems = node =>
        {
            host.ObjectExplorer.Select(node);
            var root = (ToolStripMenuItem)node.Menu.GetMenuItems()[1];
            var submenu = (ToolStripMenuItem)root.DropDownItems.Cast<ToolStripItem>().Single();
            return submenu.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        };
        Assert.Equal(new[] { "Script table" }, scriptItems(table));
        Assert.Equal(new[] { "Script procedure" }, scriptItems(procedure));
        Assert.Equal(new[] { "Script table" }, scriptItems(table));
    }
}
