using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;
using Controls = System.Windows.Forms;

/// <summary>
/// Registered with the selection monitor on construction. AdviseCookie is the value needed to
/// unadvise it.
/// </summary>
public class SelectionEventSink : Microsoft.VisualStudio.Shell.Interop.IVsSelectionEvents
{
    // events handlers for subscribers
    public delegate bool TextViewHandler(IVsTextView vTextView);

    private ToolsAddIn addIn;
    private List<TextViewHandler> eventSubs;
    public uint AdviseCookie;

    /// <summary>
    /// Constructor spawns a new event listener on the selection monitor
    /// </summary>
    /// <param name="package"></param>
    public SelectionEventSink(ToolsAddIn package)
    {
        addIn = package;
        eventSubs = new List<TextViewHandler>();

        AdviseCookie = ShellHelper.VsMonitorSelection.AdviseSelectionEvents(this); 
    }

    /// <summary>
    /// This method is called when the selection changes in the selection manager
    /// Invokes the subscribed handlers with the last active text view of the editor
    /// </summary>
    /// <param name="pHierOld"></param>
    /// <param name="itemidOld"></param>
    /// <param name="pMISOld"></param>
    /// <param name="pSCOld"></param>
    /// <param name="pHierNew"></param>
    /// <param name="itemidNew"></param>
    /// <param name="pMISNew"></param>
    /// <param name="pSCNew"></param>
    /// <returns></returns>
    public int OnSelectionChanged(Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierOld, uint itemidOld, Microsoft.VisualStudio.Shell.Interop.IVsMultiItemSelect pMISOld, Microsoft.VisualStudio.Shell.Interop.ISelectionContainer pSCOld, Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierNew, uint itemidNew, Microsoft.VisualStudio.Shell.Interop.IVsMultiItemSelect pMISNew, Microsoft.VisualStudio.Shell.Interop.ISelectionContainer pSCNew)
    {
        // With no new selection container, no handler is called.
        if (pSCNew == null){ return VSConstants.S_OK; }

        Microsoft.VisualStudio.TextManager.Interop.IVsTextView vTextView = null;
        Controls.Control window = addIn.SelectionHandler.j;
        // A text view is obtained only when the tracked window is a code window. Otherwise
        // vTextView stays null and the handlers are skipped.
        if (window is Microsoft.VisualStudio.TextManager.Interop.IVsCodeWindow) { ((Microsoft.VisualStudio.TextManager.Interop.IVsCodeWindow)window).GetLastActiveView(out vTextView); }

        if (vTextView != null)
        {
            // Handlers run in the order they were added, and their bool results are ignored.
            // Calling AddHandler from inside a handler changes the list during enumeration and
            // throws.
            foreach (TextViewHandler eventSub in eventSubs)
            {
                eventSub(vTextView);
            }
        }


        return VSConstants.S_OK;
    }

    /// <summary>
    /// Listen to this event? Returns 0.
    /// </summary>
    /// <param name="elementid"></param>
    /// <param name="varValueOld"></param>
    /// <param name="varValueNew"></param>
    /// <returns></returns>
    public int OnElementValueChanged(uint elementid, object varValueOld, object varValueNew)
    {
        return VSConstants.S_OK;
    }

    /// <summary>
    /// Listen to this event? Returns 0.
    /// </summary>
    /// <param name="dwCmdUICookie"></param>
    /// <param name="fActive"></param>
    /// <returns></returns>
    public int OnCmdUIContextChanged(uint dwCmdUICookie, int fActive)
    {
        return VSConstants.S_OK;
    }

    /// <summary>
    /// Add a handler that receives the active text view on selection changes
    /// </summary>
    /// <param name="listener"></param>
    public void AddHandler(TextViewHandler listener)
    {
        // Duplicates are not filtered, so a handler added twice runs twice. There is no way to
        // remove one.
        eventSubs.Add(listener);
    }

}
