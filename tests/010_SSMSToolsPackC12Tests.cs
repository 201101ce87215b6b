using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Ssms.StandIn;
using Xunit;
using static Ui;

public class PartTests010
{
    private const string Prefix = "SSMSToolsPack.Connect.";

    /// <summary>The text of a zip file's deflated entries (reads each entry's data up to the end of its deflate stream).</summary>
    private static string Unzip(byte[] zip)
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        for (int i = 0; i + 30 < zip.Length; i++)
        {
            if (BitConverter.ToInt32(zip, i) == 0x04034b50 && BitConverter.ToUInt16(zip, i + 8) == 8)
            {
                int start = i + 30 + BitConverter.ToUInt16(zip, i + 26) + BitConverter.ToUInt16(zip, i + 28);
                using (StreamReader reader = new StreamReader(new System.IO.Compression.DeflateStream(new MemoryStream(zip, start, zip.Length - start), System.IO.Compression.CompressionMode.Decompress)))
                {
                    text.Append(reader.ReadToEnd());
                }
            }
        }
        return text.ToString();
    }

    /// <summary>While it lives, clicks the button of that text in the dialogs that open (as the user answers them),
    /// typing the text, if any, first into the dialog's last text field (a file dialog's file name). Forms open before
    /// it are not the dialogs of its command. A dialog it answers is first handed to read, in the same tick.</summary>
    private static System.Windows.Forms.Timer Answer(string button, string text = null, string title = null, Action<System.Windows.Forms.Form> read = null)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        List<System.Windows.Forms.Form> before = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
        timer.Tick += (s, e) =>
        {
            foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => !before.Contains(f) && (title == null || f.Text == title)).ToList())
            {
                System.Windows.Forms.Button answer = All(form).OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (answer != null)
                {
                    read?.Invoke(form);
                }
                if (answer != null && text != null)
                {
                    (All(form).LastOrDefault(c => c.GetType() == typeof(System.Windows.Forms.ComboBox)) ?? All(form).Last(c => c is System.Windows.Forms.TextBoxBase)).Text = text;
                }
                answer?.PerformClick();
            }
        };
        timer.Start();
        return timer;
    }

    internal static C12Host Start(HostDte host, bool seenWhatsNew = true)
    {
        SSMSToolsPackFeatures.General.GeneralSettings settings = SSMSToolsPackFeatures.General.GeneralSettings.Default();
        settings.WhatsNewLastShownVersion = seenWhatsNew ? typeof(C12Host).Assembly.GetName().Version.ToString() : (string)settings.Properties["WhatsNewLastShownVersion"].DefaultValue; // a first start
        return TestAddIn.Connect(addIn => new C12Host(host.Dte, addIn));
    }

    private static HostWindow QueryWindow(HostDte host, string text, params string[][] grid) => TestWindows.Query(host, "srv", "db", text, grid);

    [Fact]
    public void Every_pack_is_created_and_registers_its_commands()
    {
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        Assert.Equal(21, c12.Packs.Count);
        Assert.Contains(Prefix + "InsertStatementsToEditor", c12.Registered.Keys);
        Assert.Contains(Prefix + "Search Multi", c12.Registered.Keys);
        Assert.True(c12.Registered.Count > 40);
    }

    [Fact]
    public void Insert_statements_and_grid_tables_go_into_the_editor()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "-- end", new[] { "id", "name" }, new[] { "1", "O'Brien" }, new[] { "2", "NULL" });
        host.Commands.Run(Prefix + "InsertStatementsToEditor");
        string text = window.DocumentHost.TextHost.Text;
        Assert.StartsWith("INSERT INTO [TableName] ([id], [name]) VALUES (1, N'O''Brien')", text);
        Assert.Contains("VALUES (2, NULL)", text);
        host.Commands.Run(Prefix + "GridCopyToEditor");
        Assert.StartsWith("CREATE TABLE #Grid1 (", window.DocumentHost.TextHost.Text);
        using (Answer("OK"))
        {
            host.Commands.Run(Prefix + "ResultsCopyToClipboard"); // the second mode of each pair: the clipboard
        }
        Assert.StartsWith("SELECT * FROM (VALUES (1, N'O''Brien'),", System.Windows.Forms.Clipboard.GetText());
    }

    [Fact]
    public void The_formatter_upper_cases_keywords()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "select id from t where id = 1");
        host.Commands.Run(Prefix + "Format SQL");
        Assert.Equal("SELECT id FROM t WHERE id = 1", window.DocumentHost.TextHost.Text);
    }

    [Fact]
    public void Executed_queries_are_logged_found_in_the_history_window_and_purged()
    {
        string folder = Path.Combine(Path.GetTempPath(), "c12history" + Guid.NewGuid().ToString("N"));
        SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance().FileSaveMainPath = folder;
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        QueryWindow(host, "SELECT 42");
        host.Commands.Run("Query.Execute");
        c12.Pack<SqlHistoryController>().First();
        string logged = string.Concat(Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories).Select(File.ReadAllText));
        Assert.Contains("SELECT 42", logged);
        Assert.Contains("srv.db", logged);
        PageGridControl current = (PageGridControl)host.WindowList.Single(w => w.Object is PageGridControl).Object;
        System.Data.DataRow run = ((System.Data.DataView)All(current).OfType<System.Windows.Forms.DataGridView>().Single().DataSource).Table.Rows[0];
        Assert.Equal("SELECT 42", run["QueryText"]);
        Assert.IsType<double>(run["Duration"]); // the window's list gets the run's duration when it ends
        host.Commands.Run(Prefix + "ShowLoggingHistory");
        System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Name == "SqlHistoryForm");
        form.Controls.Find("searchTextBox", true)[0].Text = "42";
        ((System.Windows.Forms.Button)form.Controls.Find("ButtonSqlExport", true)[0]).PerformClick();
        System.Windows.Forms.Control query = form.Controls.Find("queryTextBox", true)[0];
        Pump(() => query.Text != "", 10);
        Assert.Equal("SELECT 42", query.Text);
        void Choose(System.Windows.Forms.Control control, string item) // the context menu of a text or of a found row
        {
            control.ContextMenuStrip.Show(control, System.Drawing.Point.Empty);
            typeof(System.Windows.Forms.ContextMenuStrip).GetMethod("SetSourceControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(control.ContextMenuStrip, new object[] { control }); // Mono sets it on a right click only
            control.ContextMenuStrip.Items[item].PerformClick();
        }
        Choose(query, "insertAtTopMenuItem");
        Choose(form.Controls.Find("resultsGridView", true)[0], "appendAtBottomMenuItem");
        Assert.Equal(string.Join(Environment.NewLine, "SELECT 42", "SELECT 42", "SELECT 42"), host.ActiveWindowHost.DocumentHost.TextHost.Text); // a found row's query
        form.Close();
        using (Answer("OK"))
        {
            host.Commands.Run(Prefix + "HistoryPurgeAll");
        }
        Assert.Empty(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
    }


    [Fact]
    public void A_bad_regex_in_the_history_search_is_reported_and_the_form_stays_open()
    {
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "SELECT 42");
        host.Commands.Run(Prefix + "ShowLoggingHistory");
        System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Name == "SqlHistoryForm");
        ((System.Windows.Forms.CheckBox)form.Controls.Find("filterRegexOnlyCheckBox", true)[0]).Checked = true;
        form.Controls.Find("searchTextBox", true)[0].Text = "(42";
        string shown = null;
        using (Answer("OK", read: box => shown = box.Text))
        {
            ((System.Windows.Forms.Button)form.Controls.Find("ButtonSqlExport", true)[0]).PerformClick();
        }
        Assert.Equal("Regex", shown);
        Assert.False(form.IsDisposed);
        form.Close();
    }
    [Fact]
    public void A_tab_session_chosen_in_the_tab_sessions_window_opens_in_a_new_query_window()
    {
        string folder = Path.Combine(Path.GetTempPath(), "c12tabs" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "session.json"), "SELECT 7");
        string saved = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance().TabContentSaveMainPath;
        SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance().TabContentSaveMainPath = folder;
        HostDte host = new HostDte();
        Start(host);
        host.Commands.Run(Prefix + "ShowTabSessionsHistory");
        C12MainForm form = System.Windows.Forms.Application.OpenForms.OfType<C12MainForm>().Single();
        System.Windows.Forms.ListBox sessions = All(form).OfType<System.Windows.Forms.ListBox>().Single();
        sessions.SelectedIndex = 0;
        typeof(System.Windows.Forms.Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(sessions, new object[] { EventArgs.Empty });
        form.Close();
        SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance().TabContentSaveMainPath = saved;
        Assert.Equal("SELECT 7", host.ActiveWindowHost.DocumentHost.TextHost.Text);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void The_licence_service_stand_in_refuses_activation()
    {
        using (new LicenceService())
        {
            HostDte host = new HostDte();
            C12Host c12 = Start(host);
            string message = null;
            WhileOpen<LicenseForm>(() => host.Commands.Run(Prefix + "SSMSToolsPackLicense"), form =>
            {
                form.Controls.Find("keyTextBox", true)[0].Text = Guid.NewGuid().ToString();
                ((System.Windows.Forms.Button)form.Controls.Find("activateButton", true)[0]).PerformClick();
                message = form.Controls.Find("messageTextBox", true)[0].Text;
                form.Close();
            });
            Assert.StartsWith("Activation failed.", message);
            Assert.Contains("refused", message);
            Assert.False(c12.Pack<C12LicenseChecker>().isActivated);
        }
    }

    [Fact]
    public void A_window_on_a_coloured_server_gets_its_strip_after_execute()
    {
        SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings rules = SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.a();
        rules.ServerName = new System.Collections.Specialized.StringCollection { "SRV", @"srv\d" };
        rules.StripColor = new System.Collections.Specialized.StringCollection { System.Drawing.Color.Red.ToArgb().ToString(), System.Drawing.Color.Blue.ToArgb().ToString() };
        rules.StripIsRegex = new System.Collections.Specialized.StringCollection { "False", "True" };
        rules.CustomText = new System.Collections.Specialized.StringCollection { "PRODUCTION", "" };
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "SELECT 1");
        host.Commands.Run("Query.Execute");
        System.Windows.Forms.Control strip = ((SqlScriptEditorControl)window.Object).Controls.Cast<System.Windows.Forms.Control>().Single(c => c is C12GroupHeaderControl);
        Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((C12GroupHeaderControl)strip).GetCustomColor().ToArgb());
        Assert.Equal(System.Windows.Forms.DockStyle.Top, strip.Dock);
        // A server's node in the Object Explorer tree is painted in the colour of the pattern it matches.
        System.Windows.Forms.TreeNode server = new System.Windows.Forms.TreeNode("SRV2");
        host.ObjectExplorerTree.Nodes.Add(new System.Windows.Forms.TreeNode("Database Engine", new[] { server }));
        host.ObjectExplorerTree.Nodes[0].Expand();
        System.Windows.Forms.Panel band = host.ObjectExplorerTree.Controls.OfType<System.Windows.Forms.Panel>().Single();
        using (var picture = new System.Drawing.Bitmap(band.Width, band.Height))
        {
            band.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, band.Width, band.Height));
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), picture.GetPixel(1, server.Bounds.Y + 1).ToArgb());
        }
        rules.ServerName.Clear();
    }

    [Fact]
    public void A_debug_section_wraps_the_selection_and_is_outlined()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "SELECT 1\nSELECT 2");
        HostTextDocument text = window.DocumentHost.TextHost;
        text.SelectionHost.Start = 9;
        text.SelectionHost.Length = 8;
        host.Commands.Run(Prefix + "AddDebugSection");
        string nl = Environment.NewLine;
        Assert.Equal("SELECT 1\nENABLE THE FOLLOWING CODE FOR DEBUG" + nl + nl + "SELECT 2" + nl + "END OF DEBUG CODE", text.Text);
        Assert.Single(text.Sections);
        host.Commands.Run(Prefix + "SwitchDebugSections"); // outlines every marked section again, bottom up
        Assert.Equal(2, text.Sections.Count);
        Assert.Equal(text.Sections[0].Item2, text.Sections[1].Item2);
    }

    [Fact]
    public void Search_multi_steps_through_the_matching_grid_cells()
    {
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        QueryWindow(host, "SELECT 1", new[] { "id", "name" }, new[] { "1", "Bob" }, new[] { "2", "Ann" }, new[] { "3", "bobby" });
        host.Commands.Run(Prefix + "Search Multi");
        System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last();
        System.Windows.Forms.Control Find(string name) => form.Controls.Find(name, true)[0];
        Find("tbSearch").Text = "bob";
        Find("cmbRunType").Text = "Decent";
        ((System.Windows.Forms.Button)Find("btnSearch")).PerformClick();
        Assert.Equal("1 / 2", Find("lblInstruction").Text);
        ((System.Windows.Forms.Button)Find("btnSearchTables")).PerformClick();
        Assert.Equal("2 / 2", Find("lblInstruction").Text);
        Assert.Equal(2, c12.Results.Display.Grids[0].SelectedCells[0].Y);
        form.Close();
    }

    [Fact]
    public void The_plan_analyzer_shows_the_operators_its_rules_warn_about()
    {
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        HostWindow window = QueryWindow(host, "SELECT * FROM t ORDER BY a");
        SqlScriptEditorControl editor = (SqlScriptEditorControl)window.Object;
        var sort = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "PhysicalOp", "Sort" }, { "ActualRows", 5000 } }, null);
        var seek = new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node(new Dictionary<string, object> { { "PhysicalOp", "Index Seek" }, { "ActualRows", 10 }, { "EstimateRows", 1000 } }, sort);
        editor.PlanNodes.Add(new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(1, "Sort", sort, System.Drawing.Rectangle.Empty));
        editor.PlanNodes.Add(new Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay(2, "Index Seek", seek, System.Drawing.Rectangle.Empty));
        host.Commands.Run(Prefix + "SSMSToolsPack.SSMSToolsPackC.SqlEPA.Cmd");
        BarChartPanel chart = editor.PlanControl.Controls.OfType<BarChartPanel>().Single();
        var bars = chart.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => c.Controls.OfType<ThumbnailControl>()).ToList();
        Assert.Equal(new[] { 1L, 2L }, bars.Select(b => b.GetPageNumber()).OrderBy(n => n)); // the sort's rows, the seek's estimate
    }

    [Fact]
    public void Imported_snippets_of_the_old_settings_are_rewritten_in_the_shape_they_are_read_in()
    {
        HostDte host = new HostDte();
        SqlSnippetSettingsProvider snippets = Start(host).Pack<SqlSnippetSettingsProvider>();
        var settings = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance();
        settings.SqlSnippets = "<snippets><ss><n>sf</n><lc>SELECT * FROM</lc><ic>true</ic><drag></drag></ss></snippets>";
        StringWriter text = new StringWriter();
        using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(text))
        {
            writer.WriteStartElement("Settings");
            snippets.SaveSettingsToXml(writer);
            writer.WriteEndElement();
        }
        settings.SqlSnippets = "<snippets />";
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        document.LoadXml(text.ToString());
        snippets.LoadSettingsFromXml(document);
        System.Xml.Linq.XElement root = System.Xml.Linq.XDocument.Parse(settings.SqlSnippets).Root;
        Assert.NotNull(root.Attribute("version"));
        Assert.Equal("SELECT * FROM", root.Element("ss").Element("lc").Value);
        settings.SqlSnippets = "<snippets />";
    }

    [Fact]
    public void Execute_shows_the_start_time_and_asks_before_a_delete_without_where()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "SELECT 1");
        host.Commands.Run("Query.Execute");
        Assert.False(host.Commands.LastCancelled);
        Assert.StartsWith("Started: ", ((SqlScriptEditorControl)window.Object).StatusStrip.Items["SSMSToolsPackStartTime"].Text);
        window.DocumentHost.TextHost.Text = "DELETE FROM t";
        using (Answer("No"))
        {
            host.Commands.Run("Query.Execute");
        }
        Assert.True(host.Commands.LastCancelled);
    }

    [Fact]
    public void Execute_asks_only_when_a_transaction_is_left_open_after_a_savepoint()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "BEGIN TRAN\nSAVE TRAN s1\nUPDATE t SET a = 1 WHERE b = 2\nCOMMIT");
        using (Answer("No"))
        {
            host.Commands.Run("Query.Execute");
            Assert.False(host.Commands.LastCancelled);
            window.DocumentHost.TextHost.Text = "BEGIN TRAN\nSAVE TRAN s1\nUPDATE t SET a = 1 WHERE b = 2\nROLLBACK TRAN s1";
            host.Commands.Run("Query.Execute");
            Assert.True(host.Commands.LastCancelled);
        }
    }

    [Fact]
    public void The_grid_is_exported_to_an_excel_file_in_the_chosen_folder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "c12excel" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.GetInstance().LastUsedFolder = folder;
        SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.GetInstance().OpenExportedExcelFiles = false;
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "SELECT 1", new[] { "id", "name" }, new[] { "1", "Bob" });
        using (Answer("OK"))
        {
            host.Commands.Run(Prefix + "ExcelExportAllCellsGridPerFile");
            host.Commands.Run(Prefix + "ExcelExportAllCellsGridPerSheet");
        }
        string[] files = Directory.GetFiles(folder);
        Assert.Equal(2, files.Length);
        Assert.All(files, file => Assert.Contains("<t>Bob</t>", Unzip(File.ReadAllBytes(file))));
        Assert.All(files, file => Assert.EndsWith(".xlsx", file));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void The_grid_data_window_counts_the_cells_selected_in_a_shown_grid()
    {
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        HostWindow pane = host.WindowList.Single(w => w.Object is GridSelectionSummary);
        pane.Visible = false;
        QueryWindow(host, "SELECT 1", new[] { "id", "price" }, new[] { "1", "2.5" }, new[] { "2", "4" });
        host.Commands.Run(Prefix + "GridDataWindow");
        Assert.True(pane.Visible);
        host.Commands.Run("Query.Execute");
        var grid = c12.Editor.ActiveEditor.Grids[0];
        grid.SelectCells(new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(0, 1) { Width = 2, Height = 2 });
        Assert.Equal("Cells selected: 4", All((GridSelectionSummary)pane.Object).Single(c => c.Text.StartsWith("Cells selected")).Text);
    }

    [Fact]
    public void A_custom_script_goes_into_the_query_window_with_the_current_database()
    {
        var scripts = SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.Settings;
        System.Collections.Specialized.StringCollection One(string value) => new System.Collections.Specialized.StringCollection { value };
        scripts.ScriptNames = One("Use it");
        scripts.RunScript = One("false");
        scripts.External = One("false");
        scripts.ScriptNodes = One("0");
        scripts.ScriptSQL = One("USE [$(CurrentDatabase)]");
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "-- old");
        host.Commands.Run(Prefix + "RunCustomScript0");
        Assert.Equal("USE [db]", window.DocumentHost.TextHost.Text);
        scripts.ScriptNames.Clear();
    }

    [Fact]
    public void The_startup_update_check_asks_the_update_service_stand_in()
    {
        using (MakerSite site = new MakerSite(MakerSite.FreePort()))
        {
            site.Message = "0.0.0.0"; // no newer version than the add-in's (0.0.0.0 here): no message box on the worker
            string updateServer = WebServiceSettings.Default.UpdateServerUrl;
            WebServiceSettings.Default.UpdateServerUrl = site.SiteUrl + "/version.aspx";
            SSMSToolsPackFeatures.General.GeneralSettings.Default().CheckForUpdatesAtStartup = true;
            Start(new HostDte());
            SSMSToolsPackFeatures.General.GeneralSettings.Default().CheckForUpdatesAtStartup = false;
            for (DateTime end = DateTime.Now.AddSeconds(10); site.Received.Count == 0 && DateTime.Now < end;)
            {
                System.Threading.Thread.Sleep(50);
            }
            // The setting goes back: a later test's site on the same free port would answer every start's check.
            WebServiceSettings.Default.UpdateServerUrl = updateServer;
            Assert.Equal("/version.aspx: ", site.Received.Single());
        }
    }

    [Fact]
    public void Whats_new_shows_once_a_version_and_about_shows_the_version()
    {
        HostDte host = new HostDte();
        Start(host, false);
        System.Windows.Forms.Form whatsNew = System.Windows.Forms.Application.OpenForms.OfType<WhatsNewForm>().Single();
        Assert.Contains(All(whatsNew), c => c.Text == "New in this version"); // each item shows its text, its address is its title's link
        Assert.DoesNotContain(All(whatsNew), c => c.Text.StartsWith("https://"));
        All(whatsNew).OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
        Assert.Equal(typeof(C12Host).Assembly.GetName().Version.ToString(), SSMSToolsPackFeatures.General.GeneralSettings.Default().WhatsNewLastShownVersion);
        string shown = null;
        WhileOpen<AboutDialog>(() => host.Commands.Run(Prefix + "Tools.SSMSToolsPack4.About"), about =>
        {
            shown = about.Controls.Find("lblVersion", true)[0].Text + ", " + about.Controls.Find("lblCompany", true)[0].Text;
            about.Close();
        });
        Assert.Equal("Version 7.2.1, Example Company", shown);
    }

    [Fact]
    public void The_statement_at_the_cursor_is_selected_and_run()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "SELECT 1\n\nSELECT 2\nFROM t\n\nSELECT 3");
        HostTextSelection selection = window.DocumentHost.TextHost.SelectionHost;
        selection.Start = 12;
        host.Commands.Run(Prefix + "SsmsToolsPack_DbCompareCommandRunCursor");
        Assert.Equal("SELECT 2\nFROM t", selection.Text);
        host.Commands.Run(Prefix + "SsmsToolsPack_DbCompareCommandRunUpToCursor");
        Assert.Equal("SELECT 1\n\nSELECT 2\nFROM t", selection.Text);
    }

    [Fact]
    public void A_snippet_shortcut_and_tab_put_in_the_snippet_with_its_tokens_replaced()
    {
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets version=\"1\"><ss><n>sf</n><lc>SELECT * FROM t -- {{DATE}}</lc><ic>true</ic><drag></drag></ss></snippets>";
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "  SF");
        window.DocumentHost.TextHost.SelectionHost.Start = 4;
        window.TextView.Key(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        Assert.Equal("  SELECT * FROM t -- " + DateTime.Now.ToString("yyyy-MM-dd"), window.DocumentHost.TextHost.Text);
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets />";
    }

    [Fact]
    public void A_snippet_added_in_the_snippet_manager_expands_at_its_shortcut()
    {
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets />";
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "ssf");
        WhileOpen<SnippetEditorDialog>(() => host.Commands.Run(Prefix + "SQL &Snippet Manager..."), manager =>
        {
            ((System.Windows.Forms.DataGridView)manager.Controls.Find("snippetsGrid", true)[0]).Rows.Add("ssf", "SELECT * FROM", false, "");
            ((System.Windows.Forms.Button)manager.Controls.Find("okButton", true)[0]).PerformClick();
        });
        window.DocumentHost.TextHost.SelectionHost.Start = 3;
        window.TextView.Key(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID.TAB);
        Assert.Equal("SELECT * FROM", window.DocumentHost.TextHost.Text);
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets />";
    }


    [Fact]
    public void Replace_in_active_document_opens_the_snippet_editor_with_the_selected_text()
    {
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets />";
        HostDte host = new HostDte();
        Start(host);
        HostTextSelection selection = QueryWindow(host, "SELECT 1 FROM t").DocumentHost.TextHost.SelectionHost;
        selection.Start = 0;
        selection.Length = 8;
        string taken = null;
        WhileOpen<SnippetEditorDialog>(() => host.Commands.Run(Prefix + "MSSQLReplace"), editor =>
        {
            taken = string.Join("|", ((System.Windows.Forms.DataGridView)editor.Controls.Find("snippetsGrid", true)[0]).Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                .Where(row => !row.IsNewRow).Select(row => Convert.ToString(row.Cells[3].Value)));
            editor.Close();
        });
        Assert.Equal("SELECT 1", taken);
    }
    [Fact]
    public void A_script_for_many_databases_switches_to_each_database()
    {
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "SELECT 1"); // on server "srv": SMO lists its databases first, and stops at the connection
        Exception listing = Record.Exception(() => host.Commands.Run(Prefix + "SSMSTPRunScriptOnMultipleTargets"));
        Assert.StartsWith("Failed to connect to server srv", listing?.Message);
        string nl = Environment.NewLine;
        string text = new ConnectionTarget("srv", "db1").BuildSummary("SELECT 1", true);
        Assert.Contains("SET NOCOUNT ON;" + nl + "USE [db1];" + nl + "SELECT 1" + nl, text);
        Assert.EndsWith("GO" + nl + nl, text);
    }

    [Fact]
    public void Settings_exported_to_a_file_come_back_with_settings_import()
    {
        string file = Path.Combine(Path.GetTempPath(), "c12settings" + Guid.NewGuid().ToString("N") + ".xml");
        var general = SSMSToolsPackFeatures.General.GeneralSettings.Default();
        general.UserEmail = "dba@shop.example";
        HostDte host = new HostDte();
        Start(host);
        using (Answer("Export", "My settings"))
        using (Answer("Save", file))
        {
            host.Commands.Run(Prefix + "Tools.SSMSToolsPack4.ConfigExport");
        }
        general.UserEmail = "";
        using (Answer("Open", file))
        {
            host.Commands.Run(Prefix + "Tools.SSMSToolsPack4.ConfigImport");
        }
        Assert.Equal("dba@shop.example", general.UserEmail);
        general.UserEmail = "";
        File.Delete(file);
    }

    [Fact]
    public void A_tab_is_renamed_to_the_name_typed_in()
    {
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "SELECT 1");
        using (Answer("OK", "Orders"))
        {
            host.Commands.Run(Prefix + "SSMSToolsPackRenameTab");
        }
        var title = (Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle)Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView.Title;
        Assert.Equal("Orders", title.Title);
    }

    /// <summary>An Object Explorer node as SSMS's are: a tree node that gives its information (named by its path).</summary>
    private sealed class ExplorerNode : System.Windows.Forms.TreeNode, Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation
    {
        public ExplorerNode(string path) : base(path) { Name = path; }
        public string UrnPath => Name;
        public string Context => Name;
        public object Connection => null;
        public Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation Parent => null;
        public object GetService(Type serviceType) => null;
    }

    [Fact]
    public void The_database_search_runs_when_the_server_could_not_list_its_databases()
    {
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "SELECT 1"); // on server "srv", which is not there
        using (Answer("OK", null, "Error"))
        {
            host.Commands.Run(Prefix + "SearchDatabases");
            C12SearchForm form = System.Windows.Forms.Application.OpenForms.OfType<C12SearchForm>().Single();
            System.Windows.Forms.Control search = form.Controls.Find("searchButton", true)[0];
            Action finish = () => Pump(() => search.Enabled, 20); // the work ends on the form's worker
            finish(); // the names' load failed: its error was answered
            form.Controls.Find("searchTextBox", true)[0].Text = "Orders";
            ((System.Windows.Forms.Button)search).PerformClick();
            finish(); // over the databases chosen: none
            Assert.Equal("Search", search.Text);
            Assert.Empty(((System.Windows.Forms.DataGridView)form.Controls.Find("schemasGrid", true)[0]).Rows.Cast<object>());
            form.Close();
        }
    }

    [Fact]
    public void Find_in_object_explorer_selects_the_node_of_the_name_at_the_cursor()
    {
        HostDte host = new HostDte();
        Start(host);
        HostWindow window = QueryWindow(host, "SELECT * FROM dbo.People");
        ExplorerNode node = new ExplorerNode("srv/Databases/db/dbo.People");
        host.ObjectExplorerTree.Nodes.Add(node);
        window.DocumentHost.TextHost.SelectionHost.Start = 18;
        host.Commands.Run(Prefix + "SSMSToolsPackFindInOE");
        Assert.Same(node, host.ObjectExplorerTree.SelectedNode);
    }

    private sealed class Navigable : Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem
    {
        public string Name => "Sales.Orders";
        public Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableContext Context => null;
    }

    [Fact]
    public void A_custom_folder_gathers_the_nodes_of_its_rules_when_its_node_is_expanded()
    {
        var folders = SSMSToolsPackFeatures.OeCustomFolders.C12OeCustomFoldersSettings.Default();
        folders.CustomFolders = "<folders><entry cgname=\"Tables\" color=\"Blue\" commentInConnections=\"true\"><group name=\"Sales\">"
            + "<Connection conditionType=\"objectNameFilter\" conditionIfTrue=\"StartsWith\" objectNameFilter=\"Sales.\" /></group></entry></folders>";
        HostDte host = new HostDte();
        Start(host);
        System.Windows.Forms.TreeNode tables = host.ObjectExplorerTree.Nodes.Add("Tables");
        var orders = new Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.HierarchyTreeNode("Sales.Orders") { Tag = new Navigable() };
        tables.Nodes.Add(orders);
        tables.Expand();
        Assert.Equal("Sales", tables.Nodes[0].Text);
        Assert.Same(tables.Nodes[0], orders.Parent);
        folders.CustomFolders = "<folders />";
    }

    [Fact]
    public void Auto_rename_names_the_tab_after_the_first_line_of_its_script()
    {
        SSMSToolsPackFeatures.EdPlus.C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars = true;
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "  -- Monthly orders report, by region and month\nSELECT 1");
        host.Commands.Run(Prefix + "SSMSToolsPackRenameActiveTab");
        SSMSToolsPackFeatures.EdPlus.C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars = false;
        var title = (Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle)Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView.Title;
        Assert.Equal("-- Monthly orders report, by r", title.Title); // its first 30 characters
    }

    [Fact]
    public void Find_tab_activates_the_tab_chosen_by_the_text_typed_in()
    {
        HostDte host = new HostDte();
        Start(host);
        host.OpenQueryWindow("Customers.sql", "SELECT 1");
        host.OpenQueryWindow("Orders.sql", "SELECT 2");
        host.OpenQueryWindow("People.sql", "SELECT 3");
        using (Answer("SET", "ord"))
        {
            host.Commands.Run(Prefix + "SSMSToolsPackFindTab");
        }
        Assert.Equal("Orders.sql", host.ActiveWindowHost.Caption);
    }

    [Fact]
    public void Aggregate_shows_a_panel_of_values_for_each_column_of_the_grid()
    {
        HostDte host = new HostDte();
        Start(host);
        QueryWindow(host, "SELECT 1", new[] { "id", "city" }, new[] { "1", "Oslo" }, new[] { "2", "Oslo" }, new[] { "3", "Rome" });
        host.Commands.Run(Prefix + "GridAggregate");
        HostWindow pane = host.WindowList.Single(w => w.Object is ColumnFilterControl);
        Assert.True(pane.Visible);
        List<TopNSettingsControl> columns = All((ColumnFilterControl)pane.Object).OfType<TopNSettingsControl>().ToList();
        Assert.Equal(2, columns.Count);
        Assert.Equal("Values: 3, distinct: 2.", All(columns[1]).Single(c => c.Name == "detailsLabel").Text);
        Assert.Equal("Top: 'Oslo'", All(columns[1]).Single(c => c.Name == "lblTop").Text);
    }

    [Fact]
    public void Database_cache_options_show_the_cache_settings()
    {
        HostDte host = new HostDte();
        Start(host);
        object shown = null;
        WhileOpen<DatabaseCacheDialog>(() => host.Commands.Run(Prefix + "DatabaseCacheOptions"), dialog =>
        {
            shown = All(dialog).OfType<System.Windows.Forms.PropertyGrid>().Single().SelectedObject;
            dialog.Close();
        });
        Assert.Same(SSMSToolsPackFeatures.DatabaseCache.C12DbCacheSettings.Default, shown);
    }

    [Fact]
    public void Replacement_texts_on_the_tools_menu_opens_010s_editor_beside_009s_command()
    {
        HostDte host = new HostDte();
        PartTests002.Start(host); // the whole add-in: 009, which also offers "Replacement texts...", is asked first
        HostCommandBarControl item = host.CommandBarsHost.Find("Tools").ControlsHost.List.Single(c => c.Caption == "Replacement Texts...");
        GridTarget shown = null;
        WhileOpen<GridTarget>(item.Execute, dialog => { shown = dialog; dialog.Close(); });
        Assert.NotNull(shown);
    }

    [Fact]
    public void The_results_image_is_saved_as_a_jpeg_file()
    {
        string file = Path.Combine(Path.GetTempPath(), "c12image" + Guid.NewGuid().ToString("N") + ".jpg");
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        QueryWindow(host, "SELECT 1", new[] { "id" }, new[] { "1" });
        c12.Editor.ActiveEditor.Grids[0].Size = new System.Drawing.Size(120, 40);
        using (Answer("Save", file))
        {
            host.Commands.Run(Prefix + "SSMSToolsPackxSave");
        }
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(file).Take(2));
        File.Delete(file);
    }

    [Fact]
    public void Table_data_insert_script_and_CRUD_generator_connect_to_the_windows_server()
    {
        using (var server = new LocalServer())
        {
            HostDte host = new HostDte();
            Start(host);
            HostWindow window = QueryWindow(host, "dbo.Fruit");
            window.Server = server.Name;
            window.DocumentHost.TextHost.SelectionHost.Length = 9;
            string suggested = null;
            int before = server.Connections;
            System.Data.SqlClient.SqlConnection.ClearAllPools(); // a pool refuses to retry a failed server for a while
            // The suggested name is read in the tick that answers the Save dialog, before the path is typed over it.
            using (Answer("Save", Path.Combine(Path.GetTempPath(), "c12fruit.sql"), read: f => suggested = All(f).Last(c => c.GetType() == typeof(System.Windows.Forms.ComboBox)).Text))
            {
                // No SQL Server answers here: each job stops when the connection it opened is closed.
                Assert.Throws<System.Data.SqlClient.SqlException>(() => host.Commands.Run(Prefix + "GenerateInsertScript"));
            }
            Assert.Equal("dbo.Fruit.sql", suggested);
            Assert.True(System.Threading.SpinWait.SpinUntil(() => server.Connections > before, 5000), "GenerateInsertScript");
            before = server.Connections;
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            Exception generated = null;
            WhileOpen<ControlHost2>(() => host.Commands.Run(Prefix + "CRUDGenerator"), dialog =>
            {
                // Generate is clicked here, so that its error ends the click and not Mono's modal loop.
                generated = Record.Exception(() => Click(dialog, "generateButton"));
                dialog.Close();
            });
            Assert.IsType<System.Data.SqlClient.SqlException>(generated);
            Assert.True(System.Threading.SpinWait.SpinUntil(() => server.Connections > before, 5000), "CRUDGenerator");
        }
    }
}
