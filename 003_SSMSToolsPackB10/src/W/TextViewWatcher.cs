/*
 * Subscribes to the text manager's view events through a COM connection point and forwards each
 * registered or unregistered text view to listener callbacks. The constructor finds the connection
 * point on the text manager service and calls Advise at once, so events start arriving as soon as
 * the instance exists. If no connection point is found, the constructor throws. Listeners run in
 * the order they were added, and their boolean results are ignored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.TextManager.Interop;

public class TextViewWatcher : IVsTextManagerEvents
{
    private ToolsAddIn addIn;

    /// <summary>
    /// Cookie returned by Advise; it identifies this subscription and is what Unadvise would need
    /// to end it.
    /// </summary>
    private int cookie;
    private List<ViewCallback> registerListeners;
    private List<ViewCallback> unregisterListeners;

    private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;

    public delegate bool ViewCallback(IVsTextView textView);

    public TextViewWatcher(ToolsAddIn sl)
    {
        this.addIn = sl;
        this.connectionPoint = this.GetConnectionPoint();
        this.unregisterListeners = new List<ViewCallback>();
        this.registerListeners = new List<ViewCallback>();
        // The listener lists are created before Advise, so no event can arrive while they are
        // still null.
        if (this.connectionPoint == null)
        {
            throw new Exception(StringTable.ff(38438));
        }

        this.connectionPoint.Advise(this, out this.cookie);
    }

    private System.Runtime.InteropServices.ComTypes.IConnectionPoint GetConnectionPoint()
    {
        // If the service object does not implement IConnectionPointContainer, the as cast yields
        // null and the constructor throws.
        var connectionPointContainer = this.addIn.GetServiceByType<IVsTextManager>(typeof(SVsTextManager), typeof(IVsTextManager)) as System.Runtime.InteropServices.ComTypes.IConnectionPointContainer;
        if (connectionPointContainer == null)
        {
            return null;
        }

        System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints connectionPoints;
        connectionPointContainer.EnumConnectionPoints(out connectionPoints);

        // The connection point is selected by the interface GUID of IVsTextManagerEvents, the sink
        // interface this class implements.
        Guid registeredInterfaceIdentifier = typeof(IVsTextManagerEvents).GUID;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
        connectionPointContainer.FindConnectionPoint(ref registeredInterfaceIdentifier, out connectionPoint);
        return connectionPoint;
    }

    public void AddRegisterListener(ViewCallback b)
    {
        this.registerListeners.Add(b);
    }

    public void AddUnregisterListener(ViewCallback c)
    {
        this.unregisterListeners.Add(c);
    }

    /// <summary>
    /// Marker-type and preference notifications are part of the interface but are not acted on.
    /// </summary>
    public void OnRegisterMarkerType(int typeId)
    {
    }

    public void OnRegisterView(IVsTextView view)
    {
        // Null views are dropped here, so callbacks never receive null.
        if (view is null)
        {
            return;
        }

        // The list is enumerated directly, so a callback that adds a listener during dispatch
        // makes the enumeration throw. An exception from a callback also stops the remaining
        // callbacks.
        foreach (var callback in this.registerListeners)
        {
            callback(view);
        }
    }

    public void OnUnregisterView(IVsTextView view)
    {
        if (view is null)
        {
            return;
        }

        foreach (var callback in this.unregisterListeners)
        {
            callback(view);
        }
    }

    public void OnUserPreferencesChanged(VIEWPREFERENCES[] newViewPreferences, FRAMEPREFERENCES[] newFramePreferences, LANGPREFERENCES[] newLangPreferences, FONTCOLORPREFERENCES[] newFontColorPreferences)
    {
    }
}
