/*
 * Receives shell selection events and passes the last active text view of a code window to
 * registered callbacks. The constructor subscribes through AdviseSelectionEvents and stores the
 * returned cookie. On a selection change, the value of SolutionEvents.j is tested for
 * IVsCodeWindow. When it is one and has an active view, each callback gets that view. The other
 * two event methods do nothing and return S_OK.
 */
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;
using System.Windows.Forms;

public class SelectionWatcher
        : IVsSelectionEvents
    {
        private VisualStudioAddIn _SSMSdteInstance;
        private List<ViewCallback> _SelEventNotifiers;
        public uint adviseCookie;

        public delegate bool ViewCallback(IVsTextView txtView);
        public SelectionWatcher(VisualStudioAddIn pSSMSdteInstance)
        {
            _SSMSdteInstance = pSSMSdteInstance;
            _SelEventNotifiers = new List<ViewCallback>();
            // Subscription happens during construction, so events can arrive before any callback
            // is added; the cookie is what UnadviseSelectionEvents needs to end it.
            adviseCookie = ServiceLocator.MonitorSelection.AdviseSelectionEvents(this);
        }

        public int OnCmdUIContextChanged(uint dwCmdUICookie, int fActive) { return VSConstants.S_OK; }

        public int OnElementValueChanged(uint elementid, object varValueOld, object varValueNew) { return VSConstants.S_OK; }

        public int OnSelectionChanged
            (
            IVsHierarchy pHierOld, uint itemidOld,
            IVsMultiItemSelect pMISOld, ISelectionContainer pSCOld,
            IVsHierarchy pHierNew, uint itemidNew,
            IVsMultiItemSelect pMISNew, ISelectionContainer pSCNew)
        {
            // Changes that leave no selection container are ignored.
            if(pSCNew != null)
            {
                var windowContext = _SSMSdteInstance.SolutionEvents.j;
                if (windowContext is IVsCodeWindow)
                {
                    (windowContext as IVsCodeWindow).GetLastActiveView(out IVsTextView txtView);

                    if (txtView != null)
                    {
                        // The bool each callback returns is not used, and every callback runs
                        // regardless of earlier results.
                        foreach (var notifier in _SelEventNotifiers)
                        {
                            notifier(txtView);
                        }
                    }
                }
            }
            return VSConstants.S_OK;
        }

        public void AddCallback(ViewCallback pSelEventHandler)
        {
            // Unlike ScriptEditorHooks, duplicates are not filtered, so a callback added twice
            // runs twice per change.
            _SelEventNotifiers.Add(pSelEventHandler);
        }
    }
