/*
 * Listens to the Visual Studio text manager's event connection point and forwards each text view
 * registration and unregistration to lists of handlers added by other code. The constructor finds
 * the connection point through the text manager service and advises this object on it, throwing if
 * none is found. Handlers run in the order added, their bool results are ignored, and null views
 * never reach them. The marker-type and preference events are accepted but do nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.VisualStudio;

public class TextViewEventSource : Microsoft.VisualStudio.TextManager.Interop.IVsTextManagerEvents
{
	public delegate bool ViewHandler(Microsoft.VisualStudio.TextManager.Interop.IVsTextView view);
    private VisualStudioAddIn addIn;
    /// <summary>
    /// Cookie returned by Advise, identifying this subscription on the connection point.
    /// </summary>
    private int cookie;
    private List<ViewHandler> registerHandlers;
    private List<ViewHandler> unregisterHandlers;
    private IConnectionPoint connectionPoint;

	public TextViewEventSource(VisualStudioAddIn addIn)
	{
        this.addIn = addIn;
        
        // Both lists exist before Advise, so a view event delivered any time after subscription
        // finds them ready.
        this.unregisterHandlers = new List<ViewHandler>();
        registerHandlers = new List<ViewHandler>();
        this.connectionPoint = this.GetConnectionPoint();
        
        if(this.connectionPoint == null)
        {
            throw new Exception("E5213");
        }
        
        this.connectionPoint.Advise(this, out cookie);
    }
    private IConnectionPoint GetConnectionPoint()
    {
    	IConnectionPoint point = default(IConnectionPoint);
    	Guid eventsGuid = default(Guid);
        // The service is requested as IVsTextManager and cast; if it does not implement
        // IConnectionPointContainer, the cast yields null and so does this method.
        IConnectionPointContainer container = addIn.GetService2<Microsoft.VisualStudio.TextManager.Interop.IVsTextManager>(typeof(SVsTextManager), typeof(IVsTextManager)) as IConnectionPointContainer;
        
	    if(container == null)
	    {
	        return null;
	    }
	    
	    container.EnumConnectionPoints(out IEnumConnectionPoints points);
	    eventsGuid = typeof(IVsTextManagerEvents).GUID;
	    // The connection point is looked up by the GUID of IVsTextManagerEvents, the interface
	    // this class implements.
	    container.FindConnectionPoint(ref eventsGuid, out point);
        return point;
    }
    
    public void AddRegisterHandler(TextViewEventSource.ViewHandler handler)
    {
    	registerHandlers.Add(handler);
    }
    
    public void AddUnregisterHandler(TextViewEventSource.ViewHandler handler)
    {
        this.unregisterHandlers.Add(handler);
    }
    
    public void OnRegisterMarkerType(int markerType)
    {
        //noop
    }
    
    public void OnRegisterView(IVsTextView view)
    {
        if(view == null)
        {
            return;
        }
        
        foreach(ViewHandler handler in registerHandlers)
        {
            handler(view);
        }
    }
    
    public void OnUnregisterView(IVsTextView view)
    {
        if(view == null)
        {
            return;
        }
        
        foreach(ViewHandler handler in this.unregisterHandlers)
        {
            handler(view);
        }
    }
    
    public void OnUserPreferencesChanged(VIEWPREFERENCES[] viewPrefs, FRAMEPREFERENCES[] framePrefs, LANGPREFERENCES[] langPrefs, FONTCOLORPREFERENCES[] colorPrefs)
    {
        //noop
    }
}
