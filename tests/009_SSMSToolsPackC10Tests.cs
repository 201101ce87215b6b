using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;
using Ssms.StandIn;
using System.Windows.Forms;
using Xunit;
using static Ui;

public class PartTests009
{
    private const string ProgId = "SSMSToolsPack.Connect";

    /// <summary>SSMS with one query window (its text, connection and first results grid), and the add-in started.</summary>
    private static HostWindow Start(HostDte host, string text, params string[][] grid)
    {
        HostWindow window = TestWindows.Query(host, "SRV1", "Shop", text, grid);
        PartTests002.Start(host);
        return window;
    }

    private static string[][] Fruit => new[] { new[] { "Id", "Name" }, new[] { "1", "O'Brien" }, new[] { "2", "NULL" } };

    [Fact]
    public void Startup_creates_every_feature_and_registers_their_commands()
    {
        // The history shortcut as shipped (an earlier test's settings import may have blanked it: Mono saves blanks).
        SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance().OpenHistoryShortCut = "Ctrl+K, Ctrl+H";
        var host = new HostDte();
        Start(host, "");
        string[] names = host.Commands.List.Select(c => c.Name).ToArray();
        foreach (string command in new[] { "ExecutionPlanAnalyzer", "FavoritesSendScriptToAnotherQWindow", "InsertRowToDocument", "ExportGridsToClipboard", "SearchInGrid", "GenerateCRUD", "TSQLFormaterToolstrip1", "WindowColoring-small", "ManageCustomScripts", "SSMSRevealed", "OpenOldHistoryCommand", "AboutBox", "ReplacementTexts", "NewQueryTemplate", "SearchDataInAllTables", "Settings" })
        {
            Assert.Contains(ProgId + "." + command, names);
        }
        Assert.Contains(host.CommandBarsHost.Find("Tools").ControlsHost.List, c => c.Caption == "Insert Statements");
        Assert.Equal(new[] { "Ctrl+K, Ctrl+H" }, host.Commands.Find(ProgId + ".OpenOldHistoryCommand").BindingTexts);
    }

