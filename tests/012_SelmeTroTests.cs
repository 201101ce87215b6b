using System.Collections.Generic;
using System.Linq;
using Ssms.StandIn;
using Xunit;

// The host stand-in keeps SSMS's process-wide state in statics (HostDte.Current, ServiceCache): tests that start a
// host must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartTests012
{
    private const string Command = "SSMSToolsPack.Connect.SelmeTro_";

    private static HostWindow QueryWithGrid(HostDte host)
    {
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT id, name FROM dbo.People;");
        query.Server = "SRV1";
        query.Database = "Sales";
        query.Grid = new List<string[]> { new[] { "id", "name" }, new[] { "1", "Ann" }, new[] { "2", "O'Brien" } };
        return query;
    }

    [Fact]
    public void SelmeTro_starts_with_the_add_in_and_puts_its_commands_on_the_Tools_menu()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        Assert.Equal(46, host.Commands.List.Count(c => c.Name.StartsWith(Command)));
        HostCommandBar menu = host.CommandBarsHost.List.First(b => b.Name == "Tools").ControlsHost.List.First(c => c.Caption == "SSMS Tools Pack").Bar;
        Assert.Contains(menu.ControlsHost.List, c => c.Command?.Name == Command + "LicenseGate_ShowLicensingForm");
    }

    [Fact]
    public void Generate_insert_statements_writes_the_focused_grid_into_the_editor()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_GenerateInsertStatements"));
        Assert.StartsWith("INSERT INTO [Result1] ([id], [name])\nVALUES\n    (1, 'Ann'),\n    (2, 'O''Brien');\n",
            query.DocumentHost.TextHost.Text.Replace("\r\n", "\n"));
    }

    [Fact]
    public void An_executed_query_is_recorded_in_the_SQL_history_file_of_its_server()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        string folder = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().FileSaveMainPath;
        host.Commands.Run("Query.Execute");
        string file = System.IO.Path.Combine(folder, System.DateTime.Today.ToString("yyyy-MM-dd"), "SRV1.xml");
        Assert.Contains("<SqlStatement><![CDATA[SELECT id, name FROM dbo.People;]]></SqlStatement>", System.IO.File.ReadAllText(file));
    }

    [Fact]
    public void Excel_export_writes_the_grid_to_a_workbook_in_the_export_folder()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selmetro-xlsx-" + System.Guid.NewGuid().ToString("N"));
        var settings = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.GetInstance();
        settings.LastUsedFolder = folder;
        settings.OpenExportedExcelFiles = false;
        Assert.True(host.Commands.Run(Command + "ExcelExportCommand_ExecuteExportWithTab0"));
        string workbook = System.IO.Directory.GetFiles(folder, "ResultsExport_*_01.xlsx").Single();
        using (var package = System.IO.Packaging.Package.Open(workbook, System.IO.FileMode.Open))
        using (var sheet = new System.IO.StreamReader(package.GetPart(new System.Uri("/xl/worksheets/sheet1.xml", System.UriKind.Relative)).GetStream()))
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
        SearchDialog dialog = System.Windows.Forms.Application.OpenForms.OfType<SearchDialog>().Single();
        dialog.Controls["searchTextBox"].Text = "BRIEN";
        ((System.Windows.Forms.Button)dialog.Controls["searchButton"]).PerformClick();
        Assert.Equal("1 of 1 cells", dialog.Controls["resultLabel"].Text);
        dialog.Close();
    }

    /// <summary>Runs a command that shows a modal form of type T, acts on the form once it is shown, then closes it.</summary>
    private static void RunWithDialog<T>(HostDte host, string command, System.Action<T> act) where T : System.Windows.Forms.Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault();
            if (form != null)
            {
                timer.Stop();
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
        var settings = SSMSToolsPackFeatures.Licensing.LicensingSettings.GetInstance();
        settings.DemoStarted = 0;
        string activation = null, demo = null;
        RunWithDialog<LicensingForm>(host, Command + "LicenseGate_ShowLicensingForm", form =>
        {
            form.Controls.Find("txtGuid", true)[0].Text = System.Guid.NewGuid().ToString();
            ((System.Windows.Forms.Button)form.Controls.Find("btnActivate", true)[0]).PerformClick();
            activation = form.Controls.Find("txtOutput", true)[0].Text;
            ((System.Windows.Forms.Button)form.Controls.Find("btnDemoActivate", true)[0]).PerformClick();
            demo = form.Controls.Find("txtOutput", true)[0].Text;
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
        Assert.True(host.Commands.Run(Command + "SqlKeywordFormatter_FormatActiveWindow"));
        Assert.Equal("SELECT id FROM dbo.People WHERE id = 1;\nDELETE FROM dbo.People;", query.DocumentHost.TextHost.Text);
        Assert.Equal("Format Document", host.UndoContextHost.Units.Single());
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
        string folder = System.IO.Path.Combine(SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().FileSaveMainPath, System.DateTime.Today.ToString("yyyy-MM-dd"));
        string file = System.IO.Path.Combine(folder, "SRV9.xml");
        System.IO.File.Delete(file);
        string listed = null;
        RunWithDialog<StatementCheckDialog>(host, "Query.Execute", form =>
        {
            var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("dgvFolders", true)[0];
            listed = grid.Rows[0].Cells[0].Value + "|" + grid.Rows[0].Cells[1].Value;
            ((System.Windows.Forms.Button)form.Controls.Find("btnCancel", true)[0]).PerformClick();
        });
        Assert.Equal("Truncate|TRUNCATE TABLE dbo.People;", listed);
        Assert.False(System.IO.File.Exists(file));
        RunWithDialog<StatementCheckDialog>(host, "Query.Execute", form => ((System.Windows.Forms.Button)form.Controls.Find("btnOk", true)[0]).PerformClick());
        Assert.True(System.IO.File.Exists(file));
        var editor = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)query.Object;
        Assert.StartsWith("Query start: ", editor.StatusStrip.Items["QueryStartTimeLabel"].Text);
    }

    [Fact]
    public void Adding_the_selection_as_a_SQL_snippet_stores_it_under_its_shortcut()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        host.OpenQueryWindow("SQLQuery1.sql", "SELECT TOP 10 * FROM dbo.People;");
        string shortcut = "t" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        RunWithDialog<SnippetDialog>(host, Command + "SnippetSettingsProvider_ExecAddSQLSnippet", form =>
        {
            form.Controls["shortcutTextBox"].Text = shortcut;
            ((System.Windows.Forms.Button)form.Controls["okButton"]).PerformClick();
        });
        var snippets = System.Xml.Linq.XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance().SqlSnippets);
        var stored = snippets.Descendants("ssmsSnippet").Single(e => (string)e.Element("ShortCut") == shortcut);
        Assert.Equal("SELECT TOP 10 * FROM dbo.People;", ((string)stored.Element("Text")).Trim());
    }

    [Fact]
    public void Window_capture_puts_the_picture_of_the_query_window_on_the_clipboard()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        System.Windows.Forms.Clipboard.SetText("before");
        Assert.False(System.Windows.Forms.Clipboard.ContainsImage());
        host.Commands.Run(Command + "ScreenCaptureExporter_CopyCaptureToClipboard");
        // Mono's clipboard says it holds a picture but does not hand it back in the same process.
        Assert.True(System.Windows.Forms.Clipboard.ContainsImage());
    }

    [Fact]
    public void The_Insert_Statements_options_dialog_saves_its_settings_and_the_next_run_follows_them()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        var settings = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Current();
        try
        {
            RunWithDialog<SettingsDialog2>(host, Command + "InsertStatementsPackage_ShowSettings", form =>
            {
                ((System.Windows.Forms.CheckBox)form.Controls.Find("UseValuesInsteadOfUnionALL", true)[0]).Checked = false;
                ((System.Windows.Forms.Button)form.Controls.Find("okButton", true)[0]).PerformClick();
            });
            Assert.False(settings.UseValuesInsteadOfUnionALL);
            Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_GenerateInsertStatements"));
            Assert.StartsWith("INSERT INTO [Result1] ([id], [name])\nSELECT 1, 'Ann'\nUNION ALL\nSELECT 2, 'O''Brien';\n",
                query.DocumentHost.TextHost.Text.Replace("\r\n", "\n"));
        }
        finally
        {
            settings.UseValuesInsteadOfUnionALL = true;
            settings.Save();
        }
    }

    [Fact]
    public void A_named_custom_script_gets_its_command_and_runs_in_a_new_query_window_with_its_tokens_replaced()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        QueryWithGrid(host);
        var settings = SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.a();
        string name = "Count " + System.Guid.NewGuid().ToString("N").Substring(0, 6);
        try
        {
            RunWithDialog<SettingsDialog>(host, Command + "CustomScriptOptionsPage_ShowSettings", form =>
            {
                form.Controls.Find("nameTextBox", true)[0].Text = name;
                form.Controls.Find("sqlTextBox", true)[0].Text = "SELECT COUNT(*) FROM [##DATABASE##].dbo.People; -- ##SERVER##";
                ((System.Windows.Forms.CheckBox)form.Controls.Find("externalCheckBox", true)[0]).Checked = true;
                ((System.Windows.Forms.Button)form.Controls.Find("saveScriptButton", true)[0]).PerformClick();
                ((System.Windows.Forms.Button)form.Controls.Find("okButton", true)[0]).PerformClick();
            });
            Assert.Contains(name, settings.ScriptNames.Cast<string>());
            string command = Command + "CustomScriptOptionsPage_RunScript_" + name.Replace(" ", "");
            Assert.Contains(host.CommandBarsHost.List.First(b => b.Name == "Object Explorer").ControlsHost.List, c => c.Command?.Name == command);
            int windows = host.WindowList.Count;
            Assert.True(host.Commands.Run(command));
            Assert.Equal(windows + 1, host.WindowList.Count);
            HostWindow script = host.WindowList.Last();
            Assert.Equal("SELECT COUNT(*) FROM [Sales].dbo.People; -- SRV1", script.DocumentHost.TextHost.Text);
            Assert.Equal("Query.Execute", host.ExecutedCommands.Last());
        }
        finally
        {
            int index = settings.ScriptNames.IndexOf(name);
            if (index >= 0)
            {
                foreach (var list in new[] { settings.ScriptNames, settings.ScriptSQL, settings.RunScript, settings.External, settings.ScriptNodes, settings.ScriptPosition })
                {
                    list.RemoveAt(index);
                }
                settings.ScriptNames = settings.ScriptNames;
                settings.Save();
            }
        }
    }

    [Fact]
    public void Replacement_texts_are_replaced_in_a_custom_script_as_it_is_written()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        var replacements = SSMSToolsPackFeatures.ReplacementTexts.GlobalReplacementTextsSettings.GetDefault();
        var scripts = SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.a();
        try
        {
            RunWithDialog<ReplacementTextsForm>(host, Command + "ReplacementTextProvider_ShowEditForm", form =>
            {
                form.Controls["keyTextBox"].Text = "##TEAM##";
                form.Controls["valueTextBox"].Text = "Sales team";
                ((System.Windows.Forms.Button)form.Controls["addButton"]).PerformClick();
                ((System.Windows.Forms.Button)form.Controls["okButton"]).PerformClick();
            });
            Assert.Contains("##TEAM##", replacements.ReplacementKeys.Cast<string>());
            RunWithDialog<SettingsDialog>(host, Command + "CustomScriptOptionsPage_ShowSettings", form =>
            {
                form.Controls.Find("nameTextBox", true)[0].Text = "Stamp";
                form.Controls.Find("sqlTextBox", true)[0].Text = "-- ##TEAM## at ##TIMESTAMP## on ##SERVER##";
                ((System.Windows.Forms.CheckBox)form.Controls.Find("runCheckBox", true)[0]).Checked = false;
                ((System.Windows.Forms.Button)form.Controls.Find("saveScriptButton", true)[0]).PerformClick();
                ((System.Windows.Forms.Button)form.Controls.Find("okButton", true)[0]).PerformClick();
            });
            query.DocumentHost.TextHost.SelectionHost.EndOfDocument();
            Assert.True(host.Commands.Run(Command + "CustomScriptOptionsPage_RunScript_Stamp"));
            Assert.Matches(@"-- Sales team at \d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2} on SRV1$", query.DocumentHost.TextHost.Text);
        }
        finally
        {
            replacements.ReplacementKeys.Clear();
            replacements.ReplacementValues.Clear();
            replacements.ReplacementValueIsSQL.Clear();
            replacements.ReplacementKeys = replacements.ReplacementKeys;
            replacements.Save();
            int index = scripts.ScriptNames.IndexOf("Stamp");
            if (index >= 0)
            {
                foreach (var list in new[] { scripts.ScriptNames, scripts.ScriptSQL, scripts.RunScript, scripts.External, scripts.ScriptNodes, scripts.ScriptPosition })
                {
                    list.RemoveAt(index);
                }
                scripts.ScriptNames = scripts.ScriptNames;
                scripts.Save();
            }
        }
    }

    [Fact]
    public void The_SQL_history_search_finds_an_executed_query()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT name FROM dbo.Planets;");
        query.Server = "SRV3";
        query.Database = "Space";
        host.Commands.Run("Query.Execute");
        string found = null;
        RunWithDialog<HistorySearchForm>(host, Command + "SqlHistoryPage_ShowHistorySearch", form =>
        {
            form.Controls.Find("searchTextBox", true)[0].Text = "planets";
            var search = (System.Windows.Forms.Button)form.Controls.Find("searchButton", true)[0];
            search.PerformClick();
            var until = System.DateTime.Now.AddSeconds(20);
            while (!search.Enabled && System.DateTime.Now < until)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("queryGrid", true)[0];
            var table = (System.Data.DataTable)grid.DataSource;
            // Columns: query, server, duration, database, user, time.
            found = string.Join("|", table.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "@" + r[1] + "/" + r[3]));
        });
        Assert.Equal("SELECT name FROM dbo.Planets;@SRV3/Space", found?.Replace("\r", "").Replace("\n", ""));
    }

    [Fact]
    public void The_About_box_shows_the_product_from_the_SSMS_Tools_Pack_menu()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        string product = null;
        RunWithDialog<AboutForm>(host, Command + "LicenseGate_ShowAbout", form => product = form.Controls.Find("labelProductName", true)[0].Text);
        Assert.Equal("SQL Server Management Studio\r\nTools Pack" + typeof(AboutForm).Assembly.GetName().Version.ToString(3), product);
    }

    [Fact]
    public void The_history_copy_menu_puts_a_found_query_into_the_active_query_window()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT moon FROM dbo.Moons;");
        query.Server = "SRV4";
        host.Commands.Run("Query.Execute");
        HostWindow target = host.OpenQueryWindow("SQLQuery2.sql", "-- old text");
        string clipboard = null;
        RunWithDialog<HistorySearchForm>(host, Command + "SqlHistoryPage_ShowHistorySearch", form =>
        {
            form.Controls.Find("searchTextBox", true)[0].Text = "moons";
            var search = (System.Windows.Forms.Button)form.Controls.Find("searchButton", true)[0];
            search.PerformClick();
            var until = System.DateTime.Now.AddSeconds(20);
            while (!search.Enabled && System.DateTime.Now < until)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("queryGrid", true)[0];
            grid.CurrentCell = grid[2, 0];
            var menu = grid.ContextMenuStrip;
            // A right click opens the menu on the grid; Mono's Show(control, point) does not note the control, so it
            // is noted here as the right click would.
            typeof(System.Windows.Forms.ContextMenuStrip).GetField("source_control", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(menu, grid);
            menu.Show(grid, new System.Drawing.Point(5, 5));
            menu.Items["toolStripItemCopyNewWindow"].PerformClick();
            menu.Show(grid, new System.Drawing.Point(5, 5));
            menu.Items["toolStripItemCopy"].PerformClick();
            clipboard = System.Windows.Forms.Clipboard.GetText();
        });
        Assert.Equal("SELECT moon FROM dbo.Moons;", target.DocumentHost.TextHost.Text);
        Assert.Equal("SELECT moon FROM dbo.Moons;", clipboard);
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
}
