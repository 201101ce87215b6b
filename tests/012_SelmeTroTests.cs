using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ssms.StandIn;
using Xunit;
using static Ui;

public class PartTests012
{
    private const string Command = "SSMSToolsPack.Connect.SelmeTro_";

    private static HostWindow QueryWithGrid(HostDte host) =>
        TestWindows.Query(host, "SRV1", "Sales", "SELECT id, name FROM dbo.People;", new[] { "id", "name" }, new[] { "1", "Ann" }, new[] { "2", "O'Brien" });

    [Fact]
    public void SelmeTro_starts_with_the_add_in_and_puts_its_commands_on_the_Tools_menu()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        Assert.Equal(51, host.Commands.List.Count(c => c.Name.StartsWith(Command) && !c.Name.Contains("_RunScript_")));
        var menus = host.CommandBarsHost.List.First(b => b.Name == "Tools").ControlsHost.List.Where(c => c.Caption == "SSMS Tools Pack" && c.Bar != null);
        Assert.Contains(menus.SelectMany(m => m.Bar.ControlsHost.List), c => c.Command?.Name == Command + "LicenseGate_ShowLicensingForm");
    }

    [Fact]
    public void Generate_insert_statements_writes_the_focused_grid_into_the_editor()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetInstance();
        bool values = settings.UseValuesInsteadOfUnionALL;
        settings.UseValuesInsteadOfUnionALL = true;
        try { Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_GenerateInsertStatements")); }
        finally { settings.UseValuesInsteadOfUnionALL = values; }
        Assert.StartsWith("INSERT INTO [Result1] ([id], [name])\nVALUES\n    (1, 'Ann'),\n    (2, 'O''Brien');\n",
            query.DocumentHost.TextHost.Text.Replace("\r\n", "\n"));
    }

    [Fact]
    public void An_executed_query_is_recorded_in_the_SQL_history_file_of_its_server()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        string folder = SSMSToolsPackFeatures.SqlHistory.HistoryLoggerSettings.a().FileSaveMainPath;
        host.Commands.Run("Query.Execute");
        string file = Path.Combine(folder, System.DateTime.Today.ToString("yyyy-MM-dd"), "SRV1.xml");
        Assert.Contains("<SqlStatement><![CDATA[SELECT id, name FROM dbo.People;]]></SqlStatement>", File.ReadAllText(file));
    }

    [Fact]
    public void Excel_export_writes_the_grid_to_a_workbook_in_the_export_folder()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        string folder = Path.Combine(Path.GetTempPath(), "selmetro-xlsx-" + System.Guid.NewGuid().ToString("N"));
        var settings = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance();
        settings.LastUsedFolder = folder;
        settings.OpenExportedExcelFiles = false;
        Assert.True(host.Commands.Run(Command + "ExcelExportCommand_ExecuteExportWithTab0"));
        string workbook = Directory.GetFiles(folder, "ResultsExport_*_01.xlsx").Single();
        using (var package = System.IO.Packaging.Package.Open(workbook, FileMode.Open))
        using (var sheet = new StreamReader(package.GetPart(new System.Uri("/xl/worksheets/sheet1.xml", System.UriKind.Relative)).GetStream()))
        {
            string xml = sheet.ReadToEnd();
            Assert.Contains("<c r=\"A2\"><v>1</v></c><c r=\"B2\" t=\"inlineStr\"><is><t>Ann</t></is></c>", xml);
        }
    }

    [Fact]
    public void Searching_the_results_finds_the_matching_cells_of_the_grid()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        host.Commands.Run(Command + "SearchPageController_ShowSearchDialog");
        ResultsSearchDialog dialog = Application.OpenForms.OfType<ResultsSearchDialog>().Single();
        Find(dialog, "searchTextBox").Text = "BRIEN";
        Click(dialog, "searchButton");
        Assert.Equal("1 of 1 cells", Find(dialog, "resultLabel").Text);
        dialog.Close();
    }

    /// <summary>Runs a command that shows a modal form of type T, acts on the form once it is shown, then closes it.</summary>
    private static void RunWithDialog<T>(HostDte host, string command, System.Action<T> act) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        bool done = false;
        List<Form> before = Application.OpenForms.Cast<Form>().ToList(); // forms left open before it are not the command's
        timer.Tick += (sender, e) =>
        {
            // 010 and 011 check the same statements on Query.Execute with their own message boxes: let them pass.
            Form other = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && (f.Text == "SSMS Tools Pack - Dangerous statements" || f.Text == "SSMS Tools Pack - Execution check"));
            if (other != null)
            {
                other.DialogResult = DialogResult.Yes;
            }
            T form = done ? null : Application.OpenForms.OfType<T>().FirstOrDefault(f => !before.Contains(f));
            if (form != null)
            {
                done = true;
                act(form);
                if (form.Visible)
                {
                    form.Close();
                }
            }
        };
        timer.Start();
        host.Commands.Run(command);
        timer.Dispose();
    }

    [Fact]
    public void Licensing_refuses_a_key_the_licence_server_does_not_accept_and_starts_the_30_day_demo()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        var settings = SSMSToolsPackFeatures.Licensing.SelmeTroLicensingSettings.GetInstance();
        settings.DemoStarted = 0;
        string activation = null, demo = null;
        RunWithDialog<SelmeTroLicensingForm>(host, Command + "LicenseGate_ShowLicensingForm", form =>
        {
            Find(form, "txtGuid").Text = System.Guid.NewGuid().ToString();
            Click(form, "btnActivate");
            activation = Find(form, "txtOutput").Text;
            Click(form, "btnDemoActivate");
            demo = Find(form, "txtOutput").Text;
        });
        Assert.StartsWith("Activation failed!", activation);
        Assert.Contains("The demo period is 30 days.", demo);
        Assert.NotEqual(0, settings.DemoStarted);
        settings.DemoStarted = System.DateTime.Now.AddDays(-31).Ticks;
        Assert.Throws<System.Exception>(() => Silent.ActivateDemo());
    }

    [Fact]
    public void Format_SQL_cases_the_keywords_and_ends_the_statements_of_the_window()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "select id from dbo.People where id = 1\ndelete from dbo.People");
        var settings = SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Default();
        bool semicolons = settings.AddSemicolonsToStatements;
        settings.AddSemicolonsToStatements = true;
        try { Assert.True(host.Commands.Run(Command + "SqlKeywordFormatter_FormatActiveWindow")); }
        finally { settings.AddSemicolonsToStatements = semicolons; }
        Assert.Equal("SELECT id FROM dbo.People WHERE id = 1;\nDELETE FROM dbo.People;", query.DocumentHost.TextHost.Text);
        Assert.Equal("Format Document", host.UndoContextHost.Steps.Single());
        HostWindow joins = host.OpenQueryWindow("SQLQuery2.sql", "select a.id, left(b.name, 1) from dbo.A a join dbo.B b on b.id = a.id left join dbo.C c on c.id = a.id");
        bool qualify = settings.FullyQualifyKeywords;
        settings.FullyQualifyKeywords = true;
        try { Assert.True(host.Commands.Run(Command + "SqlKeywordFormatter_FormatActiveWindow")); }
        finally { settings.FullyQualifyKeywords = qualify; }
        Assert.Equal("SELECT a.id, LEFT(b.name, 1) FROM dbo.A a INNER JOIN dbo.B b ON b.id = a.id LEFT OUTER JOIN dbo.C c ON c.id = a.id", joins.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void A_harmful_statement_is_held_for_confirmation_and_the_start_time_shown_after_it_ran()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "TRUNCATE TABLE dbo.People;");
        query.DocumentHost.TextHost.SelectionHost.SelectAll();
        query.Server = "SRV9";
        query.Database = "Sales";
        string folder = Path.Combine(SSMSToolsPackFeatures.SqlHistory.HistoryLoggerSettings.a().FileSaveMainPath, System.DateTime.Today.ToString("yyyy-MM-dd"));
        string file = Path.Combine(folder, "SRV9.xml");
        File.Delete(file);
        string listed = null;
        RunWithDialog<StatementCheckDialog>(host, "Query.Execute", form =>
        {
            var grid = (DataGridView)Find(form, "dgvFolders");
            listed = grid.Rows[0].Cells[0].Value + "|" + grid.Rows[0].Cells[1].Value;
            Click(form, "btnCancel");
        });
        Assert.Equal("Truncate|TRUNCATE TABLE dbo.People;", listed);
        Assert.False(File.Exists(file));
        // 011's history grid keys a run by its statement and second: run it again in the next second.
        System.Threading.Thread.Sleep(1000 - System.DateTime.Now.Millisecond);
        RunWithDialog<StatementCheckDialog>(host, "Query.Execute", form => ((Button)Find(form, "btnOk")).PerformClick());
        Assert.True(File.Exists(file));
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)query.Object;
        Assert.StartsWith("Query start: ", editor.StatusStrip.Items["QueryStartTimeLabel"].Text);
    }

    [Fact]
    public void Execute_asks_only_when_a_transaction_is_left_open_after_a_savepoint()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "BEGIN TRAN\nSAVE TRAN s1\nUPDATE t SET a = 1 WHERE b = 2\nCOMMIT");
        query.DocumentHost.TextHost.SelectionHost.SelectAll();
        bool asked = false;
        RunWithDialog<StatementCheckDialog>(host, "Query.Execute", form => asked = true);
        Assert.False(asked);
        query.DocumentHost.TextHost.Text = "BEGIN TRAN\nSAVE TRAN s1\nUPDATE t SET a = 1 WHERE b = 2\nROLLBACK TRAN s1";
        query.DocumentHost.TextHost.SelectionHost.SelectAll();
        RunWithDialog<StatementCheckDialog>(host, "Query.Execute", form => asked = true);
        Assert.True(asked);
    }

    [Fact]
    public void Adding_the_window_or_its_selection_as_a_snippet_stores_it_under_its_shortcut()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT TOP 10 * FROM dbo.People;");
        // As SQL snippet: the whole window when nothing is selected; as snippet: the selection.
        foreach (string command in new[] { "ExecAddSQLSnippet", "ExecAddCodeSnippet" })
        {
            if (command == "ExecAddCodeSnippet")
            {
                query.DocumentHost.TextHost.SelectionHost.SelectAll();
            }
            string shortcut = "t" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            RunWithDialog<SnippetDialog>(host, Command + "SnippetSettingsProvider_" + command, form =>
            {
                Find(form, "shortcutTextBox").Text = shortcut;
                Click(form, "okButton");
            });
            var snippets = System.Xml.Linq.XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance().SqlSnippets);
            var stored = snippets.Descendants("ssmsSnippet").Single(e => (string)e.Element("ShortCut") == shortcut);
            Assert.Equal("SELECT TOP 10 * FROM dbo.People;", ((string)stored.Element("Text")).Trim());
        }
    }

    [Fact]
    public void Insert_statements_from_the_grid_trim_its_values_when_Trim_grid_values_is_on()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = TestWindows.Query(host, "SRV1", "Sales", "SELECT name FROM dbo.People;", new[] { "name" }, new[] { "Smith   " });
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetInstance();
        bool trim = settings.TrimGridValues;
        settings.TrimGridValues = true;
        try { Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_RunInsertStatementsCommand")); }
        finally { settings.TrimGridValues = trim; }
        Assert.StartsWith("INSERT INTO [Result1] ([name]) VALUES ('Smith');", query.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Insert_statements_write_text_bit_binary_and_datetimeoffset_cells_as_the_SQL_literals_of_their_values()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = TestWindows.Query(host, "SRV1", "Sales", "SELECT path, active, data, changed FROM dbo.Files;");
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)query.Object;
        var changed = new System.DateTimeOffset(2024, 5, 6, 15, 30, 45, 120, System.TimeSpan.FromHours(2));
        editor.AddGrid(new Microsoft.SqlServer.Management.UI.Grid.GridControl(new[] { "path", "active", "data", "changed" },
            new List<object[]> { new object[] { "C:\\temp\tnew", true, new byte[] { 0x0A, 0xFF }, changed } }) { Focused = true });
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetInstance();
        bool values = settings.UseValuesInsteadOfUnionALL;
        settings.UseValuesInsteadOfUnionALL = true;
        try { Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_GenerateInsertStatements")); }
        finally { settings.UseValuesInsteadOfUnionALL = values; }
        Assert.StartsWith("INSERT INTO [Result1] ([path], [active], [data], [changed])\nVALUES\n    ('C:\\temp\tnew', 1, 0x0AFF, '2024-05-06 15:30:45.1200000 +02:00');\n",
            query.DocumentHost.TextHost.Text.Replace("\r\n", "\n"));
    }

    [Fact]
    public void Window_capture_puts_the_picture_of_the_query_window_on_the_clipboard()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        Clipboard.SetText("before");
        Assert.False(Clipboard.ContainsImage());
        host.Commands.Run(Command + "ScreenCaptureExporter_CopyCaptureToClipboard");
        // Mono's clipboard says it holds a picture but does not hand it back in the same process.
        Assert.True(Clipboard.ContainsImage());
    }

    [Fact]
    public void Window_capture_saves_the_picture_of_the_query_window_as_a_JPG_file()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".jpg");
        // Mono's save dialog: the file name box (the one ComboBox that takes typing), the Save button.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Please Save the Image");
            if (dialog != null)
            {
                timer.Stop();
                AnswerFileDialog(dialog, file);
            }
        };
        timer.Start();
        host.Commands.Run(Command + "ScreenCaptureExporter_SaveCaptureToFile");
        timer.Dispose();
        byte[] jpg = File.ReadAllBytes(file);
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpg.Take(2).ToArray());
    }

    [Fact]
    public void The_Insert_Statements_options_dialog_saves_its_settings_and_the_next_run_follows_them()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetInstance();
        bool values = settings.UseValuesInsteadOfUnionALL;
        try
        {
            RunWithDialog<SelmeTroSettingsDialog2>(host, Command + "InsertStatementsPackage_ShowSettings", form =>
            {
                ((CheckBox)Find(form, "UseValuesInsteadOfUnionALL")).Checked = false;
                Click(form, "okButton");
            });
            Assert.False(settings.UseValuesInsteadOfUnionALL);
            Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_GenerateInsertStatements"));
            Assert.StartsWith("INSERT INTO [Result1] ([id], [name])\nSELECT 1, 'Ann'\nUNION ALL\nSELECT 2, 'O''Brien';\n",
                query.DocumentHost.TextHost.Text.Replace("\r\n", "\n"));
        }
        finally
        {
            settings.UseValuesInsteadOfUnionALL = values;
            settings.Save();
        }
    }

    [Fact]
    public void A_named_custom_script_gets_its_command_and_runs_in_a_new_query_window_with_tokens_and_replacement_texts_replaced()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        RunWithDialog<ReplacementTextsForm>(host, Command + "ReplacementTextProvider_ShowEditForm", form =>
        {
            Find(form, "keyTextBox").Text = "##TEAM##";
            Find(form, "valueTextBox").Text = "Sales team";
            Click(form, "addButton");
            Click(form, "okButton");
        });
        RunWithDialog<CustomScriptsDialog>(host, Command + "CustomScriptOptionsPage_ShowSettings", form =>
        {
            Find(form, "nameTextBox").Text = "Count rows";
            Find(form, "sqlTextBox").Text = "SELECT COUNT(*) FROM [##DATABASE##].dbo.People; -- ##SERVER##, ##TEAM##, ##TIMESTAMP##";
            ((CheckBox)Find(form, "externalCheckBox")).Checked = true;
            Click(form, "saveScriptButton");
            Click(form, "okButton");
        });
        string command = Command + "CustomScriptOptionsPage_RunScript_Countrows";
        Assert.Contains(host.CommandBarsHost.List.First(b => b.Name == "Object Explorer").ControlsHost.List, c => c.Command?.Name == command);
        int windows = host.WindowList.Count;
        Assert.True(host.Commands.Run(command));
        Assert.Equal(windows + 1, host.WindowList.Count);
        Assert.Matches(@"^SELECT COUNT\(\*\) FROM \[Sales\]\.dbo\.People; -- SRV1, Sales team, \d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", host.WindowList.Last().DocumentHost.TextHost.Text);
        Assert.Equal("Query.Execute", host.ExecutedCommands.Last());
        // Run Custom Script given no script name runs nothing (not the active window's query).
        int executed = host.ExecutedCommands.Count;
        host.Commands.Run(Command + "CustomScriptOptionsPage_RunScript");
        Assert.Equal(executed, host.ExecutedCommands.Count);
    }

    [Fact]
    public void The_SQL_history_search_finds_an_executed_query_and_its_copy_menu_puts_it_into_the_active_window()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        TestWindows.Query(host, "SRV3", "Space", "SELECT name FROM dbo.Planets;");
        host.Commands.Run("Query.Execute");
        HostWindow target = host.OpenQueryWindow("SQLQuery2.sql", "-- old text");
        string found = null, clipboard = null;
        RunWithDialog<SqlHistorySearchForm>(host, Command + "SqlHistoryPage_ShowHistorySearch", form =>
        {
            Find(form, "searchTextBox").Text = "planets";
            var search = (Button)Find(form, "searchButton");
            search.PerformClick();
            var until = System.DateTime.Now.AddSeconds(20);
            while (!search.Enabled && System.DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            var grid = (DataGridView)Find(form, "queryGrid");
            // Columns: query, server, duration, database, user, time.
            found = string.Join("|", ((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "@" + r[1] + "/" + r[3]));
            grid.CurrentCell = grid[2, 0];
            var menu = grid.ContextMenuStrip;
            // Mono's Show(control, point) does not note the control as a right click does: noted here.
            typeof(ContextMenuStrip).GetField("source_control", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(menu, grid);
            menu.Show(grid, new System.Drawing.Point(5, 5));
            menu.Items["toolStripItemCopyNewWindow"].PerformClick();
            menu.Show(grid, new System.Drawing.Point(5, 5));
            menu.Items["toolStripItemCopy"].PerformClick();
            clipboard = Clipboard.GetText();
        });
        Assert.Equal("SELECT name FROM dbo.Planets;@SRV3/Space", found);
        Assert.Equal("SELECT name FROM dbo.Planets;", target.DocumentHost.TextHost.Text);
        Assert.Equal("SELECT name FROM dbo.Planets;", clipboard);
    }

    [Fact]
    public void The_About_box_shows_the_product_from_the_SSMS_Tools_Pack_menu()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        string product = null;
        RunWithDialog<SelmeTroAboutForm>(host, Command + "LicenseGate_ShowAbout", form => product = Find(form, "labelProductName").Text);
        Assert.Equal("SQL Server Management Studio\r\nTools Pack7.2.1", product);
    }

    [Fact]
    public void Column_statistics_summarise_each_grid_column_by_its_type()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        string[] shown = null;
        int marker = 0, meter = 0;
        RunWithDialog<Form>(host, Command + "ColumnStatisticsPage_ShowColumnStatistics", form =>
        {
            Control text = Find(form, "column1");
            shown = new[] { Find(form, "column0").Text, Find(Find(form, "column0"), "lblMaxValue").Text, text.Text, Find(text, "lblTopMax").Text };
            marker = Find(text, "pnlAlphaMarker").Left;
            meter = Find(text, "pnlTopMeter").Width;
        });
        Assert.Equal(new[] { "id 2 bigint", "Max: 2", "name 2 nvarchar", "Longest: 7 (row 2)" }, shown);
        // Average length 5 lies halfway between the shortest (3) and the longest (7) value: the marker about halfway along the meter.
        Assert.InRange(marker, meter * 2 / 5, meter * 3 / 5);
    }

    [Fact]
    public void Column_statistics_put_the_average_word_count_of_a_text_column_at_its_place_between_the_fewest_and_most_words()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        TestWindows.Query(host, "SRV1", "Sales", "SELECT name FROM dbo.People;", new[] { "name" }, new[] { "Ann" }, new[] { "Ann Lee" }, new[] { "Ann Mary Lee" });
        int marker = 0, left = 0, meter = 0;
        RunWithDialog<Form>(host, Command + "ColumnStatisticsPage_ShowColumnStatistics", form =>
        {
            Control text = Find(form, "column0");
            marker = Find(text, "pnlGammaMarker").Left;
            left = Find(text, "pnlBottomMeter").Left;
            meter = Find(text, "pnlBottomMeter").Width;
        });
        // Two words on average lie halfway between one and three words: the marker about halfway along the meter.
        Assert.InRange(marker - left, meter * 2 / 5, meter * 3 / 5);
    }

    [Fact]
    public void A_CRUD_template_reads_back_what_it_writes()
    {
        var template = new Template { TemplateName = "Standard" };
        template.Select.Prefix = "usp_Get";
        template.Select.AllDataIfNullInput = true;
        template.Insert.Suffix = "_Ins";
        template.Insert.ReturnRow = true;
        template.Update.Template = "UPDATE ##TABLE## SET ##SET## WHERE ##WHERE##";
        template.Delete.CreateSproc = true;
        template.Delete.Prefix = "usp_Del";
        var copy = new Template();
        copy.ReadXml(System.Xml.Linq.XElement.Parse(template.ToXml().ToString()));
        Assert.Equal("Standard", copy.TemplateName);
        Assert.Equal("usp_Get", copy.Select.Prefix);
        Assert.True(copy.Select.AllDataIfNullInput);
        Assert.Equal("_Ins", copy.Insert.Suffix);
        Assert.True(copy.Insert.ReturnRow);
        Assert.Equal("UPDATE ##TABLE## SET ##SET## WHERE ##WHERE##", copy.Update.Template);
        Assert.True(copy.Delete.CreateSproc);
        Assert.Equal("usp_Del", copy.Delete.Prefix);
    }

    [Fact]
    public void The_switch_connection_panel_lists_the_open_connections_and_switches_the_active_window_or_opens_a_query()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        HostWindow active = host.OpenQueryWindow("SQLQuery2.sql", "");
        active.Server = "SRV2";
        active.Database = "Hr";
        string[] listed = null;
        RunWithDialog<Form>(host, Command + "SettingsConnectionHost_ShowSwitchConnection", form =>
        {
            var entries = form.Controls.Find("ucConnectedTo", true);
            listed = entries.Select(e => Find(e, "txtServer").Text + "/" + Find(e, "txtDatabase").Text).ToArray();
            Click(entries[0], "btnCopyFrom");
            Click(entries[1], "btnQuery");
        });
        Assert.Equal(new[] { "SRV1/Sales", "SRV2/Hr" }, listed);
        object connection = active.Object.GetType().GetProperty("Connection").GetValue(active.Object);
        Assert.Equal("SRV1", connection.GetType().GetProperty("ServerName").GetValue(connection));
        Assert.Equal("USE [Hr];\r\n", host.WindowList.Last().DocumentHost.TextHost.Text);
    }

    [Fact]
    public void A_custom_folder_made_for_an_Object_Explorer_node_is_saved_and_shown_when_the_node_expands()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        TreeView explorer = SelmeTroHost.Current.u.n;
        var tables = new Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.HierarchyTreeNode("Tables");
        explorer.Nodes.Add(tables);
        tables.Nodes.Add("dbo.People");
        explorer.SelectedNode = tables;
        RunWithDialog<SelmeTroCustomFoldersForm>(host, Command + "FolderOptionsPage_EditCustomFolders", form =>
        {
            var tree = (TreeView)Find(form, "treeView1");
            tree.SelectedNode = tree.Nodes[0];
            Find(form, "textBox_Name").Text = "Sales";
            ((ComboBox)Find(form, "comboBox_ConditionType")).SelectedIndex = 0;
            Find(form, "textBox_Cond").Text = "^dbo\\.Sales";
            Click(form, "button_AddCond");
            // A second condition, ticked for deletion, is left out of the saved folder.
            ((ComboBox)Find(form, "comboBox_ConditionType")).SelectedIndex = 0;
            Find(form, "textBox_Cond").Text = "^dbo\\.Old";
            Click(form, "button_AddCond");
            var conditions = (DataGridView)Find(form, "dataGridView_Conditions");
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(conditions, new object[] { new DataGridViewCellEventArgs(conditions.Columns.OfType<DataGridViewCheckBoxColumn>().Single().Index, 1) });
            Click(form, "button_Add");
            Click(form, "button_SaveCustomFolders");
        });
        Assert.Contains("<rule conditionType=\"0\" match=\"^dbo\\.Sales\" />", SSMSToolsPackFeatures.OeCustomFolders.SelmeTroOeCustomFoldersSettings.a().CustomFolders);
        Assert.DoesNotContain("^dbo\\.Old", SSMSToolsPackFeatures.OeCustomFolders.SelmeTroOeCustomFoldersSettings.a().CustomFolders);
        Assert.Equal(1, tables.RefreshCount);
        tables.Nodes.Add("dbo.People");
        tables.Expand();
        Assert.Contains("Sales", tables.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
    }
    [Fact]
    public void Tab_after_a_star_expands_it_into_the_columns_of_the_derived_table()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        string script = "SELECT * FROM (SELECT 1 AS id, 'a' AS name) AS t";
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", script);
        query.DocumentHost.TextHost.SelectionHost.Start = 8;
        query.TextView.SendKey(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        Assert.Equal("SELECT id, name FROM (SELECT 1 AS id, 'a' AS name) AS t", query.DocumentHost.TextHost.Text);
    }
    [Fact]
    public void The_plan_analyzer_comes_above_the_plan_of_an_executed_query_and_lists_the_warnings_of_a_chosen_operator()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT * FROM dbo.Big ORDER BY id;");
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)query.Object;
        var sort = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "PhysicalOp", "Sort" }, { "ActualRows", 5000000 } }, null);
        editor.PlanNodes.Add(new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(1, "Sort", sort, System.Drawing.Rectangle.Empty));
        RunWithDialog<Form>(host, "Query.Execute", form => { });
        Control lookup = editor.PlanControl.Controls.OfType<LookupControl>().Single();
        Assert.Equal("1", Find(lookup, "ctl_label").Text);
        var picker = (Control)typeof(LookupControl).GetField("picker", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(lookup);
        picker.Controls.OfType<RadioButton>().First(r => !r.Checked).Checked = true;
        Control warnings = Find(editor.PlanControl, "ExecutionPlanAnalyzerControlInternal");
        Assert.True(lookup.Visible);
        Assert.Contains("The sort handles more than 1000 rows; a large sort may spill to tempdb.", string.Join("|", All(warnings).Select(c => c.Text)));
        // The warning's share of the total cost, in percent, and the colour of that share.
        StatusPanel warning = All(editor.PlanControl).OfType<StatusPanel>().Single();
        var toolTip = (ToolTip)typeof(StatusPanel).GetField("toolTip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(warning);
        Control box = Find(warning, "mainGreenBox");
        Assert.Equal("70% of total calculations cost", toolTip.GetToolTip(box));
        Assert.Equal(System.Drawing.Color.DarkRed, box.BackColor);
    }

    [Fact]
    public void After_a_query_ran_its_tab_is_renamed_to_what_the_tab_rename_pattern_finds_in_its_top_lines()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "-- tab: Orders\nSELECT 1;");
        var settings = SSMSToolsPackFeatures.EdPlus.SelmeTroEdPlusSettings.GetInstance();
        settings.AutoRenameTabsChoice = 1;
        settings.AutoRenameTabsRegex = @"--\s*tab:\s*(\w+)";
        try { RunWithDialog<Form>(host, "Query.Execute", form => { }); }
        finally { settings.Reload(); }
        Assert.Equal("Orders", query.Caption);
    }
    [Fact]
    public void The_SQL_snippets_options_change_the_text_of_a_snippet_given_its_shortcut_in_any_case()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        host.OpenQueryWindow("SQLQuery1.sql", "SELECT 1;");
        string shortcut = "e" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        RunWithDialog<SnippetDialog>(host, Command + "SnippetSettingsProvider_ExecAddSQLSnippet", form =>
        {
            Find(form, "shortcutTextBox").Text = shortcut;
            Click(form, "okButton");
        });
        RunWithDialog<SnippetDialog>(host, Command + "SnippetSettingsProvider_ExecProperties", form =>
        {
            Find(form, "shortcutTextBox").Text = shortcut.ToUpper();
            Find(form, "textTextBox").Text = "SELECT 2;";
            Click(form, "okButton");
        });
        var snippets = System.Xml.Linq.XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance().SqlSnippets);
        var stored = snippets.Descendants("ssmsSnippet").Single(e => string.Equals((string)e.Element("ShortCut"), shortcut, System.StringComparison.OrdinalIgnoreCase));
        Assert.Equal("SELECT 2;", (string)stored.Element("Text"));
    }
    [Fact]
    public void Tab_after_a_star_in_a_script_that_does_not_parse_shows_the_parse_error_and_leaves_the_text()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT * FROM (");
        query.DocumentHost.TextHost.SelectionHost.Start = 8;
        var before = Application.OpenForms.Cast<Form>().ToList();
        query.TextView.SendKey(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        string shown = string.Join("|", All(Application.OpenForms.OfType<SelmeTroCountdownForm>().Single()).Select(c => c.Text));
        // 010's and 011's copies of the check show their own notices: all are closed.
        Application.OpenForms.Cast<Form>().Except(before).ToList().ForEach(f => f.Close());
        Assert.Contains("Parse Error:", shown);
        Assert.StartsWith("SELECT * FROM (", query.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void F12_on_an_object_name_selects_its_node_in_Object_Explorer()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        var node = new HostExplorerNode("SRV1/Databases/Sales/dbo.People");
        host.ObjectExplorerTree.Nodes.Add(node);
        query.DocumentHost.TextHost.SelectionHost.Start = 28;
        Assert.Contains("Text Editor::F12", host.Commands.Find(Command + "SettingsConnectionHost_FindInObjectExplorer").BindingTexts);
        Assert.True(host.Commands.Run(Command + "SettingsConnectionHost_FindInObjectExplorer"));
        Assert.Same(node, host.ObjectExplorerTree.SelectedNode);
    }

    [Fact]
    public void F12_in_a_window_without_a_connection_does_not_look_in_Object_Explorer()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        host.OpenQueryWindow("SQLQuery1.sql", "SELECT id FROM dbo.People;");
        Assert.False(host.Commands.Run(Command + "SettingsConnectionHost_FindInObjectExplorer"));
        Assert.Empty(host.ExecutedCommands);
    }

    [Fact]
    public void Table_rows_export_searching_all_databases_table_cache_and_CRUD_generation_connect_to_the_windows_server()
    {
        using (var server = new LocalServer())
        {
            var host = new HostDte();
            PartTests002.Start(host);
            HostWindow query = QueryWithGrid(host);
            query.Server = server.Name;
            query.DocumentHost.TextHost.SelectionHost.Length = 6;
            SelmeTroHost.Current.u.n.Nodes.Add("dbo.People");
            SelmeTroHost.Current.u.n.SelectedNode = SelmeTroHost.Current.u.n.Nodes[0];
            string file = null;
            foreach (string job in new[] { "InsertStatementsPackage_ExportRows", "ReportExporter_SearchGroupData", "DatabaseCachePage_GetTables", "CrudGeneratorPage_GenerateProcedures" })
            {
                int before = server.Connections;
                System.Data.SqlClient.SqlConnection.ClearAllPools();
                // No SQL Server answers here: each job stops when the connection it opened is closed.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    // Export rows opens the Export Data wizard: no way chosen (BCP unchecked) = a file, whose name the
                    // save dialog asks for (Mono's: file name box, Save button).
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (dialog is PageExportForm)
                    {
                        All(dialog).OfType<RadioButton>().Single(r => r.Text.Contains("BCP")).Checked = false;
                        Click(dialog, "button1");
                        return;
                    }
                    ComboBox name = dialog == null ? null : All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(".sql"));
                    if (name != null)
                    {
                        file = name.Text;
                        AnswerFileDialog(dialog, Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".sql"));
                    }
                };
                timer.Start();
                Assert.Throws<System.Data.SqlClient.SqlException>(() => host.Commands.Run(Command + job));
                timer.Dispose();
                for (int i = 0; i < 300 && server.Connections == before; i++)
                {
                    System.Threading.Thread.Sleep(10);
                }
                Assert.True(server.Connections > before, job);
            }
            Assert.Equal("dbo.People.sql", file);
        }
    }
}
