using System;
using System.Runtime.InteropServices;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The third part of <see cref="WildcardCommandHandler"/>: the handler hears of every text view the text manager
/// registers (query windows opening) and puts a command filter on it: TAB and RETURN first close the notices
/// (<see cref="OnBeforeExec"/>), then may expand the star before the caret (<see cref="ExpandStar"/>); other
/// commands pass on.
/// </summary>
internal sealed partial class WildcardCommandHandler
{
    internal void WatchTextViews(DTE2 dte)
    {
        Guid service = typeof(SVsTextManager).GUID;
        Guid iid = typeof(IVsTextManager).GUID;
        if (((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)dte).QueryService(ref service, ref iid, out IntPtr pointer) != 0)
        {
            return;
        }
        if (Marshal.GetObjectForIUnknown(pointer) is System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container)
        {
            Guid events = typeof(IVsTextManagerEvents).GUID;
            container.FindConnectionPoint(ref events, out System.Runtime.InteropServices.ComTypes.IConnectionPoint point);
            point.Advise(new ViewWatcher(this), out int cookie);
        }
    }

    private sealed class ViewWatcher : IVsTextManagerEvents
    {
        private readonly WildcardCommandHandler handler;

        public ViewWatcher(WildcardCommandHandler handler)
        {
            this.handler = handler;
        }

        public void OnRegisterView(IVsTextView pView)
        {
            KeyFilter filter = new KeyFilter(handler, pView);
            pView.AddCommandFilter(filter, out filter.Next);
        }

        public void OnUnregisterView(IVsTextView pView)
        {
        }

        public void OnUserPreferencesChanged(VIEWPREFERENCES[] pViewPrefs, FRAMEPREFERENCES[] pFramePrefs, LANGPREFERENCES[] pLangPrefs, FONTCOLORPREFERENCES[] pColorPrefs)
        {
        }

        public void OnRegisterMarkerType(int iMarkerType)
        {
        }
    }

    private sealed class KeyFilter : IOleCommandTarget
    {
        private readonly WildcardCommandHandler handler;

        private readonly IVsTextView view;

        internal IOleCommandTarget Next;

        public KeyFilter(WildcardCommandHandler handler, IVsTextView view)
        {
            this.handler = handler;
            this.view = view;
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            if (pguidCmdGroup == VSConstants.VSStd2K && (nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB || nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN))
            {
                VSConstants.VSStd2KCmdID command = (VSConstants.VSStd2KCmdID)nCmdID;
                if (handler.OnBeforeExec(command, view, pvaIn) || handler.ExpandStar(command, view, pvaIn))
                {
                    return VSConstants.S_OK;
                }
            }
            return Next.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            return Next.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }
    }
}
