using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;

/// <summary>
/// The rest of SettingsColoringHost (colour query windows by server): at start it reads the strip settings and colours
/// the open query windows; each query window whose server matches a strip (by name or regular expression) gets a
/// coloured header on the configured side with the strip's text; the Object Explorer tree is coloured by the same strips.
/// </summary>
public partial class SettingsColoringHost
{
    internal ExplorerPackage Package => new ExplorerPackage(Host.Services.u.l);

    public override void Start()
    {
        LoadWorker_DoWork(this, null);
    }

    private void PrepareColoring()
    {
        if (this._stripColorInfo == null)
        {
            this._stripColorInfo = new SortedList<string, PanelSpec>();
        }
        if (this._overViewMarginCW == null)
        {
            this._overViewMarginCW = new ExplorerTreeColorizer(this, Host.DTE2);
        }
    }

    /// <summary>Colours the header strip of every query window (or of the given window only) by its server.</summary>
    private void UpdateToolWindows(Window only)
    {
        foreach (Window window in Host.DTE2.Windows)
        {
            Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl query = QueryWindow.Of(window);
            if (query == null || only != null && only.Caption != window.Caption)
            {
                continue;
            }
            GroupHeaderControl header = FindStatusBarUIElement(query);
            PanelSpec strip = MatchStrip(query.Connection?.ServerName);
            if (strip == null)
            {
                if (header != null)
                {
                    query.Controls.Remove(header);
                }
                continue;
            }
            if (header == null)
            {
                header = new GroupHeaderControl(strip.Dock == DockStyle.Top);
                query.Controls.Add(header);
            }
            header.Dock = strip.Dock;
            header.SetAccentColor(strip.BackColor);
            header.SetTitle(strip.Title != "" ? strip.Title : query.Connection.ServerName, strip.BorderColor);
        }
    }

    private PanelSpec MatchStrip(string serverName)
    {
        if (serverName == null)
        {
            return null;
        }
        string key = serverName.ToUpper();
        return this._stripColorInfo.Values.Where(s => s.IsEnabled && (s.IsCollapsed ? Regex.IsMatch(key, s.Key, RegexOptions.IgnoreCase) : s.Key == key)).LastOrDefault();
    }

    private void QueueTabAnimation(GroupHeaderControl header, Document document)
    {
        isWorking = true;
        header.BeginInvoke(new Action(() => this.AnimateBotBorderColor(header, document)));
    }

    /// <summary>The Object Explorer window as the tree colouring reaches it (<c>Package.ExplorerWindow.TreeView</c>).</summary>
    internal sealed class ExplorerPackage
    {
        public ExplorerPackage(TreeView tree)
        {
            TreeView = tree;
        }

        public ExplorerPackage ExplorerWindow => this;

        public TreeView TreeView { get; }
    }
}
