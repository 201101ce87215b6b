// Stand-in: what SSMS itself sets up beside the DTE for its add-ins: the shell services in ServiceCache (service
// provider, Object Explorer service and tool window with its tree, selection monitor, script factory, main window)
// and the text manager the add-in advises for text-view events.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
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

        public int GetCurrentElementValue(uint elementid, out object value)
        {
            value = dte.ActiveWindowHost?.Frame;
            return 0;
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
    }
}
