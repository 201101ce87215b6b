/*
 * Builds per-server window coloring rules from the parallel string lists in
 * WindowColoringSettings, and paints the WPF tab of a query window while its query runs. LoadRules
 * fills missing list entries with defaults, keys each rule by upper-cased server name and then
 * refreshes all windows and both server tree hosts. EnableTabAnimation marks the active query
 * window's tab header as selected, and DisableTabAnimation clears that mark and queues an update.
 * UpdateTabAnimation finds the tab item through the visual tree and gives it a pulsing gradient
 * border, a solid border or its default look.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Animation;
using EnvDTE;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Platform.WindowManagement.DTE;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.WindowColoring;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class WindowColoringController : Quadruple
{
    /// <summary>
    /// Keyed by upper-cased server name, so lookups ignore case; a repeated name is stored under a
    /// renamed key.
    /// </summary>
    SortedList<string, ThemeSpec> _mColorDefinitions;
    /// <summary>
    /// UpdateTabAnimation does nothing unless this is true.
    /// </summary>
    bool _dragging;
    TreeRefreshHost _objectExplorerHost;
    RegisteredServersTreeHost _registeredServersHost;

    static WindowColoringController()
    {
        // Runs once, before any instance member reads the settings, so every load and save sees
        // this context entry.
        WindowColoringSettings.Default.Context["ConfigType"] = "WindowColoring";
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return WindowColoringSettings.Default;
        }
    }

    private void EnableTabAnimation()
    {
        if (!WindowColoringSettings.Default.ShowExecAnimationOnTab)
            return;
        Control queryWindow = Owner.DteFeature.ActiveQueryControl;
        if (queryWindow == null)
            return;
        GroupTabHeader tabHeader = FindTabHeader(queryWindow);
        if (tabHeader == null)
            return;

        tabHeader.SetSelected(true);
    }

    private void DisableTabAnimation(IVsTextView pView)
    {
        if (!WindowColoringSettings.Default.ShowExecAnimationOnTab)
            return;

        EnvDTE.Document doc = Owner.DteFeature.GetDocumentForView(pView);
        if (doc == null)
            return;

        Control queryWindow = Owner.DteFeature.GetQueryControl(doc);
        if (queryWindow == null)
            return;

        GroupTabHeader tabHeader = FindTabHeader(queryWindow);
        if (tabHeader == null)
            return;

        tabHeader.SetSelected(false);
        QueueTabUpdate(tabHeader, doc);
    }

    /// <summary>
    /// Returns the same list that LoadRules clears and refills, so a caller holding it sees later
    /// reloads.
    /// </summary>
    internal SortedList<string, ThemeSpec> GetRules()
    {
        return _mColorDefinitions;
    }

    /// <summary>
    /// Any executed command repaints every window; null is passed as the target, as in LoadRules.
    /// </summary>
    private void CommandEvents_AfterExecute(string guid, int id, ref object customIn, ref object customOut)
    {
        RefreshAllWindows(null);
    }

    private void LoadWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        // Settings must be initialized before ReloadRules reads their lists.
        InitializeSettings();
        ReloadRules();
    }

    private void ReloadRules()
    {
        LoadRules(false);
    }

    private void LoadRules(bool forceReload)
    {
        _mColorDefinitions.Clear();

        DateTime now = DateTime.Now;
        // The seed comes only from the current millisecond, so the colors picked for missing
        // entries change from load to load.
        Random random = new Random(now.Millisecond);
        int duplicateIndex = 1;
        WindowColoringSettings settings = WindowColoringSettings.Default;

        for (int i = 0; i < settings.ServerName.Count; i++)
        {
            string serverName = settings.ServerName[i];
            // The check is case-insensitive because keys are upper-cased; for "srv" then "SRV",
            // the second is renamed with index 1, and the next duplicate gets 2.
            if (_mColorDefinitions.ContainsKey(serverName.ToUpper()))
            {
                serverName = string.Format(StringLookup.Get(9115), duplicateIndex, serverName);
                duplicateIndex++;
            }

            // The lists are parallel and indexed by i; padding each short list here keeps every
            // index below valid and writes the defaults back into the settings.
            if (settings.StripIsRegex.Count <= i)
                settings.StripIsRegex.Add(bool.FalseString);
            if (settings.ColoringEnabled.Count <= i)
                settings.ColoringEnabled.Add(bool.TrueString);
            if (settings.StripDock.Count <= i)
                settings.StripDock.Add(StringLookup.Get(9068));
            if (settings.StripColor.Count <= i)
            {
                // Next(0, 36) excludes 36, so each channel is 0..35 and the alpha is opaque,
                // giving a very dark random strip color.
                System.Drawing.Color randomColor = System.Drawing.Color.FromArgb(random.Next(0, 36), random.Next(0, 36), random.Next(0, 36));
                // Colors are stored as the decimal string of the ARGB integer, which is the form
                // FromArgb parses back below.
                settings.StripColor.Add(randomColor.ToArgb().ToString());
            }
            if (settings.CustomText.Count <= i)
                settings.CustomText.Add("");
            if (settings.CustomTextColor.Count <= i)
                settings.CustomTextColor.Add(System.Drawing.Color.Black.ToArgb().ToString());

            // Convert throws if a stored value is not a valid boolean or integer string, so a bad
            // entry stops the load.
            ThemeSpec definition = new ThemeSpec(
                serverName,
                Convert.ToBoolean(settings.StripIsRegex[i]),
                Convert.ToBoolean(settings.ColoringEnabled[i]),
                Convert.ToInt32(settings.StripDock[i]),
                System.Drawing.Color.FromArgb(Convert.ToInt32(settings.StripColor[i])),
                settings.CustomText[i],
                System.Drawing.Color.FromArgb(Convert.ToInt32(settings.CustomTextColor[i])));
            _mColorDefinitions.Add(serverName.ToUpper(), definition);
        }

        // Windows and trees are refreshed only after the whole rule list has been rebuilt.
        RefreshAllWindows(null);

        if (_objectExplorerHost != null)
            _objectExplorerHost.Refresh();
        if (_registeredServersHost != null)
            _registeredServersHost.Refresh();
    }

    private GroupTabHeader FindTabHeader(Control queryWindow)
    {
        // Walks the child controls from last to first, so the last-added header wins if there are
        // several.
        for (int i = queryWindow.Controls.Count - 1; i >= 0; i--)
        {
            Control c = queryWindow.Controls[i];
            if (c is GroupTabHeader)
                return c as GroupTabHeader;
        }

        return null;
    }

    private void UpdateTabAnimation(GroupTabHeader tabAnimation, EnvDTE.Document doc)
    {
        if (!_dragging || doc == null || tabAnimation == null)
            return;

        if (Owner.DteFeature.GetQueryWindow(doc) == null)
            return;
        if (!(doc.ActiveWindow is WindowBase))
            return;

        WindowFrame windowFrame = Owner.DteFeature.GetWindowFrame(doc.ActiveWindow) as WindowFrame;
        Microsoft.VisualStudio.PlatformUI.Shell.View frameView = windowFrame.FrameView;
        if (frameView == null)
            return;

        // The cached tab item is looked up again when it is missing or detached from the visual
        // tree, meaning it has no parent.
        if (tabAnimation.GetTabItem() == null || VisualTreeHelper.GetParent(tabAnimation.GetTabItem()) == null)
        {
            tabAnimation.SetTabItem(null);

            // Step 2 of 3: Find the grid which contains all tab groups (hopefully the correct grid)
            var grandpa = VisualTreeHelper.GetParent(frameView.Content as DependencyObject);
            if (grandpa == null)
                return;
            var dockHost = FindParentGrid(grandpa);
            if (dockHost == null)
                return;
            // Only the first DockTarget whose child is a ReorderTabPanel is searched, and its
            // GroupControlTabItem children are the candidates.
            var tabTargets = dockHost.Children.OfType<DockTarget>().Where(dt => dt.Child is ReorderTabPanel).Select(dt => (dt.Child as ReorderTabPanel).Children.OfType<GroupControlTabItem>()).FirstOrDefault();
            if (tabTargets == null)
                return;
            // Step 3 of 3: Look up the tab group control item which has the frame view that we defined our animation for
            var tabGroups = tabTargets.ToList();
            if (tabGroups != null)
            {
                // The tab belonging to this document is the one whose DataContext is the frame's
                // view.
                var tabGroup = tabGroups.Where(tb => tb.DataContext == frameView).FirstOrDefault();
                if (tabGroup == null)
                    return;

                tabAnimation.SetTabItem(tabGroup);
            }
        }

        if (tabAnimation.GetTabItem() == null)
            return;

        if (VisualTreeHelper.GetChildrenCount(tabAnimation.GetTabItem()) == 0)
            return;

        // The border is expected as the first child of the tab item's first child; any other
        // template layout leaves gtiBorder null.
        DependencyObject opacityMaskContainer = VisualTreeHelper.GetChild(tabAnimation.GetTabItem(), 0);
        if (VisualTreeHelper.GetChildrenCount(opacityMaskContainer) == 0)
            return;

        System.Windows.Controls.Border gtiBorder = VisualTreeHelper.GetChild(opacityMaskContainer, 0) as System.Windows.Controls.Border;

        // First update the animation colors
        if (tabAnimation.Visible)
        {
            // Converts the header's back color channel by channel into a WPF color.
            Color colorTo = Color.FromArgb(tabAnimation.GetBackColor().A, tabAnimation.GetBackColor().R, tabAnimation.GetBackColor().G, tabAnimation.GetBackColor().B);

            if (WindowColoringSettings.Default.ShowExecAnimationOnTab && tabAnimation.GetSelected())
            {
                // Fixed dark gray start color for the pulse.
                Color colorFrom = Color.FromRgb(36, 37, 38);

                GradientStop from = new GradientStop(colorFrom, 0.0); // Colors of animation
                // An offset of 2 lies past the brush end at 1, so the brush edge only reaches
                // about halfway from colorFrom to colorTo.
                GradientStop to = new GradientStop(colorTo, 2);

                LinearGradientBrush brush = new LinearGradientBrush(); // Gradient brush
                brush.GradientStops.Add(from);
                brush.GradientStops.Add(to);

                ColorAnimation ca = new ColorAnimation(); // Animation definition
                ca.From = colorFrom;
                ca.To = colorTo;
                ca.Duration = TimeSpan.FromSeconds(3);
                ca.AutoReverse = true;
                // Three seconds each way with auto-reverse gives a six-second pulse that runs
                // until the brush is replaced.
                ca.RepeatBehavior = RepeatBehavior.Forever;

                // Only the first stop's color is animated; the second stays at colorTo.
                from.BeginAnimation(GradientStop.ColorProperty, ca);

                gtiBorder.BorderBrush = brush;
                // The top edge is 4 units thick and the other edges 2.
                gtiBorder.BorderThickness = new Thickness(2, 4, 2, 2);
                return;
            }

            var solidBrush = new SolidColorBrush(colorTo);
            gtiBorder.BorderBrush = solidBrush;
            gtiBorder.BorderThickness = new Thickness(2, 4, 2, 2);
        }
        else
        {
            // If the tab header isn't visible restore the group tab item
            gtiBorder.ClearValue(System.Windows.Controls.Control.BorderBrushProperty);
            gtiBorder.ClearValue(System.Windows.Controls.Control.BorderThicknessProperty);
        }
    }

    private System.Windows.Controls.Grid FindParentGrid(DependencyObject element)
    {
        // Climbs the visual tree one parent at a time and returns the first Grid, or null at the
        // root.
        if (element is System.Windows.Controls.Grid)
            return element as System.Windows.Controls.Grid;

        element = VisualTreeHelper.GetParent(element);
        if (element == null)
            return null;

        return FindParentGrid(element);
    }

    private bool ShowSettingsDialog()
    {
        using (SettingsDialog3 dialog = new SettingsDialog3())
        {
            // Rules are reloaded only when the dialog ends with OK, and the return value reports
            // whether it did.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            ReloadRules();
        }

        return true;
    }
}
