using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SSMSToolsPackFeatures.WindowColoring;

/// <summary>
/// The other half of <see cref="WindowColoringController"/>: the colouring rules are loaded on a background work
/// when the add-in starts; once they are, the bands of the Object Explorer and Registered Servers trees are put on
/// (their painting reads the rules), each query window gets a strip in its server's colour (after every command,
/// since a command may change a window's connection), and the tab animation is updated.
/// </summary>
public partial class WindowColoringController
{
    private CommandEvents commandEvents;

    internal readonly RegisteredServersTree treeview = new RegisteredServersTree();

    internal override void Attach()
    {
        treeview.v.tw = b.u.RegisteredServers;
        BackgroundWorker loadWorker = new BackgroundWorker();
        loadWorker.DoWork += LoadWorker_DoWork;
        loadWorker.RunWorkerCompleted += (sender, e) =>
        {
            if (e.Error == null)
            {
                _objectExplorerHost = new TreeRefreshHost(this, b.u.n);
                _registeredServersHost = new RegisteredServersTreeHost(this, b.Dte.Events.get_WindowEvents(null));
                commandEvents = b.Dte.Events.CommandEvents;
                commandEvents.AfterExecute += OnAfterExecute;
            }
        };
        loadWorker.RunWorkerAsync();
    }

    private void OnAfterExecute(string guid, int id, object customIn, object customOut)
    {
        CommandEvents_AfterExecute(guid, id, ref customIn, ref customOut);
    }

    private void InitializeSettings()
    {
        if (_mColorDefinitions == null)
        {
            _mColorDefinitions = new SortedList<string, ThemeSpec>();
        }
        WindowColoringSettings.Default.Reload();
    }

    /// <summary>Gives every query window (or only <paramref name="doc"/>'s) the strip of its connection's colour.</summary>
    private void RefreshAllWindows(Document doc)
    {
        if (_mColorDefinitions == null)
        {
            return;
        }
        IEnumerable<Window> windows = doc != null ? new[] { doc.ActiveWindow } : b.Dte.Windows.OfType<Window>();
        foreach (Window window in windows)
        {
            if (!(window?.Object is SqlScriptEditorControl queryWindow))
            {
                continue;
            }
            Color color = WindowColorizer.GetConnectionColor(queryWindow.Connection);
            GroupTabHeader header = FindTabHeader(queryWindow);
            if (header == null)
            {
                header = new GroupTabHeader(false) { Dock = DockStyle.Top, Height = 6 };
                queryWindow.Controls.Add(header);
            }
            header.SetBackColor(color);
            header.Visible = color != Color.Empty;
            header.Invalidate();
            if (window.Document != null)
            {
                QueueTabUpdate(header, window.Document);
            }
        }
    }

    /// <summary>Updates the document tab's border for the strip once the window has drawn.</summary>
    private void QueueTabUpdate(GroupTabHeader header, Document doc)
    {
        _dragging = true;
        if (header.IsHandleCreated)
        {
            header.BeginInvoke((Action)(() => UpdateTabAnimation(header, doc)));
        }
        else
        {
            UpdateTabAnimation(header, doc);
        }
    }

    internal sealed class RegisteredServersTree
    {
        internal readonly RegisteredServersView v = new RegisteredServersView();
    }

    internal sealed class RegisteredServersView
    {
        internal TreeView tw;
    }
}
