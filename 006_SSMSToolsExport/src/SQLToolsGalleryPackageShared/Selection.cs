/*
 * SelectionEventsListener advises the shell's selection monitor on construction. When the new
 * selection container is not null and the status bar's frame control is an IVsCodeWindow, it
 * passes that window's last active text view to every registered handler. Other selection events
 * are acknowledged with S_OK and ignored.
 */
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;
using System.Windows.Forms;

public class SelectionEventsListener : IVsSelectionEvents
{
	AddInConnector package;
	List<SelectionHandler> MSDeleList;
	/// <summary>
	/// This cookie comes from AdviseSelectionEvents and identifies the subscription when
	/// unadvising.
	/// </summary>
	public uint AdviseCookie;
	public delegate bool SelectionHandler(IVsTextView tv);


	/// <summary>
	/// Handles hierarchy and frame focus changes. 
	/// </summary>
	public SelectionEventsListener(AddInConnector package)
	{
		this.package = package;

		AdviseCookie = VsServices.MonitorSelection.AdviseSelectionEvents(this);
		MSDeleList = new List<SelectionHandler>();
	}

	/// <summary>
	/// Duplicates are not filtered, so a handler added twice runs twice per selection change.
	/// </summary>
	public void AddHandler(SelectionHandler d)
	{
		MSDeleList.Add(d);
	}


	public int OnCmdUIContextChanged(uint dwCmdUICookie, int fActive)
	{
		return VSConstants.S_OK;
	}

	public int OnElementValueChanged(uint elementid, object varValueOld, object varValueNew)
	{
		return VSConstants.S_OK;
	}

	public int OnSelectionChanged(IVsHierarchy pHierOld, uint itemidOld, IVsMultiItemSelect pMISOld, ISelectionContainer pSCOld, IVsHierarchy pHierNew, uint itemidNew, IVsMultiItemSelect pMISNew, ISelectionContainer pSCNew)
	{
		if (pSCNew == null)
			return VSConstants.S_OK;

		var dwp = package.StatusBar.FrameControl;

		Control ctl = dwp;

		if (ctl is IVsCodeWindow == false)
			return VSConstants.S_OK;

		IVsTextView textView;

		(ctl as IVsCodeWindow).GetLastActiveView(out textView);
		if (textView != null)
		{
			// The handlers' bool results are ignored, and every handler runs in the order it was
			// added.
			foreach (SelectionHandler del in MSDeleList)
			{
				del(textView);
			}
		}

		return VSConstants.S_OK;
	}
}
