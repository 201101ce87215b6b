/*
 * Gives the add-in a way into the host IDE's script editor windows through the automation model
 * and the shell services. It finds a document's native frame from the document's path, reads the
 * control hosted in that frame, and from that control gets connection details, text views or the
 * status strip. Focus changes pass through a window event broker into OnWindowActivated, which
 * turns command bar controls on or off and hands the new text view onward. New scripts open
 * through the script factory service, and its open mode is put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;

public class SqlScriptWindowManager
{
	/// <summary>
	/// Static, so every instance shares it; each constructor call overwrites it with the IDE main
	/// window.
	/// </summary>
	private static Window currentWindow;

	private DocumentEventBroker documentEventBroker;

	private WindowEventBroker windowEventBroker;

	private VisualStudioAddIn addIn;

	public static Window CurrentWindow => currentWindow;

	public SqlScriptWindowManager(VisualStudioAddIn addIn)
	{
		this.addIn = addIn;
		currentWindow = addIn.Dte.MainWindow;
		this.documentEventBroker = new DocumentEventBroker();
		this.windowEventBroker = new WindowEventBroker();
		// Focus changes are hooked up as the manager is built, with both predicates left null.
		this.SubscribeWindowEvents(null, null, new WindowEventBroker.WindowFocusHandler(this.OnWindowActivated));
	}

	private void OnWindowActivated(Window gotFocus, Window lostFocus)
	{
		bool hasDocument = gotFocus.Document != null;
		// Command bar control collections are 1-based, so the loop runs from 1 to Count inclusive.
		for (int i = 1; i <= addIn.CommandRouter.i.Controls.Count; i++)
		{
			CommandBarControl control = addIn.CommandRouter.i.Controls[i];
			// Controls whose caption matches the looked-up string stay enabled; every other
			// control is enabled only while the focused window holds a document.
			if (!(control.Caption == StringConstants.fe(21705)))
			{
				control.Enabled = hasDocument;
				continue;
			}
			control.Enabled = true;
		}
		// Only document windows are passed on; GetTextView can still give null when the hosted
		// control is not a code window.
		if (hasDocument)
		{
			IVsTextView textView = GetTextView(gotFocus.Document);
			addIn.ProjectEvents.a(textView);
		}
	}

	public void SubscribeWindowEvents(WindowEventBroker.WindowPredicate firstPredicate, WindowEventBroker.WindowPredicate secondPredicate, WindowEventBroker.WindowFocusHandler focusHandler)
	{
		// The null filter asks for events from all windows; a fresh events object is fetched on
		// each call and handed to the broker with the callbacks.
		WindowEvents windowEvents = addIn.Dte.Events.get_WindowEvents(null);
		windowEventBroker.Subscribe(windowEvents, firstPredicate, secondPredicate, focusHandler);
	}

	public void SubscribeDocumentEvents(DocumentEventBroker.DocumentStateHandler stateHandler, DocumentEventBroker.DocumentPredicate firstPredicate, DocumentEventBroker.DocumentPredicate secondPredicate, DocumentEventBroker.DocumentPredicate thirdPredicate)
	{
		DocumentEvents documentEvents = addIn.Dte.Events.get_DocumentEvents(null);
		documentEventBroker.Subscribe(documentEvents, stateHandler, firstPredicate, secondPredicate, thirdPredicate);
	}

	public IVsWindowFrame GetWindowFrame(Window window)
	{
		return GetDocumentFrame(window.Document);
	}

	/// <summary>
	/// Rebuilds the document's full path from Path and Name and asks the shell whether that path is
	/// open in its primary view. The frame comes from that lookup. A null document gives null, and
	/// so does any exception, which is logged first.
	/// </summary>
	public IVsWindowFrame GetDocumentFrame(Document document)
	{
		IVsWindowFrame result;
		try
		{
			if (document == null)
			{
				result = null;
			}
			else
			{
				string fullPath = Path.Combine(document.Path, document.Name);
				IVsUIHierarchy pHierarchy;
				VsShellUtilities.IsDocumentOpen(ServiceCache.ServiceProvider, fullPath, VSConstants.LOGVIEWID_Primary, out pHierarchy, out var _, out IVsWindowFrame ppFrame);
				result = ppFrame;
			}
		}
		catch (Exception ex)
		{
			DiagnosticsLog.LogException(StringConstants.fe(21714), ex.Message, ex);
			result = null;
		}
		return result;
	}

	/// <summary>
	/// When the window has no frame, pvar stays null and Convert.ToBoolean turns it into false.
	/// </summary>
	public bool GetFrameBoolProperty(Window window)
	{
		object pvar = null;
		GetWindowFrame(window)?.GetProperty(IntConstants.fi(180), out pvar);
		return Convert.ToBoolean(pvar);
	}

	/// <summary>
	/// Sets the same frame property that GetFrameBoolProperty reads to true and returns the shell's
	/// status code.
	/// </summary>
	public int SetFrameBoolProperty(Window window)
	{
		return GetWindowFrame(window).SetProperty(IntConstants.fi(180), true);
	}

	/// <summary>
	/// Reads the control hosted in the frame and gets a named property from it by reflection, so
	/// any control type that exposes that property works. A null frame, a value that is not a
	/// Control, a missing property or a value of another type each give null.
	/// </summary>
	public UIConnectionInfo GetFrameConnectionInfo(IVsWindowFrame frame)
	{
		if (frame == null)
		{
			return null;
		}
		frame.GetProperty(IntConstants.fi(179), out var pvar);
		if (!(pvar is Control control))
		{
			return null;
		}
		PropertyInfo property = control.GetType().GetProperty(StringConstants.fe(21718));
		if (property == null)
		{
			return null;
		}
		return property.GetValue(control, null) as UIConnectionInfo;
	}

	public UIConnectionInfo GetWindowConnectionInfo(Window window)
	{
		return GetFrameConnectionInfo(GetWindowFrame(window));
	}

	/// <summary>
	/// Resolves the single connection of the active frame's control. The script editor control is
	/// read directly; other controls are read by reflection on two named properties. When more than
	/// one connection is listed the result is null, so callers only receive a connection when there
	/// is exactly one.
	/// </summary>
	public UIConnectionInfo ActiveConnectionInfo
	{
		get
		{
			Control control = FrameControl;
			if (control == null)
			{
				return null;
			}
			if (!(control is SqlScriptEditorControl sqlScriptEditorControl))
			{
				PropertyInfo property = control.GetType().GetProperty(StringConstants.fe(21741));
				if (property == null)
				{
					return null;
				}
				PropertyInfo property2 = control.GetType().GetProperty(StringConstants.fe(21752));
				// A list with two or more entries means a multi-connection window. A missing list
				// property, or a list of one or zero entries, still falls through to the single
				// connection.
				if (property2 != null && property2.GetValue(control, null) is List<UIConnectionInfo> list && list.Count > 1)
				{
					return null;
				}
				return property.GetValue(control, null) as UIConnectionInfo;
			}
			if (sqlScriptEditorControl.ConnectionInfoList != null && sqlScriptEditorControl.ConnectionInfoList.Count > 1)
			{
				return null;
			}
			return sqlScriptEditorControl.Connection;
		}
	}

	public UIConnectionGroupInfo ActiveConnectionGroup
	{
		get
		{
			if (FrameControl is SqlScriptEditorControl sqlScriptEditorControl)
			{
				return sqlScriptEditorControl.ConnectionInfoList;
			}
			return null;
		}
	}

	/// <summary>
	/// Reads a field from the document's control by reflection using numeric binding flags. The
	/// value must be an ICloneable. The string form of one of that object's own fields, with a
	/// fixed suffix appended, becomes the connection string of a new SqlConnection, which is not
	/// opened here.
	/// </summary>
	public IDbConnection GetWindowConnection(Window window)
	{
		Control control = GetDocumentControl(window.Document);
		if (control == null)
		{
			return null;
		}
		if (control.GetType().GetField(StringConstants.fe(21647), (BindingFlags)IntConstants.fi(25)) is FieldInfo fieldInfo)
		{
			if (!(fieldInfo.GetValue(control) is ICloneable cloneable))
			{
				return null;
			}
			return new SqlConnection(cloneable.GetType().GetField(StringConstants.fe(21656), (BindingFlags)IntConstants.fi(25)).GetValue(cloneable).ToString() + StringConstants.fe(21678));
		}
		return null;
	}

	public Window OpenNewScript(string fileName, UIConnectionInfo connectionInfo)
	{
		// When an open document already has this full name, it is activated and returned and no
		// second copy is opened.
		foreach (Document document in addIn.Dte.Documents)
		{
			if (document.FullName == fileName)
			{
				Window window = document.ActiveWindow;
				document.ActiveWindow.Activate();
				return window;
			}
		}
		IScriptFactory scriptFactory = ServiceLocator.ScriptFactory;
		if (scriptFactory == null)
		{
			return null;
		}
		OpenFileModeEnum openFileMode = scriptFactory.OpenFileMode;
		// Without a connection the factory's open mode is changed only for this call; the finally
		// block restores the saved mode even if creation throws.
		if (connectionInfo == null)
		{
			scriptFactory.OpenFileMode = (OpenFileModeEnum)IntConstants.fi(1);
		}
		try
		{
			scriptFactory.CreateNewScript(fileName, connectionInfo, null);
		}
		finally
		{
			scriptFactory.OpenFileMode = openFileMode;
		}
		// The new script is taken to be whichever document is active after creation.
		if (addIn.Dte.ActiveDocument == null)
		{
			return null;
		}
		Window activeWindow = addIn.Dte.ActiveDocument.ActiveWindow;
		if (activeWindow != null)
		{
			activeWindow.Activate();
		}
		return activeWindow;
	}

	public Window CreateBlankScript(UIConnectionInfo connectionInfo)
	{
		IScriptFactory scriptFactory = ServiceLocator.ScriptFactory;
		if (scriptFactory == null)
		{
			return null;
		}
		scriptFactory.CreateNewBlankScript((ScriptType)IntConstants.fi(0), connectionInfo, null);
		if (addIn.Dte.ActiveDocument == null)
		{
			return null;
		}
		Window activeWindow = addIn.Dte.ActiveDocument.ActiveWindow;
		activeWindow?.Activate();
		return activeWindow;
	}

	/// <summary>
	/// Reuses the connection of the window the factory reports as active, if there is one;
	/// otherwise the blank script opens with no connection.
	/// </summary>
	public Window CreateBlankScriptForCurrent()
	{
		IScriptFactory scriptFactory = ServiceLocator.ScriptFactory;
		if (scriptFactory == null)
		{
			return null;
		}
		if (scriptFactory.CurrentlyActiveWndConnectionInfo == null)
		{
			return CreateBlankScript(null);
		}
		return CreateBlankScript(scriptFactory.CurrentlyActiveWndConnectionInfo.UIConnectionInfo);
	}

	/// <summary>
	/// Asks the selection monitor for an element value by id; null when the service is missing or
	/// the value is not a frame.
	/// </summary>
	public IVsWindowFrame ActiveWindowFrame
	{
		get
		{
			object currentElementValue = null;
			if (ServiceLocator.MonitorSelection == null)
			{
				return null;
			}
			ServiceLocator.MonitorSelection.GetCurrentElementValue((uint)IntConstants.fi(5), out currentElementValue);
			return currentElementValue as IVsWindowFrame;
		}
	}

	public IVsWindowFrame SelectedWindowFrame
	{
		get
		{
			object currentElementValue = null;
			if (ServiceLocator.MonitorSelection == null)
			{
				return null;
			}
			ServiceLocator.MonitorSelection.GetCurrentElementValue(1, out currentElementValue);
			return currentElementValue as IVsWindowFrame;
		}
	}

	/// <summary>
	/// Every lookup of connection, text view or status bar on the active window goes through here:
	/// a frame property is read into an object and cast to a WinForms Control, or null.
	/// </summary>
	public Control FrameControl
	{
		get
		{
			IVsWindowFrame vsWindowFrame = ActiveWindowFrame;
			if (vsWindowFrame == null)
			{
				return null;
			}
			vsWindowFrame.GetProperty(IntConstants.fi(179), out var pvar);
			return pvar as Control;
		}
	}

	/// <summary>
	/// Only code windows expose a last active view; any other control gives null.
	/// </summary>
	public IVsTextView ActiveTextView
	{
		get
		{
			Control control = FrameControl;
			IVsTextView lastActiveView = null;
			if (control is IVsCodeWindow)
			{
				((IVsCodeWindow)control).GetLastActiveView(out lastActiveView);
			}
			return lastActiveView;
		}
	}

	public StatusStrip StatusBar
	{
		get
		{
			// Searches only the direct child controls and takes the first StatusStrip found;
			// nested strips are not found.
			return FrameControl?.Controls.OfType<StatusStrip>().FirstOrDefault();
		}
	}

	/// <summary>
	/// Reverse lookup that scans every open document and compares, by reference, the last active
	/// view of each hosted code window with the given view. Only that one view per code window is
	/// checked. Any exception during the scan gives null.
	/// </summary>
	public Document GetDocumentForView(IVsTextView textView)
	{
		object pvar = null;
		if (textView != null)
		{
			try
			{
				foreach (Document document in addIn.Dte.Documents)
				{
					IVsWindowFrame vsWindowFrame = GetDocumentFrame(document);
					if (vsWindowFrame == null)
					{
						continue;
					}
					vsWindowFrame.GetProperty(IntConstants.fi(179), out pvar);
					if (pvar is IVsCodeWindow)
					{
						IVsTextView lastActiveView = null;
						((IVsCodeWindow)pvar).GetLastActiveView(out lastActiveView);
						if (textView == lastActiveView)
						{
							return document;
						}
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}
		return null;
	}

	/// <summary>
	/// The frame must be the concrete WindowFrame type; a frame of any other implementation gives
	/// null.
	/// </summary>
	public Control GetDocumentControl(Document document)
	{
		WindowFrame windowFrame = GetDocumentFrame(document) as WindowFrame;
		if (windowFrame == null)
		{
			return null;
		}
		windowFrame.GetProperty(IntConstants.fi(179), out var pvar);
		return pvar as Control;
	}

	public IVsTextView GetTextView(Document document)
	{
		Control control = GetDocumentControl(document);
		IVsTextView lastActiveView = null;
		if (control is IVsCodeWindow)
		{
			((IVsCodeWindow)control).GetLastActiveView(out lastActiveView);
		}
		return lastActiveView;
	}

	/// <summary>
	/// Finds the open document whose frame hosts this exact control instance, comparing by
	/// reference; a null control or an exception during the scan gives null.
	/// </summary>
	public Document GetDocumentForControl(Control control)
	{
		if (control == null)
		{
			return null;
		}
		try
		{
			foreach (Document document in addIn.Dte.Documents)
			{
				IVsWindowFrame vsWindowFrame = GetDocumentFrame(document);
				if (vsWindowFrame == null)
				{
					continue;
				}
				vsWindowFrame.GetProperty(IntConstants.fi(179), out var pvar);
				if (pvar == control)
				{
					return document;
				}
			}
			return null;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Goes from the component model service to the editor adapter factory to map the text view
	/// interface onto its WPF view.
	/// </summary>
	public IWpfTextView GetWpfTextView2(IVsTextView textView)
	{
		IComponentModel componentModel = (IComponentModel)ServiceCache.ServiceProvider.GetService(typeof(SComponentModel));
		return componentModel.GetService<IVsEditorAdaptersFactoryService>().GetWpfTextView(textView);
	}
}
