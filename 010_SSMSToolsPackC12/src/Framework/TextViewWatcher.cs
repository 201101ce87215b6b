using System;
using System.Linq;
using System.Runtime.InteropServices;
using IConnectionPoint = System.Runtime.InteropServices.ComTypes.IConnectionPoint;
using IConnectionPointContainer = System.Runtime.InteropServices.ComTypes.IConnectionPointContainer;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// Hands SSMS's editor events on to the packs' lists in <see cref="EditorSet"/>: each text view SSMS's text manager
/// registers gets a command filter that asks the key filters first; a view unregistered goes to the closed-view
/// handlers; a query window activated hands its view to the activation handlers.
/// </summary>
internal sealed class C12TextViewWatcher : IVsTextManagerEvents
{
    private readonly C12Host host;
    private WindowEvents windowEvents;

    public C12TextViewWatcher(C12Host host)
    {
        this.host = host;
    }

    public void Start()
    {
        // Inside the add-in, the core's text-manager sink (006 TextManagerEventSink) and its command filter on each
        // view (007 CommandFilter, CommandHandlerRegistry) carry the events: the packs' lists are hooked into them.
        AddInConnector core = host.AddIn == null ? null : host.AddIn.Object as AddInConnector;
        if (core != null && core.DocumentEvents != null)
        {
            core.DocumentEvents.AddOnViewUnregistered(view => { OnUnregisterView(view); return true; });
            if (!registered)
            {
                registered = true;
                CommandHandlerRegistry.RegisterAll(((VSConstants.VSStd2KCmdID[])Enum.GetValues(typeof(VSConstants.VSStd2KCmdID))).Distinct().ToArray(),
                    (id, view, input) => C12Host.Current == null || !KeyFilter.Handle(C12Host.Current, id, view, input));
            }
        }
        else
        {
            Advise();
        }
        WatchWindows();
    }

    /// <summary>The packs' key filters are registered once with the core's registry; they ask the running host.</summary>
    private static bool registered;

    private void Advise()
    {
        Guid service = typeof(SVsTextManager).GUID;
        Guid iid = typeof(IVsTextManager).GUID;
        IntPtr pointer;
        ((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)host.Dte).QueryService(ref service, ref iid, out pointer);
        if (pointer != IntPtr.Zero)
        {
            IConnectionPointContainer container = Marshal.GetObjectForIUnknown(pointer) as IConnectionPointContainer;
            Marshal.Release(pointer);
            Guid events = typeof(IVsTextManagerEvents).GUID;
            IConnectionPoint point = null;
            if (container != null)
            {
                container.FindConnectionPoint(ref events, out point);
            }
            if (point != null)
            {
                int cookie;
                point.Advise(this, out cookie);
            }
        }
    }

    private void WatchWindows()
    {
        windowEvents = host.Dte.Events.get_WindowEvents(null);
        windowEvents.WindowActivated += (gotFocus, lostFocus) =>
        {
            Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl editor = EditorSet.EditorOf(gotFocus);
            if (editor != null)
            {
                foreach (Func<IVsTextView, bool> handler in host.Editor.ViewActivated.ToArray())
                {
                    handler(editor.TextView);
                }
            }
        };
    }

    public void OnRegisterView(IVsTextView view)
    {
        if (view != null)
        {
            KeyFilter filter = new KeyFilter(host, view);
            view.AddCommandFilter(filter, out filter.Next);
        }
    }

    public void OnUnregisterView(IVsTextView view)
    {
        foreach (Func<IVsTextView, bool> handler in host.Editor.ViewClosed.ToArray())
        {
            handler(view);
        }
    }

    public void OnRegisterMarkerType(int iMarkerType)
    {
    }

    public void OnUserPreferencesChanged(VIEWPREFERENCES[] pViewPrefs, FRAMEPREFERENCES[] pFramePrefs, LANGPREFERENCES[] pLangPrefs, FONTCOLORPREFERENCES[] pColorPrefs)
    {
    }

    /// <summary>A view's command filter: an editor key the packs' filters handle does not reach the editor.</summary>
    private sealed class KeyFilter : IOleCommandTarget
    {
        private readonly C12Host host;
        private readonly IVsTextView view;
        public IOleCommandTarget Next;

        public KeyFilter(C12Host host, IVsTextView view)
        {
            this.host = host;
            this.view = view;
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            if (pguidCmdGroup == VSConstants.VSStd2K && Handle(host, (VSConstants.VSStd2KCmdID)nCmdID, view, pvaIn))
            {
                return VSConstants.S_OK;
            }
            return Next.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
        }

        /// <summary>True when one of the packs' key filters handles the key.</summary>
        public static bool Handle(C12Host host, VSConstants.VSStd2KCmdID id, IVsTextView view, IntPtr input)
        {
            foreach (Func<VSConstants.VSStd2KCmdID, IVsTextView, IntPtr, bool> filter in host.Editor.KeyFilters.ToArray())
            {
                if (filter(id, view, input))
                {
                    return true;
                }
            }
            return false;
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            return Next.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }
    }
}
