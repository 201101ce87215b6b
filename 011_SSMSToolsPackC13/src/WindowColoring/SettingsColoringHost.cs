/*
 * Keeps a table of per-server strip coloring entries built from parallel string lists in
 * WindowColoringSettings, and styles document tab borders to match each document's header.
 * UpdateStripColorInfo pads the lists with defaults, rebuilds _stripColorInfo keyed by upper-cased
 * server name, then refreshes the tool windows and both colorizers; the background load worker and
 * an OK from the edit dialog both lead to it. UpdateTextViewHost finds the GroupHeaderControl
 * inside a document's control, clears its selected flag and queues a tab animation for it.
 * AnimateBotBorderColor walks the WPF visual tree from the document's frame view to its tab item
 * and sets that tab's border from the header's back color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.WindowColoring;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;

[ComVisible(false)]
public partial class SettingsColoringHost : CaptureBase
{
	private delegate void ControlAction(Control control);

	/// <summary>
	/// Clear is called on this without a null check, so it has to be assigned before
	/// UpdateStripColorInfo runs.
	/// </summary>
	SortedList<string, PanelSpec> _stripColorInfo = null;

	/// <summary>
	/// While this is false, AnimateBotBorderColor leaves every tab untouched.
	/// </summary>
	bool isWorking = false;
	ExplorerTreeColorizer _cwm = null;
	ExplorerTreeColorizer _overViewMarginCW = null;

	static SettingsColoringHost()
	{
		// Set once per type, before any instance reads the settings.
		WindowColoringSettings.a().Context[StringTable.Get(30088)] = StringTable.Get(30099);
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			return WindowColoringSettings.a();
		}
	}

	private void SelectActiveHeader()
	{
		// With the tab animation setting off, header selection is never changed.
		if (!WindowColoringSettings.a().ShowExecAnimationOnTab)
		{
			return;
		}
		Control control = base.Host.Shell.ActiveControl;
		if (null == control)
		{
			return;
		}
		GroupHeaderControl header = FindStatusBarUIElement(control);
		if (null == header)
		{
			return;
		}
		header.SetSelected(true);
	}

	private void UpdateTextViewHost(IVsTextView sender)
	{
		if (!WindowColoringSettings.a().ShowExecAnimationOnTab)
		{
			return;
		}
		EnvDTE.Document document = base.Host.Shell.GetDocument(sender);
		if (null == document)
		{
			return;
		}
		Control control = base.Host.Shell.GetDocumentControl(document);
		if (null == control)
		{
			return;
		}
		GroupHeaderControl namedElementFromContainer = FindStatusBarUIElement(control);
		if (null == namedElementFromContainer)
		{
			return;
		}
		// The header is deselected before the animation is queued.
		namedElementFromContainer.SetSelected(false);
		QueueTabAnimation(namedElementFromContainer, document);
	}

	internal SortedList<string, PanelSpec> GetEntries()
	{
		return this._stripColorInfo;
	}

	private void CommandEvents_AfterExecute(string guid, int id, ref object customIn, ref object customOut)
	{
		// Every completed command refreshes the tool windows.
		this.UpdateToolWindows(null);
	}

	private void LoadWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		PrepareColoring();
		UpdateStripColorInfo();
	}

	private void UpdateStripColorInfo()
	{
		this._stripColorInfo.Clear();
		// Used only to pick default colors for newly padded entries.
		Random random = new Random(DateTime.Now.Millisecond);
		int num = 1;
		for (int i = 0; i < WindowColoringSettings.a().ServerName.Count; i++)
		{
			string text = WindowColoringSettings.a().ServerName[i];
			// Duplicates get a shared counter prefix. For example, with "srv", "SRV", "Srv" the
			// keys become "SRV", "(1) - SRV" and "(2) - SRV".
			if (this._stripColorInfo.ContainsKey(text.ToUpper()))
			{
				text = string.Format("({0}) - {1}", num, text);
				num++;
			}
			// Pads each parallel list so index i exists: not regex, enabled, docked top, a random
			// color, empty text and black text. These additions write into the settings lists.
			if (WindowColoringSettings.a().StripIsRegex.Count <= i)
			{
				WindowColoringSettings.a().StripIsRegex.Add(bool.FalseString);
			}
			if (WindowColoringSettings.a().ColoringEnabled.Count <= i)
			{
				WindowColoringSettings.a().ColoringEnabled.Add(bool.TrueString);
			}
			if (WindowColoringSettings.a().StripDock.Count <= i)
			{
				WindowColoringSettings.a().StripDock.Add(((int)DockStyle.Top).ToString());
			}
			if (WindowColoringSettings.a().StripColor.Count <= i)
			{
				// Each channel is 0 to 29, so a default strip is nearly black; it is stored as the
				// ARGB integer in string form.
				WindowColoringSettings.a().StripColor.Add(Color.FromArgb(random.Next(0, 30), random.Next(0, 30), random.Next(0, 30)).ToArgb().ToString());
			}
			if (WindowColoringSettings.a().CustomText.Count <= i)
			{
				WindowColoringSettings.a().CustomText.Add("");
			}
			if (WindowColoringSettings.a().CustomTextColor.Count <= i)
			{
				WindowColoringSettings.a().CustomTextColor.Add(Color.Black.ToArgb().ToString());
			}
			// The Convert calls throw if a stored string is not a valid bool or integer.
			PanelSpec value = new PanelSpec(text,
				System.Convert.ToBoolean(WindowColoringSettings.a().StripIsRegex[i]),
				System.Convert.ToBoolean(WindowColoringSettings.a().ColoringEnabled[i]),
				System.Convert.ToInt32(WindowColoringSettings.a().StripDock[i]),
				Color.FromArgb(System.Convert.ToInt32(WindowColoringSettings.a().StripColor[i])),
				WindowColoringSettings.a().CustomText[i],
				Color.FromArgb(System.Convert.ToInt32(WindowColoringSettings.a().CustomTextColor[i])));
			this._stripColorInfo.Add(text.ToUpper(), value);
		}
		this.UpdateToolWindows(null);
		if (this._cwm != null)
		{
			this._cwm.Refresh();
		}
		if (this._overViewMarginCW != null)
		{
			this._overViewMarginCW.Refresh();
		}
	}

	private GroupHeaderControl FindStatusBarUIElement(Control container)
	{
	    // Looks only at direct children, starting from the highest index, and returns the first
	    // header found.
	    for (var i = container.Controls.Count - 1; i >= 0; i--)
	    {
	        Control control = container.Controls[i];
	        if (!(control is GroupHeaderControl)) continue;
	        return (GroupHeaderControl)control;
	    }

	    return null;
	}

	private void AnimateBotBorderColor(GroupHeaderControl statusBar, EnvDTE.Document document)
	{
		// Does nothing until isWorking is set, or when there is no document or header.
		if (!isWorking || document == null || statusBar == null)
		{
			return;
		}
		if (base.Host.Shell.GetCodeWindow(document) == null)
		{
			return;
		}
		if (!(document.ActiveWindow is Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase))
		{
			return;
		}
		Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame windowFrame = base.Host.Shell.GetWindowFrame(document.ActiveWindow) as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
		Microsoft.VisualStudio.PlatformUI.Shell.View view = windowFrame.FrameView;
		if (view == null)
		{
			return;
		}
		// Finds the tab again when none is cached or the cached one is no longer in the visual
		// tree.
		if (statusBar.GetSelectedTab() == null || VisualTreeHelper.GetParent(statusBar.GetSelectedTab()) == null)
		{
			statusBar.SetSelectedTab(null);
			// Starts from the parent of the view's content and climbs to the nearest Grid, which
			// holds the DockTarget panels.
			DependencyObject content = VisualTreeHelper.GetParent(view.Content as DependencyObject);
			if (content == null)
			{
				return;
			}
			Grid grid = GetParentGrid(content);
			if (grid == null)
			{
				return;
			}
			// A loop, not lambdas over DockTarget: a compiler-made delegate field of a WPF type keeps the assembly's
			// GetTypes from loading under Mono (009's plan analyser lists the assembly's rules by GetTypes).
			IEnumerable<GroupControlTabItem> source2 = null;
			foreach (DockTarget targetContainer in grid.Children.OfType<DockTarget>())
			{
				if (targetContainer.Child is ReorderTabPanel panel)
				{
					source2 = panel.Children.OfType<GroupControlTabItem>();
					break;
				}
			}
			if (source2 == null)
			{
				return;
			}
			List<GroupControlTabItem> list;
			list = source2.ToList<GroupControlTabItem>();
			if (list != null)
			{
				GroupControlTabItem groupControlTabItem =
					list.Where(tabItem => tabItem.DataContext == (object)view).FirstOrDefault();
				if (groupControlTabItem == null)
				{
					return;
				}
				statusBar.SetSelectedTab(groupControlTabItem);
			}
		}
		if (statusBar.GetSelectedTab() == null)
		{
			return;
		}
		if (VisualTreeHelper.GetChildrenCount(statusBar.GetSelectedTab()) == 0)
		{
			return;
		}
		// The border is taken as the first child of the tab's first visual child.
		DependencyObject child = VisualTreeHelper.GetChild(statusBar.GetSelectedTab(), 0);
		if (VisualTreeHelper.GetChildrenCount(child) == 0)
		{
			return;
		}
		Border border = VisualTreeHelper.GetChild(child, 0) as Border;
		if (statusBar.Visible)
		{
			// Converts the header's System.Drawing color to a WPF color with the same ARGB values.
			System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(statusBar.GetBackColor().A, statusBar.GetBackColor().R, statusBar.GetBackColor().G,
				statusBar.GetBackColor().B);

			if (WindowColoringSettings.a().ShowExecAnimationOnTab && statusBar.IsSelected())
			{
				// Pulse effect: the stop at offset 0 animates from this dark color to the header
				// color over 3 seconds, then reverses, forever. The other stop keeps the header
				// color at offset 2.0.
				System.Windows.Media.Color color2 = System.Windows.Media.Color.FromRgb(30, 31, 32);
				LinearGradientBrush pBulb;
				GradientStop value;
				GradientStop value2;
				ColorAnimation animation;

				pBulb = new LinearGradientBrush();
				value = new GradientStop(color, 2.0);
				value2 = new GradientStop(color2, 0.0);
				pBulb.GradientStops.Add(value);
				pBulb.GradientStops.Add(value2);
				border.BorderBrush = pBulb;
				// The top edge is 4 units thick and the other edges are 2.
				border.BorderThickness = new Thickness(2.0, 4.0, 2.0, 2.0);
				animation = new ColorAnimation();
				animation.From = new Nullable<System.Windows.Media.Color>(color2);
				animation.To = new Nullable<System.Windows.Media.Color>(color);
				animation.Duration = TimeSpan.FromSeconds(3);
				animation.AutoReverse = true;
				animation.RepeatBehavior = RepeatBehavior.Forever;
				value2.BeginAnimation(GradientStop.ColorProperty, animation);
			}
			else
			{
				var brush = new SolidColorBrush(color);
				border.BorderBrush = brush;

				border.BorderThickness = new Thickness(2.0, 4.0, 2.0, 2.0);
			}
		}
		else
		{
			// When the header is hidden, the local border values are cleared so the tab returns to
			// its styled look.
			border.ClearValue(System.Windows.Controls.Control.BorderBrushProperty);
			border.ClearValue(System.Windows.Controls.Control.BorderThicknessProperty);
		}
	}

	/// <summary>
	/// Returns the child itself if it is a Grid; otherwise climbs the visual parents to the nearest
	/// Grid, or returns null at the root.
	/// </summary>
	private Grid GetParentGrid(DependencyObject child)
	{
	    var parentObject = child as Grid;
	    while (!(parentObject != null))
	    {
	        child = VisualTreeHelper.GetParent(child);
	        if (child == null)
	        {
	            return null;
	        }
	        parentObject = child as Grid;
	    }
	    return parentObject;
	}

	/// <summary>
	/// Shows the edit dialog modally. Only an OK result rebuilds the entries and returns true, and
	/// the dialog is disposed in either case.
	/// </summary>
	private bool DoEditColor()
	{
		bool result;

		var dialog = new GridTrackedControl();

		try
		{
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				result = false;
				return result;
			}
			UpdateStripColorInfo();
		}
		finally
		{
			if (dialog != null)
			{
				((IDisposable)dialog).Dispose();
			}
		}
		result = true;

		return result;
	}
}
