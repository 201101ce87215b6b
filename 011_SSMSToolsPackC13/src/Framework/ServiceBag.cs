using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The host's service bag the features reach as <c>base.b</c> (obfuscated member names kept): <c>q</c> the DTE,
/// <c>ad</c> the results-grid search, <c>u</c> Object Explorer, <c>y</c> the editor's key state, <c>z</c> the active
/// window's connection.
/// </summary>
internal sealed class ServiceBag
{
    public ServiceBag(DTE2 dte, ObjectExplorerSelection objectExplorer)
    {
        q = dte;
        ad = new GridSearchService();
        u = new ObjectExplorerTree(objectExplorer, ExplorerTree(dte));
        y = new EditorKeyState();
        z = new ConnectionTracker();
    }

    public DTE2 q { get; }

    public GridSearchService ad { get; }

    public ObjectExplorerTree u { get; }

    public EditorKeyState y { get; }

    public ConnectionTracker z { get; }

    /// <summary>The tree of SSMS's Object Explorer tool window (an empty tree when the shell shows none).</summary>
    private static TreeView ExplorerTree(DTE2 dte)
    {
        foreach (EnvDTE.Window window in dte.Windows)
        {
            object tool;
            try
            {
                tool = window.Object;
            }
            catch (System.NotImplementedException)
            {
                continue;
            }
            if (tool is Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.ObjectExplorerToolWindow explorer && explorer.Window is TreeView tree)
            {
                return tree;
            }
        }
        return new TreeView();
    }

    /// <summary>Object Explorer's tree (<c>l</c>) and its service.</summary>
    internal sealed class ObjectExplorerTree
    {
        public ObjectExplorerTree(ObjectExplorerSelection service, TreeView tree)
        {
            Service = service;
            l = tree;
        }

        public ObjectExplorerSelection Service { get; }

        public TreeView l { get; }
    }

    /// <summary>The state of the editor's keys for a text view: <c>a</c> a snippet is being typed, <c>b</c> one was expanded.</summary>
    internal sealed class EditorKeyState
    {
        public bool a(IVsTextView textView)
        {
            return textView != null && SnippetTyping;
        }

        public bool b(IVsTextView textView)
        {
            return textView != null && SnippetExpanded;
        }

        public bool SnippetTyping { get; set; }

        public bool SnippetExpanded { get; set; }
    }

    /// <summary>The active query window's connection (<c>f</c>), its server group (<c>g</c>) and editor control (<c>j</c>).</summary>
    internal sealed class ConnectionTracker
    {
        public UIConnectionInfo f => QueryWindow.Active?.Connection;

        public UIConnectionGroupInfo g => QueryWindow.Active?.ConnectionInfoList;

        public Control j => QueryWindow.Active;
    }
}
