using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.TextManager.Interop;
using Ssms.StandIn;
using Xunit;

// The host is one per process (HostDte.Current, SSMS's static ServiceCache): tests that start it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 006's jobs and their tests (jobs nothing in the first commit starts are tested as the add-in holds them: README
// "Still out"):
//  1 start-up: Start_creates_the_core_parts_and_disconnect_unadvises_them
//  2 menus, dispatch: Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown
//  3 toolbar per window, text view handed on: Toolbar_items_follow_the_active_window_and_A_stays_enabled_without_a_document,
//    Command_and_text_view_watchers_call_their_subscribers, PartTests007.Keystroke_filter_on_each_query_view_lets_registered_handlers_swallow_keys
//  4 object cache: Object_cache_loads_a_database_from_its_gzip_cache_file_with_its_progress_window; from the server it stops
//    at the connection: PartTests007.Progress_window_shows_the_cache_load_from_the_server_and_offers_retry_when_the_connection_fails
//  5 object picker: Object_picker_lists_the_paths_and_returns_the_row_chosen_with_Enter
//  6 Object Explorer: Object_Explorer_node_gets_the_menu_item_and_its_names_are_read_from_its_urn
//  7 grid search: Grid_search_selects_matching_cells_or_column_names,
//    Grid_search_in_the_selected_cells_searches_every_column_of_a_selected_block
//  8 plan search: Plan_search_ranks_nodes_by_name_and_property_and_selects_one; its image stops at Mono's Clipboard.GetImage
//  9 error report, update check: Error_report_shows_the_environment_and_the_newer_version_and_sends_to_the_maker_site,
//    A_core_command_that_throws_opens_the_error_report_with_its_exception
// 10 tracing: Tracing_aspect_logs_entry_and_exit_to_the_trace_file_when_switched_on
// 11 settings: Settings_are_written_to_XML_and_read_back, A_setting_without_a_value_does_not_stop_the_others_being_written
// 12 query-window helpers: Query_window_helpers_open_scripts_and_blank_windows_with_the_current_connection
// 13 watchers: Command_and_text_view_watchers_call_their_subscribers
// 14 shortcut picker: PartTests004.KeyComboDialog_gives_a_chord_and_a_single_binding_back_as_they_were_given (004's twin builds)
public class PartTests006
{
    /// <summary>The start as the example does it: the package, given its shell services, starts the add-in.</summary>
    internal static a Start(HostDte host) => PartTests002.StartPackage(host, out _);

