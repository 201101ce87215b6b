// The short example that does SSMS's part and no more: it creates the add-in as the package SSMSToolsPack.Connect
// does, connects it to the host stand-in (OnConnection with the DTE, ext_cm_Startup), runs one command by name
// through the add-in's own Exec (or a menu item's click), and prints what the command left.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Extensibility;
using Ssms.StandIn;

public static class Program
{
    private static readonly Dictionary<string, string> Sets = new Dictionary<string, string>();
    private static readonly List<string> Clicks = new List<string>();
    private static readonly HashSet<Form> SeenForms = new HashSet<Form>();
    private static int waitAfterClicks;

    [STAThread]
    public static int Main(string[] args)
    {
        string run = null, menu = null, sql = null, grid = null, server = null, database = null, type = null, cells = null;
        List<string> explorer = new List<string>();
        int caret = -1;
        bool list = false, selectAll = false, selectNode = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--list": list = true; break;
                case "--run": run = args[++i]; break;
                case "--menu": menu = args[++i]; break;
                case "--sql": sql = File.ReadAllText(args[++i]); break;
                case "--grid": grid = args[++i]; break;
                case "--server": server = args[++i]; break;
                case "--database": database = args[++i]; break;
                case "--set":
                    string[] kv = args[++i].Split(new[] { '=' }, 2);
                    Sets[kv[0]] = kv.Length > 1 ? kv[1] : "";
                    break;
                case "--click": Clicks.Add(args[++i]); break;
                case "--select-all": selectAll = true; break;
                case "--wait": waitAfterClicks = int.Parse(args[++i]); break;
                case "--type": type = args[++i]; break;
                case "--cells": cells = args[++i]; break;
                case "--explorer": explorer.Add(args[++i]); break;
                case "--explorer-select": explorer.Add(args[++i]); selectNode = true; break;
                case "--caret": caret = int.Parse(args[++i]); break;
                default:
                    Console.Error.WriteLine("usage: SsmsHost [--list] [--run COMMAND | --menu \"Bar/Caption/...\"] [--sql FILE [--select-all]] [--grid FILE.csv] [--server S] [--database D] [--set control=value]... [--click button]... [--wait MS] [--type TEXT] [--cells X,Y,W,H] [--explorer NODE/PATH]... [--explorer-select NODE/PATH] [--caret OFFSET]");
                    return 2;
            }
        }

        // SSMS: the host, with one query window holding the text, its connection and its first results grid.
        HostDte host = new HostDte();
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", sql ?? "");
        explorer.ForEach(path => host.ObjectExplorerTree.Nodes.Add(new HostExplorerNode(path))); // Object Explorer's nodes, by path
        if (selectNode)
        {
            host.ObjectExplorerTree.SelectedNode = host.ObjectExplorerTree.Nodes[host.ObjectExplorerTree.Nodes.Count - 1]; // the node last named, chosen
        }
        if (caret >= 0)
        {
            query.DocumentHost.TextHost.SelectionHost.Start = caret; // the cursor, as an offset in the text
        }
        if (selectAll)
        {
            query.DocumentHost.TextHost.SelectionHost.SelectAll();
        }
        query.Server = server;
        query.Database = database;
        if (grid != null)
        {
            query.Grid = File.ReadAllLines(grid).Where(l => l.Length > 0).Select(l => l.Split(',')).ToList();
        }
        if (cells != null)
        {
            // The cells the user selected in the first grid: column X (1 = the first data column), row Y, W x H.
            int[] b = cells.Split(',').Select(int.Parse).ToArray();
            ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)query.Object).Grids[0].SelectCells(new Microsoft.SqlServer.Management.UI.Grid.BlockOfCells(b[1], b[0]) { Width = b[2], Height = b[3] });
        }

        // The maker's site and its licence service, on this machine at the addresses the add-in's settings name
        // (RegistryReader.KeyName, 010-012's licence settings; 009's and 011's update check on port 50009), for the run.
        using (new MakerSite(RegistryReader.KeyName))
        using (new MakerSite(50009))
        using (new LicenceService())
        {
            return Run(host, query, run, menu, type, list);
        }
    }

    private static int Run(HostDte host, HostWindow query, string run, string menu, string type, bool list)
    {
        // The package's part: sited with the host's services, its own SetupCommandBars (what Initialize calls after
        // SetSite, which needs WPF) creates the add-in, connects it and has the shell's shutdown disconnect it.
        SSMSToolsPack.Connect package = new SSMSToolsPack.Connect();
        host.OfferServices(package);
        typeof(SSMSToolsPack.Connect).GetMethod("SetupCommandBars", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(package, null);
        a addIn = (a)typeof(SSMSToolsPack.Connect).GetField("addIn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(package);
        AddIn addInInst = addIn.AddInInstance2;
        host.AddInList.Add(addInInst);

        if (list)
        {
            foreach (HostCommand command in host.Commands.List.Where(c => c.Owner != null))
            {
                Console.WriteLine("command {0}  \"{1}\"{2}", command.Name, command.ButtonText, command.BindingTexts.Length > 0 ? "  [" + string.Join(", ", command.BindingTexts) + "]" : "");
            }
            foreach (HostCommandBar bar in host.CommandBarsHost.List)
            {
                PrintBar(bar, bar.Name, 0);
            }
        }

        string cwd = Directory.GetCurrentDirectory();
        string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        Dictionary<string, DateTime> before = Snapshot(cwd, appData);
        string clipboardBefore = SafeClipboard();

        Timer watch = new Timer { Interval = 200 };
        watch.Tick += (s, e) => WatchForms();
        watch.Start();

        try
        {
            foreach (char c in type ?? "")
            {
                query.TextView.TypeChar(c); // keys typed in the query window go through its text view's command filters
            }
            if (run != null)
            {
                string name = host.Commands.Find(run) != null ? run : addInInst.ProgID + "." + run;
                Console.WriteLine("run {0}: handled={1}", name, host.Commands.Run(name));
            }
            if (menu != null)
            {
                HostCommandBarControl control = FindMenu(host, menu);
                Console.WriteLine("menu {0}", menu);
                control.Execute();
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e);
        }
        WatchForms();
        watch.Stop();

        Report(host, before, cwd, appData, clipboardBefore);
        try
        {
            host.Quit();
        }
        catch (Exception e)
        {
            Console.WriteLine("error at shutdown: " + e);
        }
        bool connected = typeof(SSMSToolsPack.Connect).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(package) != null;
        Console.WriteLine(connected ? "add-in still connected" : "add-in disconnected");
        return 0;
    }

    private static void PrintBar(HostCommandBar bar, string path, int depth)
    {
        foreach (HostCommandBarControl control in bar.ControlsHost.List)
        {
            if (control.Command?.Owner != null || control.Bar != null && HasAddInControls(control.Bar) || control.Tag != null)
            {
                Console.WriteLine("menu {0}/{1}{2}", path, control.Caption, control.Command != null ? "  -> " + control.Command.Name : "");
            }
            if (control.Bar != null && depth < 8)
            {
                PrintBar(control.Bar, path + "/" + control.Caption, depth + 1);
            }
        }
    }

    private static bool HasAddInControls(HostCommandBar bar)
    {
        return bar.ControlsHost.List.Any(c => c.Command?.Owner != null || c.Tag != null || c.Bar != null && HasAddInControls(c.Bar));
    }

    private static HostCommandBarControl FindMenu(HostDte host, string path)
    {
        string[] parts = path.Split('/');
        HostCommandBar bar = host.CommandBarsHost.Find(parts[0]) ?? throw new ArgumentException("No command bar " + parts[0]);
        HostCommandBarControl control = null;
        foreach (string caption in parts.Skip(1))
        {
            control = bar.ControlsHost.List.FirstOrDefault(c => (c.Caption ?? "").Replace("&", "") == caption.Replace("&", "")) ?? throw new ArgumentException("No menu item " + caption);
            bar = control.Bar;
        }
        return control;
    }

    /// <summary>Prints every form that opened, applies --set and --click to it, and closes a modal one.</summary>
    private static void WatchForms()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!SeenForms.Add(form))
            {
                continue;
            }
            Console.WriteLine("form \"{0}\" ({1})", form.Text, form.GetType().Name);
            if (form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is string message)
            {
                Console.WriteLine("  message: " + message); // Mono's message box draws its text
            }
            PrintControls(form, "  ");
            foreach (KeyValuePair<string, string> set in Sets)
            {
                Control c = Find(form, set.Key);
                if (c is CheckBox box)
                {
                    box.Checked = bool.Parse(set.Value);
                }
                else if (c is RadioButton radio)
                {
                    radio.Checked = bool.Parse(set.Value);
                }
                else if (c is ComboBox combo && combo.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    combo.SelectedItem = combo.Items.Cast<object>().FirstOrDefault(o => o.ToString() == set.Value);
                }
                else if (c != null)
                {
                    c.Text = set.Value;
                }
            }
            // The buttons named by --click, in order, while the form is open; a modal form still open after them
            // is closed.
            foreach (string click in Clicks)
            {
                if (form.IsDisposed || !form.Visible)
                {
                    break;
                }
                if (Find(form, click) is Button clicked)
                {
                    Console.WriteLine("  click {0}", click);
                    clicked.PerformClick();
                    if (!form.IsDisposed)
                    {
                        PrintControls(form, "    ");
                    }
                }
            }
            if (waitAfterClicks > 0 && !form.IsDisposed && form.Visible)
            {
                // Work the clicks started in the background (a search) finishes while the form stays open.
                DateTime until = DateTime.Now.AddMilliseconds(waitAfterClicks);
                while (DateTime.Now < until && !form.IsDisposed)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                if (!form.IsDisposed)
                {
                    Console.WriteLine("  after {0} ms", waitAfterClicks);
                    PrintControls(form, "    ");
                }
            }
            if (!form.IsDisposed && form.Modal && form.Visible)
            {
                form.Close();
            }
        }
    }

    private static void PrintControls(Control parent, string indent)
    {
        foreach (Control c in parent.Controls)
        {
            string text = c is ListBox lb ? string.Join(" | ", lb.Items.Cast<object>())
                : c is DataGridView dgv ? string.Join(" | ", dgv.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(x => x.Value))))
                : c is ListView lv ? string.Join(" | ", lv.Items.Cast<ListViewItem>().Select(i => i.Text))
                : c is TreeView tv ? string.Join(" | ", tv.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text))
                : c.Text;
            if (!string.IsNullOrEmpty(text) || c.Name.Length > 0)
            {
                Console.WriteLine("{0}{1} {2}: {3}", indent, c.GetType().Name, c.Name, text);
            }
            PrintControls(c, indent + "  ");
        }
    }

    private static Control Find(Control parent, string nameOrText)
    {
        foreach (Control c in parent.Controls)
        {
            if (c.Name == nameOrText || c.Text.Replace("&", "") == nameOrText)
            {
                return c;
            }
            Control inner = Find(c, nameOrText);
            if (inner != null)
            {
                return inner;
            }
        }
        return null;
    }

    private static Dictionary<string, DateTime> Snapshot(params string[] roots)
    {
        var files = new Dictionary<string, DateTime>();
        foreach (string root in roots.Where(Directory.Exists))
        {
            foreach (string f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                files[f] = File.GetLastWriteTimeUtc(f);
            }
        }
        return files;
    }

    private static string SafeClipboard()
    {
        try
        {
            return Clipboard.ContainsText() ? Clipboard.GetText() : Clipboard.ContainsImage() ? "(a picture)" : null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static void Report(HostDte host, Dictionary<string, DateTime> before, string cwd, string appData, string clipboardBefore)
    {
        foreach (HostWindow window in host.WindowList.Where(w => w.DocumentHost != null))
        {
            Console.WriteLine("window \"{0}\"{1}:", window.Caption, window == host.ActiveWindowHost ? " (active)" : "");
            Console.WriteLine(window.DocumentHost.TextHost.Text);
        }
        foreach (HostWindow window in host.WindowList.Where(w => w.DocumentHost == null && w.Visible && w.Object is Control && w.ObjectKind != Guid.Empty.ToString("B")))
        {
            Console.WriteLine("tool window \"{0}\" ({1}):", window.Caption, window.Object.GetType().Name); // an add-in's, shown
            PrintControls((Control)window.Object, "  ");
        }
        string clipboard = SafeClipboard();
        if (clipboard != null && clipboard != clipboardBefore)
        {
            Console.WriteLine("clipboard:");
            Console.WriteLine(clipboard);
        }
        foreach (KeyValuePair<string, DateTime> file in Snapshot(cwd, appData))
        {
            if (!before.TryGetValue(file.Key, out DateTime time) || time != file.Value)
            {
                Console.WriteLine("file {0} ({1} bytes)", file.Key, new FileInfo(file.Key).Length);
            }
        }
        if (host.ExecutedCommands.Count > 0)
        {
            Console.WriteLine("host commands: " + string.Join(", ", host.ExecutedCommands));
        }
        if (host.ObjectExplorerTree.SelectedNode != null)
        {
            Console.WriteLine("object explorer selected: " + host.ObjectExplorerTree.SelectedNode.Name);
        }
        if (!string.IsNullOrEmpty(host.StatusBar.Text))
        {
            Console.WriteLine("status bar: " + host.StatusBar.Text);
        }
    }
}
