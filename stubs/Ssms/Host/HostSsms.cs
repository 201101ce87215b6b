// Stand-in: what SSMS itself sets up beside the DTE for its add-ins: the shell services in ServiceCache (service
// provider, Object Explorer service and tool window with its tree, selection monitor, script factory, main window)
// and the text manager the add-in advises for text-view events.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Ssms.StandIn
{
    public partial class HostDte
    {
        public ObjectExplorerService ObjectExplorer { get; private set; }

        public ExplorerTreeView ObjectExplorerTree { get; private set; }

        public HostMonitorSelection MonitorSelection { get; private set; }

        public HostTextManager TextManager { get; private set; }

        /// <summary>What siting a package gives it here: the shell services it asks for (the DTE, the command profferer).</summary>
        public void OfferServices(System.ComponentModel.Design.IServiceContainer package)
        {
            package.AddService(typeof(SDTE), Dte);
            package.AddService(typeof(SVsProfferCommands), ComProxy.Wrap(typeof(IVsProfferCommands3), new HostProfferCommands(this)));
        }

        /// <summary>A query window's editor: its frame's document view, its text view, its connection; SSMS tells the
        /// text manager and the document listeners that it opened.</summary>
        private void InitQueryWindow(HostWindow window)
        {
            HostTextView textView = new HostTextView(window.DocumentHost.TextHost);
            IVsTextView view = ComProxy.As<IVsTextView>(textView);
            SqlScriptEditorControl editor = new SqlScriptEditorControl(view) { ConnectionSource = () => Connection(window), Frame = window.Frame };
            window.Frame.SetProperty((int)__VSFPROPID.VSFPROPID_DocView, editor);
            window.Object = editor;
            window.TextView = textView;
            TextManager.RaiseRegisterView(view);
            Events.DocumentEventsHost.RaiseOpened(ComProxy.As<EnvDTE.Document>(window.DocumentHost));
        }

        /// <summary>The connection of a query window, from its server and database.</summary>
        public static UIConnectionInfo Connection(HostWindow window)
        {
            if (window.Server == null)
            {
                return null;
            }
            UIConnectionInfo info = new UIConnectionInfo { ServerName = window.Server, ServerType = new Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907"), AuthenticationType = 0 }; // 0: Windows authentication
            if (window.Database != null)
            {
                Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.SetDatabaseName(info, window.Database);
            }
            return info;
        }

        /// <summary>The window of an open document, by the document's full path.</summary>
        public HostWindow FindDocumentWindow(string fullPath)
        {
            return WindowList.Find(w => w.DocumentHost != null && System.IO.Path.Combine(w.DocumentHost.Path, w.DocumentHost.Name) == fullPath);
        }

        private void InitSsms()
        {
            ObjectExplorer = new ObjectExplorerService();
            ObjectExplorerTree = new ExplorerTreeView();
            HostWindow explorer = new HostWindow(this, "Object Explorer", null) { Object = new ObjectExplorerToolWindow(ObjectExplorerTree) };
            WindowList.Add(explorer);
            services[typeof(IObjectExplorerService).GUID] = ObjectExplorer;
            MonitorSelection = new HostMonitorSelection(this);
            TextManager = new HostTextManager();
            services[typeof(SVsTextManager).GUID] = ComProxy.Wrap(typeof(IVsTextManager), TextManager);
            object openDocuments = ComProxy.Wrap(typeof(IVsUIShellOpenDocument), new HostOpenDocuments(this));
            services[typeof(IVsUIShellOpenDocument).GUID] = openDocuments;
            services[typeof(SVsUIShellOpenDocument).GUID] = openDocuments;
            services[typeof(IVsRunningDocumentTable).GUID] = ComProxy.Wrap(typeof(IVsRunningDocumentTable4), new HostRunningDocuments(this));
            ServiceCache.ServiceProvider = ComProxy.As<IServiceProvider>(this);
            ServiceCache.VSMonitorSelection = MonitorSelection;
            ServiceCache.MainShellWindow = null;
            ServiceCache.ScriptFactory = new HostScriptFactory(this);
        }
    }

    /// <summary>The shell's selection monitor: advised sinks, and the active window's frame as the current element.</summary>
    public class HostMonitorSelection : Microsoft.SqlServer.Management.UI.VSIntegration.IVsMonitorSelection
    {
        private readonly HostDte dte;

        public HostMonitorSelection(HostDte dte)
        {
            this.dte = dte;
        }

        public Dictionary<uint, IVsSelectionEvents> Sinks { get; } = new Dictionary<uint, IVsSelectionEvents>();

        public uint AdviseSelectionEvents(IVsSelectionEvents sink)
        {
            uint cookie = (uint)Sinks.Count + 1;
            Sinks[cookie] = sink;
            return cookie;
        }

        public int UnadviseSelectionEvents(uint cookie)
        {
            Sinks.Remove(cookie);
            return 0;
        }

        /// <summary>The selection moved (a window was activated): the advised sinks hear of it.</summary>
        public void RaiseSelectionChanged()
        {
            ISelectionContainer container = ComProxy.As<ISelectionContainer>(dte);
            foreach (IVsSelectionEvents sink in new List<IVsSelectionEvents>(Sinks.Values))
            {
                sink.OnSelectionChanged(null, 0, null, null, null, 0, null, container);
            }
        }

        /// <summary>The active window's frame for SEID_WindowFrame (1) and SEID_DocumentFrame (2); no other element
        /// (undo manager, user context, ...) is held here.</summary>
        public int GetCurrentElementValue(uint elementid, out object value)
        {
            value = elementid == 1 || elementid == 2 ? dte.ActiveWindowHost?.Frame : null;
            return 0;
        }
    }

    /// <summary>The shell's open documents: the frame of an open document, by its full path.</summary>
    public class HostOpenDocuments
    {
        private readonly HostDte dte;

        public HostOpenDocuments(HostDte dte)
        {
            this.dte = dte;
        }

        public int IsDocumentOpen(IVsUIHierarchy pHierCaller, uint itemidCaller, string pszMkDocument, ref Guid rguidLogicalView, uint grfIDO, out IVsUIHierarchy ppHierOpen, uint[] pitemidOpen, out IVsWindowFrame ppWindowFrame, out int pfOpen)
        {
            HostWindow window = dte.FindDocumentWindow(pszMkDocument);
            ppHierOpen = null;
            ppWindowFrame = window?.Frame;
            pfOpen = window == null ? 0 : 1;
            return 0;
        }
    }

    /// <summary>The shell's running document table: the open documents by their full path (cookie = window index).</summary>
    [StandsFor(typeof(IVsRunningDocumentTable), typeof(IVsRunningDocumentTable4))]
    public class HostRunningDocuments
    {
        private readonly HostDte dte;

        public HostRunningDocuments(HostDte dte)
        {
            this.dte = dte;
        }

        public bool IsMonikerValid(string moniker)
        {
            return dte.FindDocumentWindow(moniker) != null;
        }

        public uint GetDocumentCookie(string moniker)
        {
            return (uint)dte.WindowList.IndexOf(dte.FindDocumentWindow(moniker)) + 1;
        }

        public void GetDocumentHierarchyItem(uint cookie, out IVsHierarchy hierarchy, out uint itemId)
        {
            hierarchy = null;
            itemId = cookie;
        }
    }

    /// <summary>The text manager: a connection point for IVsTextManagerEvents sinks.</summary>
    [StandsFor(typeof(IVsTextManager), typeof(IConnectionPointContainer))]
    public class HostTextManager : IConnectionPointContainer, IConnectionPoint
    {
        public List<IVsTextManagerEvents> Sinks { get; } = new List<IVsTextManagerEvents>();

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            ppEnum = null;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(IVsTextManagerEvents).GUID ? this : null;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(IVsTextManagerEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            Sinks.Add((IVsTextManagerEvents)pUnkSink);
            pdwCookie = Sinks.Count;
        }

        public void Unadvise(int dwCookie)
        {
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            ppEnum = null;
        }

        /// <summary>A text view opened or closed, as the editor tells its listeners.</summary>
        public void RaiseRegisterView(IVsTextView view)
        {
            foreach (IVsTextManagerEvents sink in Sinks.ToArray())
            {
                sink.OnRegisterView(view);
            }
        }

        public void RaiseUnregisterView(IVsTextView view)
        {
            foreach (IVsTextManagerEvents sink in Sinks.ToArray())
            {
                sink.OnUnregisterView(view);
            }
        }
    }
}