    [Fact]
    public void Insert_rows_command_puts_insert_statements_for_the_selected_rows_at_the_top_of_the_query()
    {
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance;
        settings.Enabled = settings.WrapInTransaction = settings.AddGO = settings.HaveTempTableForScriptResults = true;
        settings.UseValuesInsteadOfUnionALL = false;
        settings.BatchSize = 50;
        var host = new HostDte();
        HostWindow window = Start(host, "SELECT 1", Fruit);
        GridControl grid = ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object).Grids[0];
        grid.SelectedCells.Clear();
        grid.SelectedCells.Add(new BlockOfCells(1, 1) { Width = 2 });
        host.Commands.Run(ProgId + ".InsertRowToDocument");
        string text = window.DocumentHost.TextHost.Text;
        Assert.StartsWith("BEGIN TRANSACTION", text);
        Assert.Contains("INSERT INTO #Results ([Id], [Name])" + System.Environment.NewLine + "SELECT 2, NULL", text);
        Assert.DoesNotContain("O''Brien", text);
        Assert.EndsWith("SELECT 1", text);
    }

    [Fact]
    public void Insert_cell_command_puts_the_selected_cells_as_literals_at_the_top_of_the_query()
    {
        SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance.Enabled = true;
        var host = new HostDte();
        HostWindow window = Start(host, "SELECT 1", Fruit);
        GridOf(window).SelectCells(new BlockOfCells(0, 1) { Width = 2, Height = 2 });
        host.Commands.Run(ProgId + ".InsertCellToDocument");
        Assert.Equal("1, N'O''Brien'" + Environment.NewLine + "2, NULL" + Environment.NewLine + "SELECT 1", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Insert_grid_to_clipboard_copies_every_row_as_insert_statements_and_says_so()
    {
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance;
        settings.Enabled = settings.HaveTempTableForScriptResults = true;
        settings.UseValuesInsteadOfUnionALL = false;
        var host = new HostDte();
        HostWindow window = Start(host, "SELECT 1", Fruit);
        List<string> dialogs = WithDialogs(() => host.Commands.Run(ProgId + ".InsertGridToClipboard"), form => { });
        Assert.Single(dialogs);
        Assert.Contains("SELECT 1, N'O''Brien' UNION ALL" + Environment.NewLine + "SELECT 2, NULL", Clipboard.GetText());
        Assert.Equal("SELECT 1", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Table_data_script_search_in_all_tables_and_CRUD_generator_query_the_windows_server()
    {
        using (var server = new LocalServer())
        {
            var host = new HostDte();
            HostWindow window = Start(host, "");
            window.Server = server.Name;
            var dialogs = new Dictionary<string, Action<Form>>
            {
                { "ScriptDataAsInsert", f => { Find<TextBox>(f, "txtSql").Text = "SELECT * FROM dbo.Fruit"; Find<TextBox>(f, "fsPath").Text = TempFolder(); Find<Button>(f, "button3").PerformClick(); } },
                { "SearchDataInAllTables", f => { Find<TextBox>(f, "searchTextBox").Text = "Apple"; Find<Button>(f, "okButton").PerformClick(); } },
                { "GenerateCRUD", f => Find<Button>(f, "generateButton").PerformClick() },
            };
            foreach (KeyValuePair<string, Action<Form>> dialog in dialogs)
            {
                int before = server.Connections;
                System.Data.SqlClient.SqlConnection.ClearAllPools(); // a pool refuses to retry a failed server for a while
                // No SQL Server answers here: each job stops when the connection it opened is closed.
                try
                {
                    WithDialogs(() => host.Commands.Run(ProgId + "." + dialog.Key), form =>
                    {
                        try
                        {
                            dialog.Value(form);
                        }
                        catch (InvalidOperationException)
                        {
                        }
                    });
                }
                catch (InvalidOperationException)
                {
                }
                WaitFor(() => server.Connections > before);
                Assert.True(server.Connections > before, dialog.Key);
            }
        }
    }

    [Fact]
    public void Running_the_script_on_multiple_databases_asks_smo_for_the_databases_of_the_window_server()
    {
        var host = new HostDte();
        Start(host, "SELECT 1");
        // No SQL Server answers here: the job stops when SMO connects to list the databases, before the picker opens.
        Exception stop = Record.Exception(() => host.Commands.Run(ProgId + ".FavoritesSendScriptToAnotherQWindow"));
        Assert.IsType<Microsoft.SqlServer.Management.Common.ConnectionFailureException>(stop);
        Assert.Contains("Failed to connect to server SRV1", stop.Message);
    }

    [Fact]
    public void The_search_in_all_tables_counts_the_matches_of_each_column_in_one_query_per_table()
    {
        var host = new HostDte();
        Start(host, "");
        var columns = new System.Data.DataTable();
        columns.Columns.Add("ColumnName");
        columns.Columns.Add("Category", typeof(int));
        columns.Rows.Add("Name", 1);
        columns.Rows.Add("Price", 2);
        string query = (string)typeof(ScriptGenerator).GetMethod("BuildSearchQuery", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(C10Host.Current.FindFeature<ScriptGenerator>(), new object[] { "O'Brien", "Shop", "Fruit", "dbo", true, columns.Rows.Cast<System.Data.DataRow>().ToList() });
        Assert.Equal("/* [Name], [Price],  */ SELECT N'Fruit' AS ObjectName, N'dbo' AS SchemaName, N'TABLE' AS ObjectType, GETDATE() AS SearchedAt, "
            + "SUM(CASE WHEN [Name] LIKE N'%O''Brien%' THEN 1 ELSE 0 END) AS [Name],SUM(CASE WHEN CONVERT(nvarchar(100), [Price]) LIKE N'%O''Brien%' THEN 1 ELSE 0 END) AS [Price] "
            + "FROM [Shop].[dbo].[Fruit] WITH (NOLOCK) WHERE [Name] LIKE N'%O''Brien%' OR CONVERT(nvarchar(100), [Price]) LIKE N'%O''Brien%'", query);
        new Microsoft.SqlServer.TransactSql.ScriptDom.TSql150Parser(false).Parse(new StringReader(query), out IList<Microsoft.SqlServer.TransactSql.ScriptDom.ParseError> errors);
        Assert.Empty(errors);
    }

    private static GridControl GridOf(HostWindow window) => ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object).Grids[0];

    [Fact]
    public void Grid_export_writes_every_grid_as_a_table_into_the_query()
    {
        var host = new HostDte();
        HostWindow window = Start(host, "", Fruit);
        host.Commands.Run(ProgId + ".ExportGridsToDocument");
        Assert.Contains("<tr><th>Id</th><th>Name</th></tr>" + Environment.NewLine + "<tr><td>1</td><td>O'Brien</td></tr>", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Excel_export_saves_a_workbook_of_the_grid_into_the_fast_save_folder()
    {
        var host = new HostDte();
        Start(host, "", Fruit);
        var settings = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance();
        string folder = Path.Combine(Path.GetTempPath(), "c10xl" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        settings.FastSaveGridResults = settings.Enabled = true;
        settings.FastSaveGridResultsFolder = folder;
        try
        {
            host.Commands.Run(ProgId + ".ExcelExportAllPerSheet");
        }
        finally
        {
            settings.Reload();
        }
        string file = Directory.GetFiles(folder, "SQLResults_*.xlsx").Single();
        using (ZipArchive zip = ZipFile.OpenRead(file))
        using (var reader = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
        {
            string sheet = reader.ReadToEnd();
            Assert.Contains("<x:t>Id</x:t>", sheet);
            Assert.Contains("<x:t>O&apos;Brien</x:t>", sheet);
        }
    }

    [Fact]
    public void Excel_export_of_the_selected_cells_makes_an_excel_table_per_sheet_and_none_for_a_grid_without_a_selection()
    {
        var host = new HostDte();
        HostWindow window = Start(host, "", Fruit);
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object;
        editor.AddGrid(new GridControl(new[] { "n" }, new List<object[]> { new object[] { 1L } }));
        editor.Grids[0].SelectedCells.Clear();
        editor.Grids[0].SelectedCells.Add(new BlockOfCells(0, 1) { Width = 2 });
        editor.Grids[1].SelectedCells.Clear();
        var settings = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance();
        string folder = TempFolder();
        settings.FastSaveGridResults = settings.Enabled = settings.CreateExcelTable = true;
        settings.FastSaveGridResultsFolder = folder;
        try
        {
            host.Commands.Run(ProgId + ".ExcelExportSelectedPerSheet");
        }
        finally
        {
            settings.Reload();
        }
        string file = Directory.GetFiles(folder, "SQLSelection_*.xlsx").Single();
        using (ZipArchive zip = ZipFile.OpenRead(file))
        {
            Assert.NotNull(zip.GetEntry("xl/tables/table1.xml"));
            Assert.Null(zip.GetEntry("xl/tables/table2.xml"));
        }
    }

    [Fact]
    public void Search_in_grid_selects_the_matching_cells_one_after_the_other()
    {
        var host = new HostDte();
        HostWindow window = Start(host, "", new[] { "Id", "Name" }, new[] { "1", "Pear" }, new[] { "2", "Spear" }, new[] { "3", "pearl" });
        host.Commands.Run(ProgId + ".SearchInGrid");
        Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "SearchDialog");
        try
        {
            Find<TextBox>(dialog, "m_txtSearch").Text = "pear";
            Find<CheckBox>(dialog, "m_chkCaseInSensitive").Checked = true;
            Find<ComboBox>(dialog, "m_cboSearchType").SelectedItem = "Starts with";
            Find<Button>(dialog, "m_btnSearch").PerformClick();
            GridControl grid = GridOf(window);
            Assert.Equal("2 found, showing 1", Find<Label>(dialog, "m_lblResultCount").Text);
            Assert.Equal(0, grid.SelectedCells[0].Y);
            Find<Button>(dialog, "m_btnToggleReplace").PerformClick();
            Assert.Equal(2, grid.SelectedCells[0].Y);
            Assert.Equal(2, grid.SelectedCells[0].X);
        }
        finally
        {
            dialog.Close();
        }
    }

    [Fact]
    public void Column_statistics_show_a_chart_per_column_of_the_focused_grid()
    {
        var host = new HostDte();
        Start(host, "", new[] { "Id", "Name" }, new[] { "1", "Pear" }, new[] { "2", "Pear" }, new[] { "3", "Plum" });
        host.Commands.Run(ProgId + ".SSMSRevealed");
        HostWindow tool = host.WindowList.Single(w => w.Object is FilterPanel);
        Assert.StartsWith("SSMSRevealed SQLQuery1.sql", tool.Caption);
        string[] titles = ((Control)tool.Object).Controls.Find("titleCheckBox", true).Select(c => c.Text).ToArray();
        Assert.Equal(new[] { "Id (bigint)", "Name (nvarchar)" }, titles);
    }

    private static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "c10" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void An_executed_query_is_logged_to_the_history_file_and_window_whose_menu_puts_it_back()
    {
        var settings = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance();
        string folder = TempFolder();
        settings.FileSaveMainPath = folder;
        settings.FileSaveEnabled = settings.CurrentWindowHistoryEnabled = true;
        settings.FileSaveInterval = 0;
        settings.EnableExclusions = settings.DbSaveEnabled = false;
        try
        {
            var host = new HostDte();
            HostWindow window = Start(host, "select * from fruit");
            host.Commands.Run("Query.Execute");
            // 011's SQL history logs the query too, into a file of its own (<ObjectText>): this part's file has <Query>.
            string log = Directory.GetFiles(Path.Combine(folder, DateTime.Today.ToString("yyyyMMdd")), "*.xml").Select(File.ReadAllText).Single(t => t.Contains("<Query>"));
            Assert.Contains("<Query><![CDATA[select * from fruit]]></Query>", log);
            Assert.Contains(" SRV1 (Shop]]></Instance>", log);

            var grid = (SearchGridControl)host.WindowList.Single(w => w.Object is SearchGridControl).Object;
            Assert.Equal("select * from fruit", grid.Rows[0].Cells[0].Value);
            window.DocumentHost.TextHost.Text = "old";
            grid.CreateControl();
            grid.Rows[0].Cells[0].Selected = true;
            ContextMenuStrip menu = grid.ContextMenuStrip;
            menu.Show(grid, System.Drawing.Point.Empty);
            // Mono sets the menu's source control only when the user right-clicks the grid.
            typeof(ContextMenuStrip).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .First(f => f.FieldType == typeof(Control) && f.Name.Contains("source")).SetValue(menu, grid);
            menu.Items["menuReplaceSelectedQueryTextAddGO"].PerformClick();
            menu.Close();
            Assert.Equal("select * from fruit" + Environment.NewLine + "GO" + Environment.NewLine, window.DocumentHost.TextHost.Text);

            host.Commands.Run(ProgId + ".OpenOldHistoryCommand");
            Form search = Application.OpenForms.Cast<Form>().Single(f => f is HistorySearchForm);
            try
            {
                Find<TextBox>(search, "searchFilterTextBox").Text = "fruit";
                Find<Button>(search, "searchButton").PerformClick();
                DataGridView found = Find<DataGridView>(search, "dataGridView1");
                WaitFor(() => found.Rows.Count > 0);
                Assert.Equal("select * from fruit", found.Rows[0].Cells["TextData"].Value);
            }
            finally
            {
                search.Close();
            }
        }
        finally
        {
            settings.Reload();
        }
    }

    [Fact]
    public void The_history_search_reports_an_invalid_regex_and_stays_open()
    {
        var host = new HostDte();
        Start(host, "");
        host.Commands.Run(ProgId + ".OpenOldHistoryCommand");
        Form search = Application.OpenForms.Cast<Form>().Single(f => f is HistorySearchForm);
        try
        {
            Find<TextBox>(search, "searchFilterTextBox").Text = "from (fruit";
            Find<CheckBox>(search, "caseInsensitiveTTSearch").Checked = true;
            List<string> dialogs = WithDialogs(() => Find<Button>(search, "searchButton").PerformClick(), form => { });
            Assert.Single(dialogs);
            Assert.True(search.Visible);
        }
        finally
        {
            search.Close();
        }
    }

    /// <summary>Runs an action that shows modal dialogs; each is handed to handle (set fields, click) and closed.</summary>
    private static List<string> WithDialogs(Action action, Action<Form> handle)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal || f.GetType().Name == "MessageBoxForm").ToList())
            {
                seen.Add(form.Name);
                handle(form);
                if (!form.IsDisposed && form.Visible)
                {
                    form.Close();
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
        }
        return seen.Distinct().ToList();
    }

    [Fact]
    public void A_new_query_gets_the_template_with_its_replacement_texts()
    {
        var settings = SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current();
        settings.NewQueryTemplate = "-- on $ConnectionUser$ $Date$" + Environment.NewLine + "SELECT 1";
        settings.Enabled = true;
        SSMSToolsPackFeatures.ReplacementTexts.GlobalReplacementTextsSettings.Instance().Enabled = true;
        try
        {
            var host = new HostDte();
            Start(host, "");
            host.Commands.Run("File.NewQuery");
            Assert.Equal("-- on  " + DateTime.Now.ToString("yyyy-MM-dd") + Environment.NewLine + "SELECT 1", host.WindowList.Last().DocumentHost.TextHost.Text);
        }
        finally
        {
            settings.Reload();
        }
    }

    [Fact]
    public void Keyword_case_formatter_upper_cases_the_keywords_outside_comments()
    {
        var format = SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Default();
        format.Enabled = format.FormatKeywords = format.SetToUpper = true;
        format.FormatDatabaseObjects = false;
        var host = new HostDte();
        HostWindow window = Start(host, "select name from t where x = 1 -- from here");
        host.Commands.Run(ProgId + ".SSMSToolsTextFormatPackage1");
        Assert.Equal("SELECT name FROM t WHERE x = 1 -- from here", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Keyword_case_formatter_formats_a_script_that_starts_with_a_line_comment()
    {
        var format = SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Default();
        format.Enabled = format.FormatKeywords = format.SetToUpper = true;
        format.FormatDatabaseObjects = false;
        var host = new HostDte();
        HostWindow window = Start(host, "-- select all" + Environment.NewLine + "select name from t");
        host.Commands.Run(ProgId + ".SSMSToolsTextFormatPackage1");
        Assert.Equal("-- select all" + Environment.NewLine + "SELECT name FROM t", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void A_saved_custom_script_gets_its_command_which_opens_the_script_with_the_selection_filled_in()
    {
        var settings = SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.Current;
        void SetScript()
        {
            foreach (var list in new[] { settings.ScriptNames, settings.ScriptSQL, settings.RunScript, settings.External, settings.ScriptNodes, settings.ScriptPosition })
            {
                list.Clear();
            }
            settings.Enabled = true;
            settings.ScriptNames.Add("Rows");
            settings.ScriptSQL.Add("SELECT COUNT(*) FROM |CurrentQueryWindow|");
            settings.RunScript.Add("False");
            settings.External.Add("False");
            settings.ScriptNodes.Add("0");
        }
        SetScript();
        SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current().Enabled = false;
        try
        {
            var host = new HostDte();
            HostWindow window = Start(host, "dbo.Fruit");
            SetScript(); // 011's Run Custom Script menu reloads the saved scripts at start
            window.DocumentHost.TextHost.SelectionHost.SelectAll();
            host.Commands.Run(ProgId + ".CustomScript0");
            Assert.Equal("SELECT COUNT(*) FROM dbo.Fruit", host.WindowList.Last().DocumentHost.TextHost.Text);
        }
        finally
        {
            settings.Reload();
            SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current().Reload();
        }
    }

    [Fact]
    public void Window_colouring_shows_the_strip_of_the_windows_server()
    {
        var settings = SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default;
        foreach (var list in new[] { settings.ServerName, settings.StripIsRegex, settings.ColoringEnabled, settings.StripDock, settings.StripColor, settings.CustomText, settings.CustomTextColor })
        {
            list.Clear();
        }
        settings.ServerName.Add("SRV1");
        settings.CustomText.Add("Production!");
        try
        {
            var host = new HostDte();
            HostWindow window = Start(host, "");
            host.Commands.Run("Query.Execute");
            PageBackdrop strip = ((Control)window.Object).Controls.OfType<PageBackdrop>().Single();
            Assert.True(strip.Visible);
            Assert.Equal(DockStyle.Bottom, strip.Dock);
            Assert.Equal("Production!", strip.Controls.Cast<Control>().Single(c => c is Label).Text);
        }
        finally
        {
            settings.Reload();
        }
    }

    [Fact]
    public void The_plan_analyser_lists_the_findings_of_its_rules_beside_the_plan()
    {
        var host = new HostDte();
        HostWindow window = Start(host, "");
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object;
        var sort = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "PhysicalOp", "Sort" }, { "ActualRows", 5000000 }, { "EstimateRows", 5000000 } }, null);
        editor.PlanNodes.Add(new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(1, "Sort", sort, System.Drawing.Rectangle.Empty));
        List<string> dialogs = WithDialogs(() => host.Commands.Run(ProgId + ".ExecutionPlanAnalyzer"), form => { });
        Assert.Empty(dialogs);
        Control list = editor.PlanControl.Controls["ItemListControl"];
        Assert.Contains("A sort of more than", string.Join("|", All(list).Select(c => c.Text)));
    }

    [Fact]
    public void The_plan_analysers_findings_close_with_the_button_in_their_header()
    {
        var host = new HostDte();
        HostWindow window = Start(host, "");
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object;
        var sort = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "PhysicalOp", "Sort" }, { "ActualRows", 5000000 }, { "EstimateRows", 5000000 } }, null);
        editor.PlanNodes.Add(new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(1, "Sort", sort, System.Drawing.Rectangle.Empty));
        WithDialogs(() => host.Commands.Run(ProgId + ".ExecutionPlanAnalyzer"), form => { });
        Control list = editor.PlanControl.Controls["ItemListControl"];
        Button close = Find<Button>(list, "closeBtn");
        Assert.True(close.Parent.ClientRectangle.Contains(close.Bounds));
        close.PerformClick();
        Assert.True(list.IsDisposed);
    }

    [Fact]
    public void The_update_check_asks_the_makers_site_and_offers_a_newer_version()
    {
        var settings = SSMSToolsPackFeatures.General.GeneralSettings.Default();
        using (var site = new MakerSite(MakerSite.FreePort()) { Message = "99.0.0.0" })
        {
            var host = new HostDte();
            Start(host, "");
            settings.UpdateCheckUrl = site.SiteUrl + "/ssmstoolspack/version";
            try
            {
                var buttons = new List<string>();
                List<string> dialogs = WithDialogs(() => host.Commands.Run(ProgId + ".CheckForUpdates"), form => buttons.AddRange(All(form).Select(c => c.Text)));
                Assert.Contains(site.Received, r => r.Contains("/ssmstoolspack/version"));
                Assert.Single(dialogs);
                Assert.Contains("Yes", buttons);
            }
            finally
            {
                settings.Reload();
                Isolation.SeenWhatsNew();
            }
        }
    }

    [Fact]
    public void The_about_box_shows_the_add_ins_version()
    {
        var host = new HostDte();
        Start(host, "");
        string version = null;
        List<string> dialogs = WithDialogs(() => host.Commands.Run(ProgId + ".AboutBox"), form => version = Find<Label>(form, "label1").Text);
        Assert.Equal("LogformClass", string.Join(",", dialogs));
        Assert.Equal("MACC2SQL: 7.2.1", version); // 012's AssemblyInfo gives the one assembly its version
    }

    [Fact]
    public void A_snippet_shortcut_before_the_caret_expands_into_its_snippet()
    {
        var settings = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance();
        settings.Enabled = true;
        foreach (var list in new[] { settings.SqlSnippetShortCut, settings.SqlSnippetText, settings.SqlSnippetIgnoreCase, settings.SqlSnippetCursorPosition })
        {
            list.Clear();
        }
        settings.SqlSnippetShortCut.Add("SSC");
        settings.SqlSnippetText.Add("SELECT  COUNT(*)\nFROM    ");
        settings.SqlSnippetIgnoreCase.Add("True");
        settings.SqlSnippetCursorPosition.Add("0");
        var host = new HostDte();
        HostWindow window = Start(host, "-- rows" + Environment.NewLine + "ssc");
        window.DocumentHost.TextHost.SelectionHost.EndOfDocument();
        host.Commands.Run(ProgId + ".ExpandSqlSnippet");
        Assert.Equal("-- rows" + Environment.NewLine + "SELECT  COUNT(*)" + Environment.NewLine + "FROM    ", window.DocumentHost.TextHost.Text);
        Assert.Equal(window.DocumentHost.TextHost.Text.Length, window.DocumentHost.TextHost.SelectionHost.Start);
    }

    [Fact]
    public void Snippets_exported_to_a_file_are_imported_back()
    {
        var settings = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance();
        var lists = new[] { settings.SqlSnippetShortCut, settings.SqlSnippetText, settings.SqlSnippetIgnoreCase, settings.SqlSnippetCursorPosition };
        foreach (var list in lists)
        {
            list.Clear();
        }
        settings.SqlSnippetShortCut.Add("SSC");
        settings.SqlSnippetText.Add("SELECT COUNT(*) FROM ");
        settings.SqlSnippetIgnoreCase.Add("True");
        settings.SqlSnippetCursorPosition.Add("0");
        string file = Path.Combine(TempFolder(), "mine.snippet");
        try
        {
            var host = new HostDte();
            Start(host, "");
            WithDialogs(() => host.Commands.Run(ProgId + ".ExportSqlSnippets"), form => { Find<TextBox>(form, "snippetPathBox").Text = file; Find<Button>(form, "okButton").PerformClick(); });
            foreach (var list in lists)
            {
                list.Clear();
            }
            WithDialogs(() => host.Commands.Run(ProgId + ".ImportSqlSnippets"), form =>
            {
                ClickWithFile(form, "btnFileBrowse", file);
                Find<Button>(form, "btnOK").PerformClick();
            });
            Assert.Equal("SSC=SELECT COUNT(*) FROM ", settings.SqlSnippetShortCut[0] + "=" + settings.SqlSnippetText[0]);
        }
        finally
        {
            settings.Reload();
        }
    }

    [Fact]
    public void Tab_sessions_are_saved_at_shutdown_and_shown_by_the_viewer_next_time()
    {
        var settings = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance();
        settings.TabSessionsSaveMainPath = TempFolder();
        try
        {
            var first = new HostDte();
            Start(first, "select 1");
            first.OpenQueryWindow("Report.sql", "select 2");
            first.Quit();

            var host = new HostDte();
            Start(host, "");
            host.Commands.Run(ProgId + ".TabSessionsCommand");
            Form viewer = Application.OpenForms.Cast<Form>().Single(f => f is PanelForm);
            try
            {
                DataGridView sessions = Find<DataGridView>(viewer, "dataGridSearchResults");
                Assert.Equal(new[] { "SQLQuery1.sql: select 1", "Report.sql: select 2" },
                    sessions.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnDescription"].Value + ": " + r.Cells["ColumnSearchCommand"].Value));
            }
            finally
            {
                viewer.Close();
            }
        }
        finally
        {
            settings.Reload();
        }
    }

    [Fact]
    public void Settings_export_writes_every_features_settings_and_import_reads_them_back()
    {
        var host = new HostDte();
        Start(host, "");
        var template = SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current();
        string file = Path.Combine(TempFolder(), "settings.xml");
        try
        {
            template.CaretLine = 7;
            SettingsButton(host, "exportButton", file);
            Assert.Contains("<NewQueryTemplateSettings>", File.ReadAllText(file));
            Assert.Contains("<CaretLine>7</CaretLine>", File.ReadAllText(file));
            template.CaretLine = 2;
            SettingsButton(host, "importButton", file);
            Assert.Equal(7, template.CaretLine);
        }
        finally
        {
            // The import saves every feature's settings; Mono writes them blank: later tests start from the defaults.
            string saved = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            if (File.Exists(saved))
            {
                File.Delete(saved);
            }
            C10Host.Current.OptionsPages.ForEach(page => page.Settings?.Reload());
            Isolation.SeenWhatsNew();
        }
    }

    /// <summary>Opens the Settings dialog and clicks the button, which asks for the file.</summary>
    private static void SettingsButton(HostDte host, string button, string file)
    {
        WithDialogs(() => host.Commands.Run(ProgId + ".Settings"), form => ClickWithFile(form, button, file));
    }

    /// <summary>Clicks the button; the file dialog it opens (a modal loop inside the click) is given the file.</summary>
    private static void ClickWithFile(Form form, string button, string file)
    {
        var answer = new Timer { Interval = 50 };
        answer.Tick += (sender, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal && All(f).OfType<Button>().Any(b => b.Text == "Save" || b.Text == "Open")).ToList())
            {
                AnswerFileDialog(dialog, file);
            }
        };
        answer.Start();
        try
        {
            Find<Button>(form, button).PerformClick();
        }
        finally
        {
            answer.Stop();
        }
    }
}
