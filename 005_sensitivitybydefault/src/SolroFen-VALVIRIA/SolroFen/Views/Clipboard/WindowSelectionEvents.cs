/*
 * Receives shell selection events and turns a selection change into a call to each registered
 * handler with the current text view. The constructor registers the instance with the selection
 * monitor. Only OnSelectionChanged does work; the other callbacks just return S_OK. The handlers
 * run when three things hold: the new selection container is non-null, the host reports an active
 * control, and that control is an IVsCodeWindow.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

public class SelectionEventSink : IVsSelectionEvents
{
    public delegate bool SelectionHandler(IVsTextView currentTextView);
    private readonly DteHost _package;
    private List<SelectionHandler> _windowSelectionChangedHandlers;

    /// <summary>
    /// Cookie returned by AdviseSelectionEvents; it identifies this sink's registration with the
    /// selection monitor.
    /// </summary>
    public uint AdviseCookie;

    public SelectionEventSink(DteHost package)
    {
        _package = package;
        AdviseCookie = VsServiceAccessor.VsMonitorSelection.AdviseSelectionEvents(this);

        _windowSelectionChangedHandlers = new List<SelectionHandler>();
    }

    #region IVsSelectionEvents Members
    public int OnCmdUIContextChanged(uint dwCmdUICookie, int fActive)
    {
        return VSConstants.S_OK;
    }

    public int OnElementValueChanged(uint elementid, object varValueOld, object varValueNew)
    {
        return VSConstants.S_OK;
    }

    /// <summary>
    /// Always returns S_OK, whatever the handlers return; their bool results are ignored.
    /// </summary>
    public int OnSelectionChanged(IVsHierarchy pHierOld, uint itemidOld, IVsMultiItemSelect pMISOld,
                                  ISelectionContainer pSCOld, IVsHierarchy pHierNew, uint itemidNew,
                                  IVsMultiItemSelect pMISNew, ISelectionContainer pSCNew)
    {
        if (pSCNew == null)
        {
            return VSConstants.S_OK;
        }

        var control = _package.VsEnvironment.ActiveControl;
        if (control == null)
        {
            return VSConstants.S_OK;
        }

        
        if (control is IVsCodeWindow)
        {
            IVsTextView view;
            var codeWnd = control as IVsCodeWindow;
            // The HRESULT is discarded; a null view is the only condition that skips the handlers.
            codeWnd.GetLastActiveView(out view);
            if (view != null)
            {
                foreach (var handler in _windowSelectionChangedHandlers)
                {
                    handler(view);
                }
            }
        }

        return VSConstants.S_OK;
    }
    #endregion

    /// <summary>
    /// No duplicate check, so adding a handler twice makes it run twice per selection change.
    /// </summary>
    public void AddSelectionHandler(SelectionHandler handler)
    {
        _windowSelectionChangedHandlers.Add(handler);
    }
}