    [Fact]
    public void Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown()
    {
        var host = new HostDte();
        a addIn = Start(host);
        CommandMenuItem item = addIn.CommandBridge.Factory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "FindInGrid", "Find in grid", "", 0, "Text Editor::Ctrl+Shift+F");
        Assert.Equal(new[] { "Text Editor::Ctrl+Shift+F" }, host.Commands.Find("SSMSToolsPack.Connect.FindInGrid").BindingTexts);
        int runs = 0;
        item.SetHandler(() => { runs++; return true; });
        item.AddControl(addIn.CommandBridge.MainBar);
        Assert.True(host.Commands.Run("SSMSToolsPack.Connect.FindInGrid"));
        Assert.Equal(1, runs);
        ((HostCommandBar)ComProxy.Unwrap(addIn.CommandBridge.MainBar)).ControlsHost.List.Single().Execute();
        Assert.Equal(2, runs);
        Assert.False(host.Commands.Run("Query.Execute"));
        host.Quit();
        Assert.Null(host.Commands.Find("SSMSToolsPack.Connect.FindInGrid"));
    }

    [Fact]
    public void A_core_command_that_throws_opens_the_error_report_with_its_exception()
    {
        var host = new HostDte();
        a addIn = Start(host);
        addIn.CommandBridge.Factory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "Fails", "Fails").SetHandler(() => throw new InvalidOperationException("broken"));
        string report = null;
        Ui.WhileOpen<ErrorReportForm>(() => host.Commands.Run("SSMSToolsPack.Connect.Fails"), form =>
        {
            report = form.Controls.Find("ReportTextBox", true).Single().Text;
            form.Close();
        }, 50);
        Assert.Contains("Message:" + Environment.NewLine + "  broken", report);
    }

    [Fact]
    public void Start_creates_the_core_parts_and_disconnect_unadvises_them()
    {
        var host = new HostDte();
        a addIn = Start(host);
        Assert.All(new object[] { addIn.Toolbars, addIn.SelectionEvents, addIn.StatusBar, addIn.CommandBridge, addIn.WindowManager, addIn.DocumentEvents, addIn.LogWriter, addIn.HelpLauncher, addIn.CommandRouter, addIn.ServiceCache, addIn.Menus }, Assert.NotNull);
        string menu = System.Diagnostics.FileVersionInfo.GetVersionInfo(host.FullName).ProductMajorPart == 13 ? "Tools" : "MenuBar";
        Assert.Contains(host.CommandBarsHost.Find(menu).ControlsHost.List, c => c.Caption == "T&oolStrip");
        Assert.NotNull(host.CommandBarsHost.Find("Context &Menu"));
        Assert.Single(host.MonitorSelection.Sinks);
        Assert.Single(host.TextManager.Sinks.OfType<TextManagerEventSink>()); // the core's own (011 adds its TextViewWatcher)
        host.Quit();
        Assert.Empty(host.MonitorSelection.Sinks);
    }

    [Fact]
    public void Toolbar_items_follow_the_active_window_and_A_stays_enabled_without_a_document()
    {
        var host = new HostDte();
        a addIn = Start(host);
        CommandBar bar = addIn.CommandBridge.ContextBar;
        var itemA = (CommandBarControl)bar.Controls.Add(MsoControlType.msoControlButton);
        itemA.Caption = "A";
        var itemB = (CommandBarControl)bar.Controls.Add(MsoControlType.msoControlButton);
        itemB.Caption = "B";
        host.WindowList[0].Activate();
        Assert.True(itemA.Enabled);
        Assert.False(itemB.Enabled);
        host.OpenQueryWindow("SQLQuery1.sql", "select 1");
        Assert.True(itemB.Enabled);
    }

    [Fact]
    public void Command_and_text_view_watchers_call_their_subscribers()
    {
        var host = new HostDte();
        a addIn = Start(host);
        var seen = new List<string>();
        addIn.WindowManager.SubscribeByName("Query.Execute",
            (string g, int id, ref object i, ref object o, ref bool cancel) => seen.Add("before"),
            (string g, int id, ref object i, ref object o) => seen.Add("after"));
        host.Commands.Run("Query.Execute");
        Assert.Equal(new[] { "before", "after" }, seen);

        var views = new List<string>();
        addIn.DocumentEvents.AddOnViewRegistered(v => { views.Add("registered"); return true; });
        addIn.SelectionEvents.AddHandler(v => { views.Add("selected"); return true; });
        addIn.ServiceCache.AddTextViewCallback(v => views.Add("connected"));
        addIn.ServiceCache.AddCallback(() => views.Add("parser"));
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "select 1");
        Assert.Equal(new[] { "registered", "selected" }, views);
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)addIn.StatusBar.FrameControl;
        editor.ChangeConnection(null);
        Assert.Equal(new[] { "registered", "selected", "connected", "parser" }, views);
    }

    internal sealed class Node : INavigationContext
    {
        public string UrnPath { get; set; }
        public string Context { get; set; }
        public object Connection { get; set; }
        public Node() { Menu.Parent = this; }
        public HierarchyObject Menu { get; } = new HierarchyObject();
        public INodeInformation Parent => null;
        public object GetService(Type serviceType) => serviceType == typeof(IMenuHandler) ? Menu : null;
    }

    [Fact]
    public void Object_Explorer_node_gets_the_menu_item_and_its_names_are_read_from_its_urn()
    {
        var host = new HostDte();
        a addIn = Start(host);
        var node = new Node { UrnPath = "Server/Database/Table", Context = "Server[@Name='S1']/Database[@Name='Shop']/Table[@Name='Orders' and @Schema='dbo']" };
        host.ObjectExplorer.Select(node);
        Assert.Empty(node.Menu.GetMenuItems());
        string clicked = null;
        addIn.Toolbars.Node.AddChild(new ExplorerMenuNode("Script table", ObjectExplorerIntegration.NodeTypes.Table, text => clicked = text));
        addIn.Toolbars.Node.AddChild(new ExplorerMenuNode("Run procedure", ObjectExplorerIntegration.NodeTypes.StoredProcedure, text => clicked = text));
        var root = (ToolStripMenuItem)node.Menu.GetMenuItems()[1];
        Assert.Equal("SSMS Tools", root.Text);
        root.DropDownItems.Cast<ToolStripItem>().Single().PerformClick();
        Assert.Equal("Script table", clicked);
        Assert.Equal("Orders", addIn.Toolbars.GetCurrentNodeName());
        Assert.Equal("Shop", addIn.Toolbars.ConnectionNames());
        node.Connection = new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = "S1" };
        var selected = addIn.Toolbars.GetSelectedConnectionInfo();
        Assert.Equal("S1/Shop", selected.ServerName + "/" + Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.GetDatabaseName(selected));

        var schema = new TreeNode("dbo", new byte[] { 1 });
        var table = new TreeNode("Orders", new byte[] { 85 });
        var column = new TreeNode("Id", new byte[] { 2 }, 1);
        schema.AddChild(table);
        table.AddChild(column);
        Assert.Equal("Server[@Name='S1']/Database[@Name='Shop']/Table[@Name='Orders' and @Schema='dbo']/Column[@Name='Id']", addIn.Toolbars.BuildQualifiedName("S1", "Shop", column));
        Assert.Equal("Server[@Name='S1']/Database[@Name='Shop']/Schema[@Name='dbo']", addIn.Toolbars.BuildQualifiedName("S1", "Shop", schema));
        host.ObjectExplorer.Select(new Node { UrnPath = "Server/Database/View", Context = "Server[@Name='S1']/Database[@Name='Shop']/View[@Name='Sales' and @Schema='dbo']" });
        Assert.Equal("Sales", addIn.Toolbars.GetCurrentNodeName());
    }

    [Fact]
    public void Grid_search_selects_matching_cells_or_column_names()
    {
        var grid = new GridControl(new[] { "Id", "Name" }, new List<object[]> { new object[] { 1, "Alice" }, new object[] { 2, "Bob" }, new object[] { 3, "Malik" } });
        var page = new TabPage();
        page.Controls.Add(grid);
        var search = new TabGridSelector(page);
        var hits = search.CollectCellBlocks("li", MatchMode.Contains, SearchScope.Cells, false);
        Assert.Equal(new long[] { 0, 2 }, hits.Select(h => h.Value.OriginalY));
        Assert.Equal(2, grid.SelectedCells.Count);
        Assert.Single(search.CollectCellBlocks("^b", MatchMode.RegularExpressionMatch, SearchScope.Cells, false));
        Assert.Empty(search.CollectCellBlocks("(b", MatchMode.RegularExpressionMatch, SearchScope.Cells, false));
        Assert.Equal(2, search.CollectCellBlocks("name", MatchMode.Equals, SearchScope.ColumnNames, false).Single().Value.OriginalX);
        search.ClearSelections();
        Assert.Null(grid.SelectedCells);
    }

    [Fact]
    public void Grid_search_in_the_selected_cells_searches_every_column_of_a_selected_block()
    {
        var grid = new GridControl(new[] { "Id", "Name" }, new List<object[]> { new object[] { 1, "Alice" }, new object[] { 2, "Bob" } });
        var page = new TabPage();
        page.Controls.Add(grid);
        grid.SelectedCells = new BlockOfCellsCollection { new BlockOfCells(0, 1) { Width = 2, Height = 2 } };
        var hits = new TabGridSelector(page).CollectCellBlocks("Bob", MatchMode.Equals, SearchScope.Cells, true);
        Assert.Equal(2, hits.Single().Value.OriginalX);
    }

    [Fact]
    public void Object_cache_loads_a_database_from_its_gzip_cache_file_with_its_progress_window()
    {
        var host = new HostDte();
        a addIn = Start(host);
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "core-cache-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        using (var file = System.IO.File.Create(System.IO.Path.Combine(folder, "s1-shop.sql")))
        using (var zip = new System.IO.Compression.GZipStream(file, System.IO.Compression.CompressionMode.Compress))
        using (var writer = new System.IO.StreamWriter(zip))
        {
            writer.WriteLine("1\tdbo\tOrders\tVQ==\tId\tAg==\t1");
            writer.WriteLine("1\tdbo\tOrders\tVQ==\tTotal\tAg==\t2");
            writer.WriteLine("OBJ\t9\tdbo\tCustomers\tU04=\tCrm.dbo.Customer");
        }
        ServerScriptCache cache = addIn.CommandRouter;
        cache.Configure(new System.Collections.ArrayList(), folder);
        cache.ApplyOptions(true, false);
        Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo Connection(string server, string database)
        {
            var info = new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = server };
            Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.SetDatabaseName(info, database);
            return info;
        }
        // The filters skip a server's databases by regular expression or by name (every database when none is named).
        cache.SetFilters(new List<SearchRule> { new SearchRule { Pattern = "^S\\d$", Replacement = "^Crm$", IsEnabled = true }, new SearchRule { Pattern = "s2" } });
        Assert.False(cache.LoadDatabase(Connection("S1", "Crm"), null, null));
        Assert.False(cache.LoadDatabase(Connection("S2", "Shop"), null, null));
        Assert.True(cache.LoadDatabase(Connection("S1", "Shop"), null, null));
        Ui.WaitFor(() => !Application.OpenForms.OfType<ProgressForm>().Any());
        Assert.Empty(Application.OpenForms.OfType<ProgressForm>());
        Assert.Equal(new[] { "Orders" }, cache.GetObjects("S1", "Shop", "ord", false).Select(n => n.Name));
        TreeNode total = cache.GetObjects("S1", "Shop", "total", true, "orders").Single();
        Assert.Equal("Server[@Name='S1']/Database[@Name='Shop']/Table[@Name='Orders' and @Schema='dbo']/Column[@Name='Total']", addIn.Toolbars.BuildQualifiedName("S1", "Shop", total));
        var synonym = (LocatedNode)cache.GetObjects("S1", "Shop", "customers", true).Single();
        Assert.Equal(new[] { "Crm", "dbo", "Customer" }, new[] { synonym.Owner, synonym.Location, synonym.Comment });
        Assert.Empty(cache.GetObjects("S1", "Other", "ord", false));
        System.IO.Directory.Delete(folder, true);
    }

    [Fact]
    public void Error_report_shows_the_environment_and_the_newer_version_and_sends_to_the_maker_site()
    {
        using (var site = new MakerSite(RegistryReader.KeyName) { Message = "99.0.0.0" })
        {
            var host = new HostDte();
            Start(host);
            using (var form = new ErrorReportForm(new InvalidOperationException("boom")))
            {
                Control Find(string name) => form.Controls.Find(name, true).Single();
                Assert.Contains("Type: System.InvalidOperationException", Find("ReportTextBox").Text);
                Assert.Contains("Message:" + Environment.NewLine + "  boom", Find("ReportTextBox").Text);
                var rows = ((DataGridView)Find("DetailsGrid")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + "=" + r.Cells[2].Value).ToList();
                Assert.Contains("Locale=1033", rows);
                // The data folder the start set (006's ArgumentFormatter lq) is the report's "Host" text.
                Assert.Equal(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SSMS Tools Pack"), Find("DescriptionBox").Text);
                Assert.Contains("Latest: 99.0.0.0", Find("NewVersionLabel").Text);
                string answer = null;
                var closer = new Timer { Interval = 50 };
                closer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    answer = box?.Text ?? answer;
                    box?.Close();
                };
                closer.Start();
                form.Show();
                ((Button)Find("SendButton")).PerformClick();
                closer.Stop();
                Assert.Equal("Error report", answer);
            }
            Assert.Contains(site.Received, r => r.StartsWith("/Forms/Statistics/SaveStatistics: statisticsData=&lt;BugReportForm&gt;&lt;BugTimeInUtc&gt;") && r.Contains("  boom"));
        }
    }

    private sealed class MsSqlMessagesTab : TabPage { }

    private sealed class ResultGridControl : Panel { }

    private sealed class BaseFormerControl : Panel { }

    private sealed class GraphControlImageBox : Panel { }

    [Fact]
    public void Plan_search_ranks_nodes_by_name_and_property_and_selects_one()
    {
        var statement = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "StatementText", "select * from Orders" } }, null);
        var nodes = new List<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay>
        {
            new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(0, "SELECT", statement, new System.Drawing.Rectangle(0, 0, 40, 30)),
            new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(1, "Orders Scan", new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "Object", "[dbo].[Customers]" } }, statement), new System.Drawing.Rectangle(60, 0, 40, 30))
        };
        var graph = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.GraphControl(nodes);
        var former = new BaseFormerControl();
        former.Controls.Add(new GraphControlImageBox());
        former.Controls.Add(graph);
        var holder = new ResultGridControl();
        holder.Controls.Add(former);
        var page = new MsSqlMessagesTab();
        page.Controls.Add(holder);
        var tabs = new TabControl();
        tabs.TabPages.Add(page);

        ControlBitmapCollector plans = new TabPageResolver(tabs).DetailPage.BitmapCollector;
        PlanGraphHost plan = plans.Entries.Single();
        Assert.Equal("select * from Orders", plan.Title);
        Assert.Equal(new[] { "1:Orders Scan", "0:StatementText=select * from Orders" }, plans.FindByName("orders")[plan].Select(m => m.Index + ":" + (m.Caption == "" ? "" : m.Caption + "=") + m.Unit));
        Assert.Equal(new long[] { 1 }, plan.FindItemsWithScope("customers", MatchMode.Contains).Select(m => m.Index));
        Assert.Empty(plan.FindItemsWithScope("orders", MatchMode.None));
        plan.SelectNodeById(1);
        Assert.Same(nodes[1], graph.SelectedNode);
        Assert.Throws<Exception>(() => plan.SelectNodeById(7));
    }

    [Fact]
    public void Object_picker_lists_the_paths_and_returns_the_row_chosen_with_Enter()
    {
        var schema = new TreeNode("dbo", new byte[] { 1 });
        var orders = new TreeNode("Orders", new byte[] { 85 });
        var view = new TreeNode("OrderTotals", new byte[] { 86 });
        schema.AddChild(orders);
        schema.AddChild(view);
        using (var picker = new SelectionDialog())
        {
            picker.AddItems(new[] { orders, view });
            picker.Show();
            var grid = (DataGridView)picker.Controls.Find("dgvNames", true).Single();
            Assert.Equal(new[] { "\\dbo\\Orders", "\\dbo\\OrderTotals" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            grid.CurrentCell = grid.Rows[1].Cells[0];
            typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Same(view, picker.SelectedItem);
            Assert.Equal(DialogResult.OK, picker.DialogResult);
        }
    }

    private sealed class Options : System.Configuration.ApplicationSettingsBase
    {
        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("5")]
        public int Depth { get => (int)this["Depth"]; set => this["Depth"] = value; }

        [System.Configuration.UserScopedSetting]
        public System.Collections.Specialized.StringCollection Databases { get => (System.Collections.Specialized.StringCollection)this["Databases"]; set => this["Databases"] = value; }
    }

    private sealed class OptionsSerializer : SettingsSerializerBase
    {
        private readonly Options options = new Options();

        public OptionsSerializer(AddInConnector source) : base(source) { }

        public override System.Configuration.ApplicationSettingsBase AppSettings => options;
    }

    [Fact]
    public void Settings_are_written_to_XML_and_read_back()
    {
        var host = new HostDte();
        var serializer = new OptionsSerializer(Start(host));
        var options = (Options)serializer.AppSettings;
        options.Depth = 9;
        options.Databases = new System.Collections.Specialized.StringCollection { "Shop", "Crm" };
        var text = new System.IO.StringWriter();
        using (var writer = new System.Xml.XmlTextWriter(text))
        {
            writer.WriteStartElement("Settings");
            serializer.WriteSettings(writer);
            writer.WriteEndElement();
        }
        options.Depth = 1;
        options.Databases = new System.Collections.Specialized.StringCollection();
        var document = new System.Xml.XmlDocument();
        document.LoadXml(text.ToString());
        serializer.ReadSettings(document);
        Assert.Equal(9, options.Depth);
        Assert.Equal(new[] { "Shop", "Crm" }, options.Databases.Cast<string>());
    }

    [Fact]
    public void A_setting_without_a_value_does_not_stop_the_others_being_written()
    {
        var host = new HostDte();
        var serializer = new OptionsSerializer(Start(host));
        var options = (Options)serializer.AppSettings;
        options.Depth = 9; // Databases has no default value
        var text = new System.IO.StringWriter();
        using (var writer = new System.Xml.XmlTextWriter(text))
        {
            writer.WriteStartElement("Settings");
            serializer.WriteSettings(writer);
            writer.WriteEndElement();
        }
        options.Depth = 1;
        var document = new System.Xml.XmlDocument();
        document.LoadXml(text.ToString());
        serializer.ReadSettings(document);
        Assert.Equal(9, options.Depth);
    }

    [Fact]
    public void Tracing_aspect_logs_entry_and_exit_to_the_trace_file_when_switched_on()
    {
        var host = new HostDte();
        Start(host);
        var aspect = new SSMSToolsPackB.Diagnostics.TracingAndExceptionHandlingAttribute();
        aspect.CompileTimeInitialize(typeof(ServerScriptCache).GetMethod("ClearAll"), null);
        aspect.RuntimeInitialize(typeof(ServerScriptCache).GetMethod("ClearAll"));
        // The version's trace files: a listener an earlier start made (cleared, not closed) may still hold the log
        // open, and TextWriterTraceListener then writes to a GUID-prefixed file beside it.
        string Logs() => string.Concat(System.IO.Directory.GetFiles(AppHelpers.StatusText, "*" + AppHelpers.ProductVersion.ToString(2) + "-B.log").OrderBy(f => f).Select(f =>
        {
            using (var stream = new System.IO.FileStream(f, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                return new System.IO.StreamReader(stream).ReadToEnd();
            }
        }));
        string before = Logs();
        aspect.OnEntry(new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Arguments("Shop")));
        aspect.OnExit(new PostSharp.Aspects.MethodExecutionArgs(null, null));
        Assert.Equal(before, Logs());
        TraceLogger.SetEnabled(true);
        try
        {
            aspect.OnEntry(new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Arguments("Shop", 2)));
            aspect.OnExit(new PostSharp.Aspects.MethodExecutionArgs(null, null));
        }
        finally
        {
            TraceLogger.SetEnabled(false);
        }
        string written = Logs();
        Assert.Contains("Calling [ServerScriptCache.ClearAll; String: Shop; Int32: 2; ", written.Replace("Method: ", "").Replace(typeof(ServerScriptCache).Module + ", ", ""));
        Assert.Contains("Exited [ServerScriptCache.ClearAll; String: Shop; Int32: 2; ", written.Replace("Method: ", "").Replace(typeof(ServerScriptCache).Module + ", ", ""));
    }

    [Fact]
    public void Query_window_helpers_open_scripts_and_blank_windows_with_the_current_connection()
    {
        var host = new HostDte();
        a addIn = PartTests002.StartPackage(host, out SSMSToolsPack.Connect package);
        HostWindow first = TestWindows.Query(host, "S1", "Shop", "select 1");
        Assert.Equal("S1", addIn.StatusBar.CurrentConnectionInfo.ServerName);
        addIn.StatusBar.GetCurrentScriptWindow();
        Assert.NotSame(first, host.ActiveWindowHost);
        Assert.Equal("S1/Shop", host.ActiveWindowHost.Server + "/" + host.ActiveWindowHost.Database);

        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N") + ".sql");
        System.IO.File.WriteAllText(file, "select * from Orders");
        addIn.StatusBar.OpenScriptWindow(file, null);
        HostWindow script = host.ActiveWindowHost;
        Assert.Equal("select * from Orders", script.DocumentHost.TextHost.Text);
        Assert.Equal(System.IO.Path.GetFileName(file), script.Caption);
        first.Activate();
        int windows = host.WindowList.Count;
        addIn.StatusBar.OpenScriptWindow(file, null);
        Assert.Same(script, host.ActiveWindowHost);
        Assert.Equal(windows, host.WindowList.Count);
        Assert.Same(script.DocumentHost, ComProxy.Unwrap(VsServices.GetTextDocument(ComProxy.As<EnvDTE.Window>(script)).Parent));
        System.IO.File.Delete(file);
        ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)addIn.StatusBar.GetDocumentControl(ComProxy.As<EnvDTE.Window>(first).Document)).ChangeConnection(new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = "S2" });
        Assert.Equal("Data Source=S2;Initial Catalog=;Integrated Security=True;Connect Timeout=0", addIn.StatusBar.GetWindowConnection(ComProxy.As<EnvDTE.Window>(first)).ConnectionString);
        host.Quit(); // 009 saves the windows' tab session, a file each named by its caption, before the add-in disconnects
        Assert.False(PartTests002.Connected(package));
    }
}
