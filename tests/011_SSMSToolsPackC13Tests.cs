using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ssms.StandIn;
using System.Windows.Forms;
using Xunit;

public class PartTests011
{
    private static C13Host Start(out HostDte host)
    {
        // The user settings file is shared by every test assembly named Tests on this machine: one left half-written
        // by another run is thrown away (the settings then start from their defaults).
        try
        {
            System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
        }
        catch (System.Configuration.ConfigurationErrorsException e)
        {
            File.Delete(e.Filename);
        }
        HostDte created = host = new HostDte(); // a lambda cannot use an out parameter
        return TestAddIn.Connect(addIn => new C13Host(created.Dte, addIn));
    }

    private static HostWindow QueryWindow(HostDte host, string text, params string[][] grid) => TestWindows.Query(host, "SRV1", "Sales", text, grid);

    private static void Run(HostDte host, string command)
    {
        Assert.True(host.Commands.Run("SSMSToolsPack.Connect.C13." + command));
    }

    /// <summary>Runs a command while the dialogs it opens are handled (as a user would) and closed; returns their titles.</summary>
    private static List<string> WithDialogs(Action run, Action<Form> handle = null)
    {
        List<string> titles = new List<string>();
        List<Form> seen = Application.OpenForms.Cast<Form>().ToList(); // the forms open before it are not its dialogs
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList())
                {
                    seen.Add(form);
                    titles.Add(form.Text);
                    handle?.Invoke(form);
                    form.Close();
                }
            };
            timer.Start();
            run();
        }
        return titles;
    }

    [Fact]
    public void The_host_creates_every_feature_and_registers_their_commands()
    {
        C13Host c13 = Start(out HostDte host);
        Assert.Equal(20, c13.Features.Count);
        Assert.Equal(3, c13.ToolWindows.Count);
        Assert.Contains(host.Commands.List, c => c.Name == "SSMSToolsPack.Connect.C13.InsertStatementsPage.InsertStatementsRun");
        Assert.DoesNotContain(host.Commands.List, c => c.Name.EndsWith(".IsTabEnabled"));
        // Under Tools > SSMS Tools Pack each item says what it does, and its caption reaches its own command.
        List<HostCommandBarControl> items = host.CommandBarsHost.Find("Tools").ControlsHost.List.Single(c => c.Caption == "SSMS Tools Pack").Bar.ControlsHost.List;
        Assert.Equal(c13.CommandNames.Count(), items.Select(c => c.Caption).Distinct().Count());
        Assert.Equal(new[] { "SQL History Options" }, WithDialogs(() => items.Single(c => c.Caption == "SQL History Options...").Execute()));
    }

    [Fact]
    public void Insert_statements_of_the_focused_grid_go_into_the_query_window()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "", new[] { "id", "name" }, new[] { "1", "O'Neil" }, new[] { "2", "NULL" });
        Run(host, "InsertStatementsPage.InsertStatementsRun");
        string inserts = "INSERT INTO [Results] ([id], [name])\r\nVALUES\r\n(1, N'O''Neil'),\r\n(2, NULL)".Replace("\r\n", Environment.NewLine);
        Assert.StartsWith(inserts, window.DocumentHost.TextHost.Text);
        // The secondary command (mode key 7) puts them on the clipboard instead.
        Assert.Equal(new[] { "Generate Insert Statements" }, WithDialogs(() => Run(host, "InsertStatementsPage.InsertStatementsSecondaryRun")));
        Assert.StartsWith(inserts, Clipboard.GetText());
    }

    [Fact]
    public void Export_grids_writes_one_insert_per_row_of_every_grid()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "-- end", new[] { "n" }, new[] { "1.5" }, new[] { "2" });
        Run(host, "InsertStatementsPage.ExportGridRun");
        Assert.StartsWith("-- Results 1\r\nINSERT INTO [Results1] ([n]) VALUES (1.5)\r\nINSERT INTO [Results1] ([n]) VALUES (2)".Replace("\r\n", Environment.NewLine), window.DocumentHost.TextHost.Text);
    }

    private sealed class ExplorerNode : Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigationContext
    {
        public string UrnPath => "Server/Database/Table";
        public string Context => "Server[@Name='nohost.invalid']/Database[@Name='Shop']/Table[@Name='Orders' and @Schema='dbo']";
        public object Connection { get; } = new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = "nohost.invalid" };
        public Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation Parent => null;
        public object GetService(Type serviceType) => null;
    }

    [Fact]
    public void Scripting_the_selected_table_as_inserts_opens_its_file_and_queries_its_server()
    {
        Start(out HostDte host);
        QueryWindow(host, "");
        Assert.Equal(new[] { "Script Table Data" }, WithDialogs(() => Run(host, "InsertStatementsPage.InsertScriptRun")));
        string file = Path.Combine(Path.GetTempPath(), "Shop.dbo.Orders.sql");
        File.Delete(file);
        host.ObjectExplorer.Select(new ExplorerNode());
        // No SQL Server answers here: the job stops at the connection, after the table's file was opened.
        Assert.Equal(new[] { "Script Table Data" }, WithDialogs(() => Run(host, "InsertStatementsPage.InsertScriptRun")));
        Assert.True(File.Exists(file));
    }

    [Fact]
    public void The_crud_generator_reads_the_columns_of_the_table_selected_in_object_explorer()
    {
        SSMSToolsPackFeatures.CrudGenerator.CRUDGeneratorSettings.Instance().GeneralCommandTimeout = 1;
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "");
        host.ObjectExplorer.Select(new ExplorerNode());
        List<string> messages = new List<string>();
        // OK generates; the message box it may open is handled by a second watcher while the first one is busy.
        WithDialogs(() => Run(host, "CrudGeneratorSettingsPage.PerformGeneration"), form => messages.AddRange(WithDialogs(() => form.DialogResult = DialogResult.OK, box => messages.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(box)))));
        // No SQL Server answers here: the columns' query stops at the connection (Mono's client names its network layer).
        Assert.Contains(messages, m => m != null && m.Contains("SNI"));
        Assert.Equal("", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Export_to_excel_writes_the_grids_checked_in_its_form_as_a_workbook()
    {
        string folder = Path.Combine(Path.GetTempPath(), "c13excel" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Start(out HostDte host);
        QueryWindow(host, "", new[] { "id", "name" }, new[] { "1", "a" });
        WithDialogs(() => Run(host, "ExcelExportCommands.ExportGridsToExcel"), form =>
        {
            form.Controls.Find("folderTextBox", true)[0].Text = folder;
            ((Button)form.Controls.Find("exportButton", true)[0]).PerformClick();
        });
        using (var workbook = System.IO.Packaging.Package.Open(Directory.GetFiles(folder, "*.xlsx").Single(), FileMode.Open, FileAccess.Read))
        using (var sheet = new StreamReader(workbook.GetPart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative)).GetStream()))
        {
            Assert.Contains("<row r=\"1\"><c r=\"A1\" t=\"inlineStr\"><is><t>id</t></is></c><c r=\"B1\" t=\"inlineStr\"><is><t>name</t></is></c></row><row r=\"2\"><c r=\"A2\"><v>1</v></c>", sheet.ReadToEnd());
        }
    }

    [Fact]
    public void Export_to_excel_names_the_table_columns_apart_when_names_differ_only_in_case()
    {
        SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable = true;
        string folder = Path.Combine(Path.GetTempPath(), "c13excel" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Start(out HostDte host);
        QueryWindow(host, "", new[] { "id", "ID" }, new[] { "1", "2" });
        WithDialogs(() => Run(host, "ExcelExportCommands.ExportGridsToExcel"), form =>
        {
            form.Controls.Find("folderTextBox", true)[0].Text = folder;
            ((Button)form.Controls.Find("exportButton", true)[0]).PerformClick();
        });
        using (var workbook = System.IO.Packaging.Package.Open(Directory.GetFiles(folder, "*.xlsx").Single(), FileMode.Open, FileAccess.Read))
        using (var table = new StreamReader(workbook.GetPart(new Uri("/xl/tables/table1.xml", UriKind.Relative)).GetStream()))
        {
            Assert.Contains("<tableColumn id=\"1\" name=\"id\"/><tableColumn id=\"2\" name=\"ID2\"/>", table.ReadToEnd());
        }
        SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable = false;
    }

    [Fact]
    public void Export_selected_cells_to_excel_writes_the_selection_when_another_grid_has_none()
    {
        SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable = true;
        string folder = Path.Combine(Path.GetTempPath(), "c13excel" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "", new[] { "id", "name" }, new[] { "1", "a" });
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object;
        editor.AddGrid(new Microsoft.SqlServer.Management.UI.Grid.GridControl(new[] { "n" }, new List<object[]> { new object[] { 1L } }));
        editor.Grids[0].SelectedCells = new Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection { new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(0, 1) { Width = 2, Height = 1 } };
        WithDialogs(() => Run(host, "ExcelExportCommands.ExportSelectedCellsToExcel"), form =>
        {
            form.Controls.Find("folderTextBox", true)[0].Text = folder;
            ((Button)form.Controls.Find("exportButton", true)[0]).PerformClick();
        });
        using (var workbook = System.IO.Packaging.Package.Open(Directory.GetFiles(folder, "*.xlsx").Single(), FileMode.Open, FileAccess.Read))
        using (var sheet = new StreamReader(workbook.GetPart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative)).GetStream()))
        {
            Assert.Contains("<row r=\"2\"><c r=\"A2\"><v>1</v></c>", sheet.ReadToEnd());
        }
        SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable = false;
    }

    [Fact]
    public void The_database_cache_options_open_and_ok_builds_the_cache_of_the_window_database()
    {
        C13Host c13 = Start(out HostDte host);
        QueryWindow(host, "").Server = null;
        Assert.Equal(new[] { "Database Cache Options" }, WithDialogs(() => Run(host, "DatabaseCacheSettingsPage.PerformGeneration"), form => form.DialogResult = DialogResult.OK));
        // A window without a connection has no cache; with one, the objects' query needs a SQL Server.
        Assert.Null(c13.Feature<DatabaseCacheSettingsPage>().CacheFile);
        QueryWindow(host, "");
        Exception stop = null;
        WithDialogs(() => stop = Record.Exception(() => Run(host, "DatabaseCacheSettingsPage.PerformGeneration")), form => form.DialogResult = DialogResult.OK);
        Assert.Contains("DatabaseCacheSettingsPage.Generate", Assert.IsType<System.Data.SqlClient.SqlException>(stop).StackTrace);
    }

    [Fact]
    public void Running_a_script_on_multiple_targets_asks_smo_for_the_databases_of_the_window_server()
    {
        Start(out HostDte host);
        QueryWindow(host, "SELECT 1");
        // No SQL Server answers here: the job stops when SMO connects to list the databases, before the picker.
        Exception stop = Record.Exception(() => Run(host, "MultipleTargetsCommands.RunScriptOnMultipleTargets"));
        Assert.Contains("Failed to connect to server SRV1", stop?.Message);
    }

    [Fact]
    public void Executing_a_query_logs_it_to_the_history_file_and_window_and_the_search_finds_it()
    {
        string folder = Path.Combine(Path.GetTempPath(), "c13history" + Guid.NewGuid().ToString("N"));
        var settings = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance();
        settings.FileSaveMainPath = folder;
        settings.FileSaveInterval = 0;
        settings.EnableExclusions = true;
        settings.ExclusionIdentifier = "--NOLOG";
        C13Host c13 = Start(out HostDte host);
        QueryWindow(host, "SELECT * FROM Orders");
        host.Commands.Run("Query.Execute");
        HostWindow excluded = QueryWindow(host, "--nolog SELECT 2");
        excluded.DocumentHost.TextHost.SelectionHost.Length = 16;
        host.Commands.Run("Query.Execute");

        string file = Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories).Single();
        Assert.Contains("<ObjectText><![CDATA[SELECT * FROM Orders]]></ObjectText>", File.ReadAllText(file));
        Assert.Contains("SRV1.Sales", File.ReadAllText(file));
        Assert.Equal(2, c13.ToolWindow<FilterableGrid>().VisibleCount);
        var found = new C13FileSearcher().BuildResultTable(new[] { file }, new System.Text.RegularExpressions.Regex("orders", System.Text.RegularExpressions.RegexOptions.IgnoreCase), -1, 0, new ExportProgress());
        Assert.Equal("SELECT * FROM Orders", found.Rows.Cast<System.Data.DataRow>().Single()[0]);
    }

    [Fact]
    public void History_queued_for_the_database_is_written_to_its_server_at_shutdown()
    {
        var settings = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance();
        settings.DbSaveEnabled = true;
        settings.DbSaveInterval = 3600;
        settings.DbSaveConnString = "Data Source=nohost.invalid;User ID=u;Password=p;Connect Timeout=1";
        Exception stop;
        try
        {
            Start(out HostDte host);
            QueryWindow(host, "SELECT 3");
            host.Commands.Run("Query.Execute");
            stop = Record.Exception(() => host.Events.DTEEventsHost.RaiseBeginShutdown());
        }
        finally
        {
            settings.DbSaveEnabled = false;
        }
        // No SQL Server answers here: the queued entry's INSERT stops at the connection.
        Assert.Contains("ActionLogFlusher.FlushQueue", Assert.IsType<System.Data.SqlClient.SqlException>(stop).StackTrace);
    }

    [Fact]
    public void The_history_search_finds_a_logged_query_and_its_context_menu_puts_it_at_the_start_of_the_query_window()
    {
        var settings = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance();
        settings.FileSaveMainPath = Path.Combine(Path.GetTempPath(), "c13found" + Guid.NewGuid().ToString("N"));
        settings.FileSaveInterval = 0;
        // Another part's history writer logs under the same path, in a yyyy-MM-dd folder.
        Directory.CreateDirectory(Path.Combine(settings.FileSaveMainPath, DateTime.Today.ToString("yyyy-MM-dd")));
        Start(out HostDte host);
        QueryWindow(host, "SELECT 42 FROM Invoices");
        host.Commands.Run("Query.Execute");
        HostWindow window = QueryWindow(host, "SELECT 1");
        Run(host, "SqlHistoryCapture.ShowSearch");
        SearchForm form = Application.OpenForms.OfType<SearchForm>().Last();
        Func<string, Control> field = name => (Control)typeof(SearchForm).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        field("TextBox_SearchText").Text = "invoices";
        ((Button)field("Btn_Search")).PerformClick();
        Ui.Pump(() => form.LastResults != null, 10);
        var grid = (DataGridView)field("DataGridView_Search");
        grid.CurrentCell = grid[0, 0];
        // A right click on the grid (WM_CONTEXTMENU) opens its menu on it.
        Message click = Message.Create(grid.Handle, 0x7B, grid.Handle, IntPtr.Zero);
        typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { click });
        grid.ContextMenuStrip.Items["insertAtStartMenuItem"].PerformClick();
        form.Close();
        Assert.Equal("SELECT 42 FROM Invoices" + Environment.NewLine + "SELECT 1", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void The_smart_search_opens_for_the_server_of_the_query_window()
    {
        Start(out HostDte host);
        QueryWindow(host, "");
        List<string> errors = new List<string>();
        // Its Connect button lists the server's databases; no SQL Server answers here: the query stops at the connection.
        Assert.Equal(new[] { "Smart Search" }, WithDialogs(() => Run(host, "ScriptGenerator.ShowSmartSearch"), form => WithDialogs(() =>
        {
            Ui.Click(form, "btnOpenServerConnect");
            Ui.Pump(() => errors.Count > 0, 60);
        }, box => errors.Add(box.Text))));
        Assert.Equal(new[] { "Error: " + ED.Connect_Description }, errors);
    }

    [Fact]
    public void Copying_the_query_window_as_a_picture_puts_it_on_the_clipboard_and_closes_it_if_asked()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "SELECT 1");
        Clipboard.SetText("before");
        Run(host, "ScreenCapturer.CopyKeepWindow");
        Assert.True(Clipboard.ContainsImage());
        Assert.Contains(window, host.WindowList);
        Clipboard.SetText("before");
        Run(host, "ScreenCapturer.CopyAndCloseWindow");
        Assert.True(Clipboard.ContainsImage());
        Assert.DoesNotContain(window, host.WindowList);
    }

    [Fact]
    public void Format_sql_upper_cases_the_keywords_of_the_document_in_one_undo_unit()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "select id from dbo.t where id = 1");
        Run(host, "SqlTextFormatter.Run");
        Assert.Equal("SELECT id FROM dbo.t WHERE id = 1", window.DocumentHost.TextHost.Text);
        Assert.Equal(new[] { "Format SQL" }, host.UndoContextHost.Steps);
    }

    [Fact]
    public void A_new_query_window_gets_the_template_with_its_tokens_replaced()
    {
        Start(out HostDte host);
        HostWindow from = QueryWindow(host, "");
        host.Commands.Run("File.NewQuery");
        HostWindow window = host.ActiveWindowHost;
        Assert.NotSame(from, window);
        Assert.StartsWith("BEGIN TRAN", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Executing_a_query_shows_its_start_time_and_names_the_tab_after_the_script()
    {
        C13Host c13 = Start(out HostDte host);
        HostWindow window = QueryWindow(host, "-- month end report\nSELECT 1");
        host.Commands.Run("Query.Execute");
        Assert.StartsWith("START: ", c13.StatusStrip.Items["SSMSToolsPackStartTime"].Text);
        Assert.Equal("-- month end report", window.Frame.OverrideCaption);
    }

    [Fact]
    public void The_update_check_offers_a_newer_version_from_the_update_service()
    {
        var general = SSMSToolsPackFeatures.General.GeneralSettings.Default();
        string updateCheckUrl = general.UpdateCheckUrl;
        using (MakerSite site = new MakerSite(MakerSite.FreePort()) { Message = "99.0.0.0" })
        {
            general.UpdateCheckUrl = site.SiteUrl + "/version";
            Start(out HostDte host);
            List<string> dialogs = WithDialogs(() => Run(host, "OptionsPage.CheckForUpdatesNow"));
            // The setting goes back: a later test's site on the same free port would answer 009's start-up check.
            general.UpdateCheckUrl = updateCheckUrl;
            Assert.Equal(new[] { "SSMS Tools Pack - Check for updates" }, dialogs);
        }
    }

    [Fact]
    public void A_licence_checked_in_the_licence_form_is_refused_by_the_licensing_server()
    {
        using (LicenceService service = new LicenceService())
        {
            SSMSToolsPackFeatures.Licensing.LicensingSettings.GetInstance().LicenseServerUrl = LicenceService.Prefix + "Distribution/PublicServices/checklicensekeyusage.aspx";
            Start(out HostDte host);
            string errors = null;
            WithDialogs(() => Run(host, "LicenseChecker.ShowLicenseManagement"), form =>
            {
                Func<string, Control> field = name => (Control)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                field("textBoxLicense").Text = Guid.NewGuid().ToString();
                ((Button)field("buttonLicense")).PerformClick();
                errors = field("textBoxErrors").Text;
            });
            Assert.StartsWith("Request FAILED", errors);
            Assert.Contains("/Distribution/PublicServices/checklicensekeyusage.aspx", service.Requests);
        }
    }

    [Fact]
    public void The_filter_window_shows_a_statistic_panel_per_column_of_the_focused_grid()
    {
        C13Host c13 = Start(out HostDte host);
        HostWindow window = QueryWindow(host, "", new[] { "qty", "name" }, new[] { "5", "ab" }, new[] { "7", "abc" }, new[] { "5", "NULL" });
        var grid = ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object).Grids[0];
        grid.SelectedCells = new Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection { new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(0, 1) { Width = 2, Height = 3 } };
        Run(host, "GridDataOperationsSettingsPage.ShowFocusedGridInFilterWindow");
        GridTopNPanel[] panels = c13.ToolWindow<C13FilterPanel>().Panels.ToArray();
        Assert.Equal(new[] { "qty (bigint)", "name (nvarchar)" }, panels.Select(p => p.Controls.Find("chkHeader", true)[0].Text));
        ((Button)panels[0].Controls.Find("btnCopy", true)[0]).PerformClick();
        // Its copy button: the column's statistic, ending in its histogram (the top values and their counts).
        Assert.EndsWith("5: 2\n7: 1\n".Replace("\n", Environment.NewLine), Clipboard.GetText());
        // The text column's details: its average length with the decimal places of the options (2).
        Assert.Contains("Average: 2.50", panels[1].Controls.Find("pnlDetails", true)[0].Controls.OfType<CountDetailPanel>().Single().Controls.OfType<Label>().Single().Text);
        Assert.True(c13.ToolWindowOf<C13FilterPanel>().Visible);
        // A date column's details: how many values, and the first.
        var dates = ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object).AddGrid(new Microsoft.SqlServer.Management.UI.Grid.GridControl(new[] { "day" }, new List<object[]> { new object[] { new DateTime(2024, 3, 7) }, new object[] { new DateTime(2024, 1, 5) } }) { Focused = true });
        grid.Focused = false;
        dates.SelectedCells = new Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection { new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(0, 1) { Width = 1, Height = 2 } };
        Run(host, "GridDataOperationsSettingsPage.ShowFocusedGridInFilterWindow");
        ItemView days = c13.ToolWindow<C13FilterPanel>().Panels.Single().Controls.Find("pnlDetails", true)[0].Controls.OfType<ItemView>().Single();
        Assert.Equal(new[] { "Used: 2", "First: 01/05/2024" }, new[] { "usedLabel", "primaryLabel" }.Select(name => days.Controls.Find(name, true)[0].Text));
    }

    [Fact]
    public void The_summary_window_shows_the_focused_grid_then_a_grid_that_gets_the_focus_and_follows_their_selection_until_disposed()
    {
        C13Host c13 = Start(out HostDte host);
        HostWindow window = QueryWindow(host, "", new[] { "qty" }, new[] { "5" }, new[] { "7" }, new[] { "5" });
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object;
        var second = editor.AddGrid(new Microsoft.SqlServer.Management.UI.Grid.GridControl(new[] { "n" }, new List<object[]> { new object[] { 1L } }));
        Run(host, "GridDataOperationsSettingsPage.ToggleQueryWindow");
        GroupedGridPanel summary = c13.ToolWindow<GroupedGridPanel>();
        Func<string, string> text = name => summary.Controls.Find(name, true)[0].Text;
        Assert.Equal(new[] { "1 result in SQLQuery1.sql", "Total selected cells: 3" }, new[] { text("captionLabel"), text("infoLabel") });
        editor.Grids[0].SelectCells(new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(0, 1) { Width = 1, Height = 2 });
        Assert.Equal("Total selected cells: 2", text("infoLabel"));
        // The user clicks the second grid: it gets the focus.
        typeof(Control).GetMethod("OnGotFocus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(second, new object[] { EventArgs.Empty });
        Assert.Equal(new[] { "2 result in SQLQuery1.sql", "Total selected cells: 1" }, new[] { text("captionLabel"), text("infoLabel") });
        // A disposed grid is no longer followed.
        editor.Grids[0].Dispose();
        editor.Grids[0].SelectCells(new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(0, 1) { Width = 1, Height = 3 });
        Assert.Equal("Total selected cells: 1", text("infoLabel"));
    }

    [Fact]
    public void The_grid_search_counts_and_marks_the_matching_cells()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "", new[] { "city" }, new[] { "Berlin" }, new[] { "Bern" }, new[] { "Rome" });
        Run(host, "SearchTabPage.ShowSearchDialog");
        C13SearchDialog dialog = Application.OpenForms.OfType<C13SearchDialog>().Single();
        Func<string, Control> field = name => (Control)typeof(C13SearchDialog).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
        field("textBoxSearchText").Text = "ber";
        ((CheckBox)field("checkBoxPersist")).Checked = true;
        ((Button)field("buttonSearch")).PerformClick();
        Assert.Equal("1/2", field("labelStatus").Text);
        var grid = ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object).Grids[0];
        Assert.Equal(new long[] { 0, 1 }, grid.SelectedCells.Cast<Microsoft.SqlServer.Management.UI.Grid.BlockOfCells>().Select(b => b.Y));
        dialog.Close();
    }

    [Fact]
    public void Custom_folders_are_read_back_as_they_are_written()
    {
        Start(out HostDte host);
        FolderCollection folders = new FolderCollection("Databases", "Databases", true);
        NodeGroup group = new NodeGroup("S to T");
        group.AddChild(new RangeCondition("S", "T"));
        folders.AddItem(group);
        SSMSToolsPackFeatures.OeCustomFolders.OeCustomFoldersSettings.Current().CustomFolders = "<CF>" + folders.ToXml() + "</CF>";

        FolderCollection read = NodeResolver.FindFolderByName("Databases");
        NodeGroup readGroup = read.GetItems().Single();
        Assert.Equal("S to T", readGroup.GetName());
        Assert.Equal("S < Name < T", readGroup.GetChildren().Single().Label);
    }

    [Fact]
    public void A_delete_without_where_is_shown_before_the_query_runs()
    {
        C13Host c13 = Start(out HostDte host);
        QueryWindow(host, "DELETE FROM dbo.Orders");
        Assert.Equal(new[] { "SSMS Tools Pack - Dangerous statements" }, WithDialogs(() => host.Commands.Run("Query.Execute")));
        QueryWindow(host, "DELETE FROM dbo.Orders WHERE id = 1");
        Assert.Empty(WithDialogs(() => host.Commands.Run("Query.Execute")));
        // Only the query that ran is in the history.
        Assert.Equal(1, c13.ToolWindow<FilterableGrid>().VisibleCount);
    }

    [Fact]
    public void Execute_asks_only_when_a_transaction_is_left_open_after_a_savepoint()
    {
        Start(out HostDte host);
        QueryWindow(host, "BEGIN TRAN\nSAVE TRAN s1\nUPDATE t SET a = 1 WHERE b = 2\nCOMMIT");
        Assert.Empty(WithDialogs(() => host.Commands.Run("Query.Execute")));
        QueryWindow(host, "BEGIN TRAN\nSAVE TRAN s1\nUPDATE t SET a = 1 WHERE b = 2\nROLLBACK TRAN s1");
        Assert.Equal(new[] { "SSMS Tools Pack - Dangerous statements" }, WithDialogs(() => host.Commands.Run("Query.Execute")));
    }

    [Fact]
    public void Exported_settings_are_read_back_by_the_import()
    {
        Start(out HostDte host);
        string file = Path.Combine(Path.GetTempPath(), "c13settings" + Guid.NewGuid().ToString("N") + ".xml");
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetDefault();
        settings.Encoding = "Unicode (UTF-16)";
        WithDialogs(() => Run(host, "OptionsPage.ExportSettingsDialog"), form => Ui.AnswerFileDialog(form, file));
        settings.Encoding = "US-ASCII";
        WithDialogs(() => Run(host, "OptionsPage.ImportSettingsDialog"), form => Ui.AnswerFileDialog(form, file));
        Assert.Equal("Unicode (UTF-16)", settings.Encoding);
        Assert.Equal("SSMSToolsPackSettings", System.Xml.Linq.XDocument.Load(file).Root.Name.LocalName);
    }

    [Fact]
    public void Saving_the_query_window_as_a_picture_writes_a_jpeg_file()
    {
        Start(out HostDte host);
        QueryWindow(host, "SELECT 1");
        string file = Path.Combine(Path.GetTempPath(), "c13picture" + Guid.NewGuid().ToString("N") + ".jpeg");
        Assert.Equal(new[] { "Please select output location" }, WithDialogs(() => Run(host, "ScreenCapturer.SaveKeepWindow"), form => Ui.AnswerFileDialog(form, file)));
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(file).Take(2));
    }

    [Fact]
    public void Find_in_object_explorer_selects_the_table_named_in_the_query()
    {
        C13Host c13 = Start(out HostDte host);
        System.Windows.Forms.TreeNode table = new System.Windows.Forms.TreeNode("dbo.Orders");
        host.ObjectExplorerTree.Nodes.Add(new System.Windows.Forms.TreeNode("SRV1", new[] { new System.Windows.Forms.TreeNode("Databases", new[] { new System.Windows.Forms.TreeNode("Sales", new[] { new System.Windows.Forms.TreeNode("Tables", new[] { table }) }) }) }));
        HostWindow window = QueryWindow(host, "SELECT * FROM dbo.Orders");
        window.DocumentHost.TextHost.SelectionHost.Start = 14;
        window.DocumentHost.TextHost.SelectionHost.Length = 10;
        Run(host, "ObjectExplorerFind.DetectObjectExplorer_KeyNode");
        Assert.Same(table, host.ObjectExplorerTree.SelectedNode);
    }

    [Fact]
    public void Renaming_a_tab_changes_its_title_and_the_window_frame_caption()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "SELECT 1");
        WithDialogs(() => Run(host, "TabManager.UpdateGUI_ED_RenameTabWindow"), form =>
        {
            ((TextBox)form.GetType().GetField("inputTextBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).Text = "Month end";
            form.DialogResult = DialogResult.OK;
        });
        Assert.Equal("Month end", window.Frame.OverrideCaption);
        Assert.Equal("Month end", ((Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle)window.Frame.FrameView.Title).AnnotatedTitle);
    }

    [Fact]
    public void A_query_window_and_the_tree_node_of_a_coloured_server_get_its_colour()
    {
        var colours = SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.a();
        colours.ServerName = new System.Collections.Specialized.StringCollection { @"srv\d", "SRV1" };
        colours.StripColor = new System.Collections.Specialized.StringCollection { System.Drawing.Color.Blue.ToArgb().ToString(), System.Drawing.Color.Red.ToArgb().ToString() };
        colours.StripIsRegex = new System.Collections.Specialized.StringCollection { "True", "False" };
        colours.ColoringEnabled = new System.Collections.Specialized.StringCollection();
        colours.StripDock = new System.Collections.Specialized.StringCollection();
        colours.CustomText = new System.Collections.Specialized.StringCollection { "", "PRODUCTION" };
        colours.CustomTextColor = new System.Collections.Specialized.StringCollection();
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "SELECT 1");
        host.Commands.Run("Query.Execute");
        GroupHeaderControl strip = ((Control)window.Object).Controls.OfType<GroupHeaderControl>().Single();
        Assert.Equal(System.Drawing.Color.Red.ToArgb(), strip.GetAccentColor().ToArgb());
        Assert.Equal(DockStyle.Top, strip.Dock);

        // The server's node in the Object Explorer / Registered Servers tree is painted in its colour; another
        // server's in the colour of the pattern it matches.
        System.Windows.Forms.TreeNode server = new System.Windows.Forms.TreeNode("SRV1");
        System.Windows.Forms.TreeNode other = new System.Windows.Forms.TreeNode("SRV2");
        host.ObjectExplorerTree.Nodes.Add(new System.Windows.Forms.TreeNode("Database Engine", new[] { server, other }));
        host.ObjectExplorerTree.Nodes[0].Expand();
        Panel overlay = host.ObjectExplorerTree.Controls.OfType<Panel>().Single();
        using (var picture = new System.Drawing.Bitmap(overlay.Width, overlay.Height))
        {
            overlay.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, overlay.Width, overlay.Height));
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), picture.GetPixel(1, server.Bounds.Y + 1).ToArgb());
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), picture.GetPixel(1, other.Bounds.Y + 1).ToArgb());
            Assert.NotEqual(System.Drawing.Color.Red.ToArgb(), picture.GetPixel(1, host.ObjectExplorerTree.Nodes[0].Bounds.Y + 1).ToArgb());
        }
    }

    [Fact]
    public void Tab_after_a_star_expands_it_into_the_columns_of_the_cte()
    {
        Start(out HostDte host);
        string script = "WITH t (id, name) AS (SELECT 1, 'a')\nSELECT * FROM t";
        HostWindow window = QueryWindow(host, script);
        window.DocumentHost.TextHost.SelectionHost.Start = script.Length - 7;
        window.TextView.SendKey(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        Assert.Equal("WITH t (id, name) AS (SELECT 1, 'a')\nSELECT id, name FROM t", window.DocumentHost.TextHost.Text);
        // In a query that does not parse, the parser's message shows in a form sized to it.
        window = QueryWindow(host, "SELECT * FROM t WHERE");
        window.DocumentHost.TextHost.SelectionHost.Start = 8;
        window.TextView.SendKey(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        using (CountdownForm error = Application.OpenForms.OfType<CountdownForm>().Single())
        {
            Control message = error.Controls.Find("messageLabel", true)[0];
            Assert.StartsWith("*** Parser error: ", message.Text);
            Assert.Equal(message.Bottom + 19, error.Height);
        }
    }

    [Fact]
    public void The_plan_rules_flag_a_parallel_sort_and_an_implicit_conversion()
    {
        Func<long, Dictionary<string, string>, C13CacheState> op = (ticks, entries) =>
        {
            C13CacheState state = new C13CacheState();
            state.SetTicks(ticks);
            state.SetLabel("op" + ticks);
            state.SetEntries(entries);
            return state;
        };
        var states = new List<C13CacheState>
        {
            op(1, new Dictionary<string, string> { { "PhysicalOp", "Sort" }, { "Parallel", "true" } }),
            op(2, new Dictionary<string, string> { { "ScalarString", "CONVERT_IMPLICIT(int,[a].[b],0)=(1)" } }),
            op(3, new Dictionary<string, string> { { "PhysicalOp", "Index Seek" } }),
        };
        // MatchCollector finds the rules by reflection over the whole assembly, which under Mono cannot load the WPF
        // types of the window colouring; the item rules it finds are run here as it runs them.
        IItemRule[] rules = { new FlagAndValueCheck(), new TextContainsCheck(), new BooleanOptionCheck(), new EstimateDifferenceCheck(), new CompileMemoryRule(), new FlagRule(), new SortRowsRule() };
        Func<C13CacheState, List<string>> labels = state => rules.SelectMany(r => r.Match(state)).Select(l => l.GetLabel()).ToList();
        Assert.Equal(new[] { "A parallel sort spills or redistributes many rows." }, labels(states[0]));
        Assert.Equal(new[] { "An implicit conversion prevents an index seek." }, labels(states[1]));
        Assert.Empty(labels(states[2]));
        // The plan-wide rules: too many operators for the user's maximum.
        SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().MaxNumberOfPlanOperators = 2;
        Assert.Equal("The plan has 3 operators.", new OperatorCountCheck().Match(states).Single().GetLabel());
        SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().MaxNumberOfPlanOperators = 50;
        Assert.Empty(new OperatorCountCheck().Match(states));
    }

    [Fact]
    public void The_template_tokens_are_replaced_in_a_new_query_window()
    {
        var template = SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current();
        template.NewQueryTemplate = "-- by $(WindowsUser)\n-- on $(CurrentDate)";
        Start(out HostDte host);
        QueryWindow(host, "");
        host.Commands.Run("File.NewQuery");
        HostWindow window = host.ActiveWindowHost;
        template.Reload();
        string by = System.Text.RegularExpressions.Regex.Escape(System.Security.Principal.WindowsIdentity.GetCurrent().Name);
        Assert.Matches("^-- by " + by + @"\r?\n-- on \d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{4}$", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void The_caret_goes_to_the_template_position_on_a_line_longer_than_the_last()
    {
        var template = SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current();
        template.NewQueryTemplate = "SELECT *\nFROM t";
        template.CaretLine = 1;
        template.CaretColumn = 8;
        Start(out HostDte host);
        QueryWindow(host, "");
        host.Commands.Run("File.NewQuery");
        template.Reload();
        Assert.Equal(7, host.ActiveWindowHost.DocumentHost.TextHost.SelectionHost.Start);
    }

    [Fact]
    public void Copying_the_grid_as_statements_puts_a_select_per_row_on_the_clipboard()
    {
        Start(out HostDte host);
        QueryWindow(host, "", new[] { "id", "name" }, new[] { "1", "a" }, new[] { "2", "b" });
        Assert.Equal(new[] { "Copy Statements" }, WithDialogs(() => Run(host, "InsertStatementsPage.CopyStatementsSecondaryRun")));
        Assert.Equal("SELECT 1 AS [id], N'a' AS [name]\r\nUNION ALL SELECT 2 AS [id], N'b' AS [name]\r\n".Replace("\r\n", Environment.NewLine), Clipboard.GetText());
    }

    [Fact]
    public void A_custom_script_from_the_object_explorer_menu_opens_in_a_new_query_window_on_the_same_database()
    {
        var scripts = SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.Current;
        Func<string, System.Collections.Specialized.StringCollection> list = v => new System.Collections.Specialized.StringCollection { v };
        scripts.ScriptNames = list("Who");
        scripts.ScriptSQL = list("SELECT USER_NAME() -- $(DatabaseName)");
        scripts.RunScript = list("False");
        scripts.External = list("False");
        scripts.ScriptNodes = list("0");
        scripts.ScriptPosition = list("1");
        scripts.Save();
        Start(out HostDte host);
        QueryWindow(host, "SELECT 1");
        HostCommandBarControl menu = host.CommandBarsHost.Find("Object Explorer").ControlsHost.List.Single(c => c.Caption == "Run Custom Script");
        menu.Bar.ControlsHost.List.Single(c => c.Caption == "Who").Execute();
        Assert.Equal("SELECT USER_NAME() -- Sales", host.ActiveWindowHost.DocumentHost.TextHost.Text);
        Assert.Equal("Sales", host.ActiveWindowHost.Database);
    }

    [Fact]
    public void The_quick_window_switch_activates_the_window_typed_in_its_filter()
    {
        Start(out HostDte host);
        host.OpenQueryWindow("Orders.sql", "SELECT 1");
        host.OpenQueryWindow("Customers.sql", "SELECT 2");
        WithDialogs(() => Run(host, "TabManager.gen_UpdateGUI_ED_SearchForWindow"), form =>
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            ((TextBox)form.GetType().GetField("filterTextBox", flags).GetValue(form)).Text = "Ord";
            form.GetType().GetMethod("AcceptSelection", flags).Invoke(form, new object[] { new KeyEventArgs(Keys.Enter) });
        });
        Assert.Equal("Orders.sql", host.ActiveWindowHost.Caption);
    }

    [Fact]
    public void A_region_wraps_the_selection_and_is_collapsed()
    {
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "SELECT 1\nSELECT 2");
        // With nothing selected, no region.
        Run(host, "RegionInserter.CreateRegionFromSelection");
        Assert.Equal("SELECT 1\nSELECT 2", window.DocumentHost.TextHost.Text);
        window.DocumentHost.TextHost.SelectionHost.Length = 8;
        Run(host, "RegionInserter.CreateRegionFromSelection");
        Assert.Equal("--#region\n\nSELECT 1\n--#endregion\nSELECT 2", window.DocumentHost.TextHost.Text);
        Assert.Equal(new[] { "SELECT 1\n--#endregion" }, window.DocumentHost.TextHost.OutlinedSections);
    }

    [Fact]
    public void Tab_after_a_snippet_shortcut_puts_the_snippet_in_its_place_indented_as_the_shortcut()
    {
        var settings = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance();
        settings.SqlSnippets = "<snippets version=\"1\"><snippet><shortcut>ssf</shortcut><text>SELECT *\nFROM </text><ignorecase>True</ignorecase><description></description></snippet></snippets>";
        Start(out HostDte host);
        HostWindow window = QueryWindow(host, "BEGIN\n    SSF");
        window.DocumentHost.TextHost.SelectionHost.Start = 13;
        window.TextView.SendKey(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        settings.Reload();
        Assert.Equal("BEGIN\n    SELECT *" + Environment.NewLine + "    FROM ", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void The_snippets_checked_in_the_import_form_are_added_to_the_snippets()
    {
        var settings = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance();
        settings.SqlSnippets = "<snippets version=\"1\"><snippet><shortcut>sel</shortcut><text>SELECT 1</text><ignorecase>True</ignorecase><description></description></snippet></snippets>";
        string file = Path.Combine(Path.GetTempPath(), "c13snippets" + Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(file, "<snippets><snippet><prefix>sel</prefix><name>SELECT TOP 10 * FROM </name><enabled>True</enabled></snippet><snippet><prefix>cnt</prefix><name>SELECT COUNT(*) FROM </name><enabled>True</enabled></snippet></snippets>");
        Start(out HostDte host);
        Assert.Equal(new[] { "SSMSTools Snippet Prefix List" }, WithDialogs(() => Run(host, "SqlSnippetOptionsPage.ImportSnippets"), form =>
        {
            // Load asks for the file in an open-file dialog; the file is named in the form's field as that dialog does.
            form.Controls.Find("txtFile", true)[0].Text = file;
            form.GetType().GetMethod("LoadSnippets", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { file });
            form.DialogResult = DialogResult.OK;
        }));
        var snippets = System.Xml.Linq.XDocument.Parse(settings.SqlSnippets).Root.Elements("snippet").ToDictionary(e => (string)e.Element("shortcut"), e => (string)e.Element("text"));
        Assert.Equal(new Dictionary<string, string> { { "sel", "SELECT TOP 10 * FROM " }, { "cnt", "SELECT COUNT(*) FROM " } }, snippets);
    }

    [Fact]
    public void A_version_not_shown_yet_opens_whats_new_and_closing_it_records_the_version()
    {
        var general = SSMSToolsPackFeatures.General.GeneralSettings.Default();
        general.WhatsNewLastShownVersion = (string)general.Properties["WhatsNewLastShownVersion"].DefaultValue; // a first start
        Start(out HostDte host);
        Form news = Application.OpenForms.OfType<WhatsNewDialog>().Last();
        ((Button)news.Controls.Find("btn", true)[0]).PerformClick();
        Assert.Equal(typeof(C13Host).Assembly.GetName().Version.ToString(), general.WhatsNewLastShownVersion);
        int open = Application.OpenForms.OfType<WhatsNewDialog>().Count();
        Start(out host);
        Assert.Equal(open, Application.OpenForms.OfType<WhatsNewDialog>().Count());
    }

    [Fact]
    public void Sorting_the_tabs_orders_them_by_server_database_and_name()
    {
        Start(out HostDte host);
        HostWindow[] windows = { host.OpenQueryWindow("b.sql", ""), host.OpenQueryWindow("a.sql", ""), host.OpenQueryWindow("c.sql", "") };
        windows[0].Server = windows[1].Server = "SRV1";
        windows[2].Server = "SRV0";
        windows[0].Database = windows[1].Database = windows[2].Database = "Sales";
        Run(host, "TabManager.UpdateGUI_ED_QuickSearchTabs");
        Assert.Equal(new[] { "c.sql", "a.sql", "b.sql" }, HostWindow.DocumentWell.Children.Take(3).Select(v => ((Microsoft.VisualStudio.PlatformUI.Shell.View)v).Title.ToString()));
    }
}
