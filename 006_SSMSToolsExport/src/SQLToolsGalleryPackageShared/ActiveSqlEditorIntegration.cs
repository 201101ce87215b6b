/*
 * EditorEventBinder relays editor events to callbacks that callers register. Its constructor
 * subscribes setupEditor to document events. For each SQL script editor, setupEditor calls the
 * editor's non-public IntellisenseParser method and hooks the parserInvalidated and
 * ConnectionChanged events on the returned object. parserInvalidated runs every Callback added
 * through AddCallback. ConnectionChanged goes to ConnectionInfo, which gets a text view from the
 * sender and passes it to every TextViewCallback added through AddTextViewCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using System.Windows.Forms;

public class EditorEventBinder
{
	AddInConnector gp;
	List<Callback> connectChangedDele;
	public delegate void Callback();
	public delegate void TextViewCallback(Microsoft.VisualStudio.TextManager.Interop.IVsTextView TextView);

	List<TextViewCallback> sqlEditorChangedDele;
	System.Reflection.MethodInfo invokeMethod;
	public EditorEventBinder(AddInConnector gp)
	{
		this.gp = gp;

		gp.StatusBar.SubscribeDocumentEvents(null, new DocumentEventBroker.DocumentPredicate(setupEditor), null, null);
		connectChangedDele = new List<Callback>();
		sqlEditorChangedDele = new List<TextViewCallback>();
		invokeMethod = typeof(SqlScriptEditorControl).GetMethod("IntellisenseParser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
	}
	/// <summary>
	/// Returns false when the document's control is not a SqlScriptEditorControl. Otherwise it
	/// returns true after trying to hook both events.
	/// </summary>
	bool setupEditor(Document doc)
	{
		Control c = gp.StatusBar.GetDocumentControl(doc);
		SqlScriptEditorControl sc = c as SqlScriptEditorControl;
		if (sc == null)
			return false;

		object va = invokeMethod.Invoke(sc, null);

		// Events are looked up by name with both public and non-public flags. An event that is not
		// found is skipped rather than treated as an error.
		var e = va.GetType().GetEvent("parserInvalidated", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		if (e != null)
		{
			// The handler is found by its method name on this class, so renaming parserInvalidated
			// or ConnectionInfo breaks this binding. CreateDelegate throws if the method's
			// signature does not fit the event's handler type.
			var del = Delegate.CreateDelegate(e.EventHandlerType, this, typeof(EditorEventBinder).GetMethod("parserInvalidated", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
			e.AddEventHandler(va, del);
		}

		var e2 = va.GetType().GetEvent("ConnectionChanged", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		if (e2 != null)
		{
			var del2 = Delegate.CreateDelegate(e2.EventHandlerType, this, typeof(EditorEventBinder).GetMethod("ConnectionInfo", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
			e2.AddEventHandler(va, del2);
		}

		return true;
	}


	void parserInvalidated(object sender, EventArgs arg)
	{
		foreach (Callback dele in connectChangedDele)
			dele();
	}

	void ConnectionInfo(object sender, EventArgs arg)
	{
		// Reads the sender's private field named e by reflection. If the field does not hold an
		// ITextSpan, or its TextView is not an IVsTextView, no callback runs.
		var e = sender.GetType().GetField("e", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(sender) as Microsoft.SqlServer.Management.QueryExecution.ITextSpan;
		if (e == null)
			return;
		Microsoft.VisualStudio.TextManager.Interop.IVsTextView view = e.TextView as Microsoft.VisualStudio.TextManager.Interop.IVsTextView;
		if (view == null)
			return;
		foreach (TextViewCallback dele in sqlEditorChangedDele)
			dele(view);

	}

	/// <summary>
	/// Contains uses delegate equality, so the same method on the same target is registered only
	/// once.
	/// </summary>
	public void AddCallback(Callback d)
	{
		if (!connectChangedDele.Contains(d))
			connectChangedDele.Add(d);
	}

	public void AddTextViewCallback(TextViewCallback d)
	{
		if (!sqlEditorChangedDele.Contains(d))
			sqlEditorChangedDele.Add(d);
	}
}
