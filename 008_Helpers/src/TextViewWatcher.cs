/*
 * Listens to text manager events through a COM connection point and forwards each view
 * registration or unregistration to callbacks that callers add. The constructor finds the
 * connection point on the IVsTextManager service and advises itself at once, throwing if none is
 * found. Handlers added later still receive events that arrive after they are added. Marker-type
 * and preference notifications are ignored.
 */
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

public class TextViewWatcher : IVsTextManagerEvents {
    public delegate bool ViewCallback(IVsTextView view);
    private VsAddIn addIn;
    /// <summary>
    /// Advise cookie identifying this subscription on the connection point.
    /// </summary>
    private int cookie;
    private List<ViewCallback> registerHandlers;
    private List<ViewCallback> unregisterHandlers;
    private IConnectionPoint connectionPoint;
    public TextViewWatcher(VsAddIn addIn) {
        this.addIn = addIn;
        this.registerHandlers = new List<ViewCallback>();
        this.unregisterHandlers = new List<ViewCallback>();
        this.connectionPoint = this.GetConnectionPoint();
        if (this.connectionPoint != null)
            this.connectionPoint.Advise(this, out this.cookie);
        else
            throw new System.Exception("SSMS: Could not connect to IVsTextManagerEvents");
    }
    private IConnectionPoint GetConnectionPoint() {
        IConnectionPoint result = null;
        Guid eventsGuid = default;
        // The service is cast to IConnectionPointContainer, and if it does not implement that
        // interface this returns null and the constructor throws.
        IConnectionPointContainer container = this.addIn.QueryServiceByType<IVsTextManager>(typeof(SVsTextManager), typeof(IVsTextManager)) as IConnectionPointContainer;
        if (container == null)
            return null;
        IEnumConnectionPoints points;
        container.EnumConnectionPoints(out points);
        eventsGuid = typeof(IVsTextManagerEvents).GUID;
        container.FindConnectionPoint(ref eventsGuid, out result);
        return result;
    }
    public void AddRegisterHandler(ViewCallback handler) => this.registerHandlers.Add(handler);
    public void AddUnregisterHandler(ViewCallback handler) => this.unregisterHandlers.Add(handler);
    public void OnRegisterMarkerType(int markerType) {
    }
    public void OnRegisterView(IVsTextView view) {
        if (view == null)
            return;
        // Callbacks run in the order they were added, their bool results are ignored, and a null
        // view skips all of them.
        using (var enumerator = this.registerHandlers.GetEnumerator())
            while (enumerator.MoveNext())
                enumerator.Current(view);

    }
    public void OnUnregisterView(IVsTextView view) {
        if (view == null)
            return;
        using (var enumerator = this.unregisterHandlers.GetEnumerator())
            while (enumerator.MoveNext())
                enumerator.Current(view);
    }
    public void OnUserPreferencesChanged(VIEWPREFERENCES[] viewPrefs, FRAMEPREFERENCES[] framePrefs, LANGPREFERENCES[] langPrefs, FONTCOLORPREFERENCES[] colorPrefs) {
    }
}
