/*
 * Implements the find, rename and sort commands bound in AddDocumentTabMenuItems. Each one does
 * nothing and returns false unless the EdPlus settings are enabled. Find and rename show modal
 * dialogs centred on the mouse cursor. Rename sets the title control Tag, which makes the
 * auto-rename methods leave that tab alone afterwards. Sort collects DAX and MDX query tabs,
 * orders them with SortTabsByOrder, then moves them to the front of the tab well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell.Interop;
using SSMSToolsPackFeatures.EdPlus;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;
using ViewManager = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager;
using DockOperations = Microsoft.VisualStudio.PlatformUI.Shell.DockOperations;
using Window = EnvDTE.Window;

internal sealed partial class C12TabManager
{
	private bool ShowFindTabModal()
	{
		bool showModal = C12EdPlusSettings.GetInstance().Enabled;
		if (!showModal)
			return false;

		// Tool windows are excluded, so only document windows can be picked.
		List<Window> windows = Enumerable.OfType<Window>(Host.Package.DTE.Windows)
			.Where(w => !w.Kind.Equals(LiteralKind.Tool, StringComparison.CurrentCultureIgnoreCase)).ToList();
		string captionToReveal = Host.Package.DTE.ActiveWindow.Caption;

		using (var lookupForm = new LookupForm(windows.Select(w => w.Caption).ToList(), captionToReveal))
		{
			// Centres the dialog on the mouse pointer.
			lookupForm.Location = new Point(Cursor.Position.X - lookupForm.Width / 2, Cursor.Position.Y - lookupForm.Height / 2);
			if (lookupForm.ShowDialog(C12Link.MainWindow) != DialogResult.OK)
			{
				return false;
			}

			captionToReveal = lookupForm.GetSelectedValue();
		}

		// The choice is matched back by caption, so when two windows share a caption the first one
		// in the list is activated.
		var doc = windows.FirstOrDefault(w => w.Caption == captionToReveal);
		if (doc == null) return false;

		doc.Activate();
		return true;
	}

	private bool ShowRenameTabModal()
	{
		bool showModal = C12EdPlusSettings.GetInstance().Enabled;
		if (!showModal)
		{
			return false;
		}
		var currentView = ViewManager.Instance.ActiveView; // ActiveView may change over time
		if (currentView == null)
		{
			return false;
		}

		// The other visible tabs in the same group are passed to the dialog, excluding the tab
		// being renamed.
		var windowCaptions = Enumerable.OfType<View>(currentView.Parent.VisibleChildren)
			.Where(v => v != currentView)
			.Select(v => v.Title.ToString())
			.ToList();

		var viewFrame = currentView.Title as WindowFrameTitle;
		string activeWindowCaption = viewFrame.Title;

		using (var formRenameTab = new WordCheckDialog(activeWindowCaption, windowCaptions))
		{
			formRenameTab.Location = new Point(Cursor.Position.X - formRenameTab.Width / 2, Cursor.Position.Y - formRenameTab.Height / 2);
			if (formRenameTab.ShowDialog(C12Link.MainWindow) != DialogResult.OK)
			{
				return false;
			}

			// An unchanged or blank name is treated as a cancel and nothing is written.
			if (formRenameTab.InputText == activeWindowCaption || string.IsNullOrWhiteSpace(formRenameTab.InputText))
			{
				return false;
			}

			viewFrame.AnnotatedTitle = formRenameTab.InputText;
			viewFrame.Title = formRenameTab.InputText;

			Control titleControl = Host.Editor.TitleControl;
			if (titleControl != null)
				titleControl.Tag = formRenameTab.InputText;

			EdPlusFeatures.SetWindowFrameName(Host.Editor.CurrentFrame as WindowFrame, formRenameTab.InputText);
		}

		return true;
	}

	private bool SortTabs()
	{
		bool showModal = C12EdPlusSettings.GetInstance().Enabled;
		if (!showModal)
		{
			return false;
		}

		// The view active before the tabs move is saved so it can be selected again at the end.
		View window = ViewManager.Instance.ActiveView;
		var windows = new List<QueryTabState>();

		foreach (Window item in Enumerable.OfType<Window>(Host.Package.DTE.Windows)
			.Where(w => w.Kind.Equals(LiteralKind.Document, StringComparison.CurrentCultureIgnoreCase)).ToList())
		{
			TextDocument textDocument = C12Link.GetTextDocument(item);
			if (textDocument == null)
			{
				continue;
			}

			// Only DAX and MDX query documents take part, and other documents keep their
			// positions.
			if (!textDocument.Language.Equals(LiteralLanguage.DaxQuery, StringComparison.CurrentCultureIgnoreCase) &&
			    !textDocument.Language.Equals(LiteralLanguage.MdxQuery, StringComparison.CurrentCultureIgnoreCase))
			{
				continue;
			}

			IVsWindowFrame windowFrame = Host.Editor.GetWindowFrame(item);
			UIConnectionInfo uiConnectionInfo = Host.Editor.GetConnectionInfo(windowFrame);

			// Tabs whose frame is not a WindowFrame are left out, because moving a tab needs its
			// FrameView.
			if (windowFrame is WindowFrame windowFrame2)
				windows.Add(new QueryTabState
				{
					Title = item.Caption, Connection = uiConnectionInfo, View = windowFrame2.FrameView
				});
		}

		// Each comma-separated entry contributes only its first word, so "connections
		// asc,connectionsname desc,server" gives the keys connections, connectionsname and server.
		var tabNames = C12EdPlusSettings.GetInstance().TabSortingOrder.Split(',').Select(s => s.Split(' ').First()).ToList();

		windows = SortTabsByOrder(windows.AsQueryable(), tabNames);
		// Moving tabs to index 0 from last to first leaves them in sorted order. For sorted A, B,
		// C the moves place C, then B, then A at the front, giving A B C.
		for (int i = windows.Count - 1; i >= 0; i--)
		{
			DockOperations.MoveTab(windows[i].View, 0);
		}
		window.Parent.SelectedElement = window;
		return true;
	}
}
