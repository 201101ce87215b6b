/*
 * Colors the tab headers of document windows and keeps a sorted table of coloring rules built from
 * parallel settings lists. commitChangesForBlank rebuilds that table whenever the coloring dialog
 * is accepted, filling in defaults for any settings list shorter than the name list, and then
 * refreshes the two tree hosts. ChangeTabColor walks the WPF visual tree from a window's view to
 * its tab item and caches that item on the header control. It then sets a border brush on the tab:
 * a pulsing gradient while the header is active and the animation option is on, a solid color
 * otherwise, or the template's own values when the header is hidden. UpdateSlob and UpdateSlob2
 * switch a header's active flag on or off, and Init adds the Tools menu button that opens the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.WindowColoring;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class TabColorizer : Quad
{
    /// <summary>
    /// Rules keyed by the upper-cased name, so lookups ignore case. commitChangesForBlank clears
    /// and refills this same instance, and GetRules hands out that instance.
    /// </summary>
    private SortedList<string, ToolbarItem> serverDatabaseDict;

    /// <summary>
    /// While false, ChangeTabColor returns at once and leaves every tab as it is.
    /// </summary>
    private bool tabColoringReady;

    /// <summary>
    /// Refreshed after each rules rebuild, but only when it is not null.
    /// </summary>
    private ServerTreeHost controlsServerColoringRegistry;

    private ServerTreeHost controlsServerColoringCustom;

    /// <summary>
    /// Runs once, before the first instance is created, and writes a fixed entry into the shared
    /// settings context.
    /// </summary>
    static TabColorizer()
    {
        WindowColoringSettings.a().Context[StringTable.fi(7950)] = StringTable.fi(7952);
    }

    /// <summary>
    /// Marks the current window's header as active.
    /// </summary>
    private void UpdateSlob()
    {
        // only attempt this if user enabled
        if (!WindowColoringSettings.a().ShowExecAnimationOnTab)
        {
            return;
        }

        // ensure we have an active window control
        System.Windows.Forms.Control frameControl = base.b.y.j;
        if (frameControl == null)
        {
            return;
        }

        // get tab item and give it the execution style
        C12GroupHeaderControl executingStyle = this.GetExecutingStyle(frameControl);
        if (executingStyle == null)
        {
            return;
        }

        // Only sets the flag; unlike UpdateSlob2, no tab is recolored here.
        executingStyle.SetActive(true);
    }

    /// <summary>
    /// Marks the header of the window that holds the given view as inactive and recolors its tab.
    /// </summary>
    private void UpdateSlob2(IVsTextView pTextView)
    {
        // only attempt this if user enabled
        if (!WindowColoringSettings.a().ShowExecAnimationOnTab)
        {
            return;
        }

        // get window based on view
        EnvDTE.Document activeDoc = base.b.y.n(pTextView);
        if (activeDoc == null)
        {
            return;
        }

        System.Windows.Forms.Control frameControl = base.b.y.o(activeDoc);
        if (frameControl == null)
        {
            return;
        }

        // get tab item and give it the execution style
        C12GroupHeaderControl executingStyle = this.GetExecutingStyle(frameControl);
        if (executingStyle == null)
        {
            return;
        }

        // The header is made inactive before l runs, so anything l reads from it already sees the
        // inactive state.
        executingStyle.SetActive(false);
        this.l(executingStyle, activeDoc);
    }

    /// <summary>
    /// Returns the live list, not a copy, so later rebuilds show through to callers.
    /// </summary>
    internal SortedList<string, ToolbarItem> GetRules()
    {
        return this.serverDatabaseDict;
    }

    private void OnCommandExecuted(string guid, int id, ref object customIn, ref object customOut)
    {
        // Every argument is ignored; the handler only calls m with null.
        this.m(null);
    }

    private void CommitChangesForBlankCallback(object state, DoWorkEventArgs e)
    {
        // g runs before the rules are rebuilt.
        this.g();
        this.commitChangesForBlank();
    }

    /// <summary>
    /// Exposes the shared settings object returned by a().
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            return WindowColoringSettings.a();
        }
    }

    /// <summary>
    /// Change the color of the parent tab header.
    /// </summary>
    /// <param name="executingStyle">The group header control.</param>
    private void ChangeTabColor(C12GroupHeaderControl executingStyle, EnvDTE.Document activeDoc)
    {
        // ensure coloring is ready and the arguments were identified
        if (!this.tabColoringReady || activeDoc == null || executingStyle == null)
        {
            return;
        }

        // and ensure it belongs to a window
        if (base.b.y.p(activeDoc) == null)
        {
            return;
        }

        // ensure it maps to our Tab Item
        if ((activeDoc.ActiveWindow is Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase) == false)
        {
            // Only windows of the platform's WindowBase type go on; for any other window no frame
            // is looked up.
            return;
        }

        // The frame's FrameView is the View object that the matching tab item has as its
        // DataContext.
        var dxWinFrame = (base.b.y.d(activeDoc.ActiveWindow) as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame);
        View windowView = dxWinFrame.FrameView;
        if (windowView == null)
        {
            return;
        }

        DependencyObject parent;
        System.Windows.Controls.Grid dockTargetControlHost;
        IEnumerable<GroupControlTabItem> gctis;
        List<GroupControlTabItem> gcti;
        // The lookup is repeated only when no tab item is cached yet, or the cached one has no
        // visual parent because it has left the tree.
        if (executingStyle.GetTabItem() == null || VisualTreeHelper.GetParent(executingStyle.GetTabItem()) == null)
        {
            // The cache is cleared first, so any early return below leaves it null and the next
            // call searches again.
            executingStyle.SetTabItem(null);
            parent = VisualTreeHelper.GetParent(windowView.Content as DependencyObject);
            if (parent == null)
            {
                return;
            }

            // Climbs from the parent of the view's content to the nearest Grid; the starting
            // element counts if it is a Grid itself.
            dockTargetControlHost = GetParentGridOfType(parent);
            if (dockTargetControlHost == null)
            {
                return;
            }

            // Takes the first DockTarget child that wraps a ReorderTabPanel, and yields that
            // panel's GroupControlTabItem children; FirstOrDefault gives null when there is no
            // such DockTarget.
            gctis = dockTargetControlHost.Children.OfType<DockTarget>()
                .Where(x => x.Child is ReorderTabPanel)
                .Select(x => (x.Child as ReorderTabPanel).Children.OfType<GroupControlTabItem>())
                .FirstOrDefault();
            if (gctis == null)
            {
                return;
            }

            gcti = gctis.ToList();

            if (gcti != null)
            {
                // The right tab is the one whose DataContext is this same View object.
                GroupControlTabItem tstGcti = gcti
                    .Where(x => x.DataContext == windowView)
                    .FirstOrDefault();
                if (tstGcti == null)
                {
                    return;
                }

                executingStyle.SetTabItem(tstGcti);
            }
        }

        if (executingStyle.GetTabItem() == null)
        {
            return;
        }

        if ((VisualTreeHelper.GetChildrenCount(executingStyle.GetTabItem()) == 0))
        {
            return;
        }

        // The border is expected two levels down: the tab item's first visual child, then that
        // child's first child.
        DependencyObject toFindBorderIn = VisualTreeHelper.GetChild(executingStyle.GetTabItem(), 0);
        if ((VisualTreeHelper.GetChildrenCount(toFindBorderIn) == 0))
        {
            return;
        }

        Border tabivBorder = VisualTreeHelper.GetChild(toFindBorderIn, 0) as Border;
        if (executingStyle.Visible == false)
        {
            // ClearValue removes only the locally set values, so the brush and thickness from the
            // style or template come back.
            tabivBorder.ClearValue(System.Windows.Controls.Control.BorderBrushProperty);
            tabivBorder.ClearValue(System.Windows.Controls.Control.BorderThicknessProperty);
            return;
        }

        // Copies the A, R, G and B channels of the effective color into a WPF Color.
        System.Windows.Media.Color coloringColor = System.Windows.Media.Color.FromArgb(executingStyle.GetEffectiveColor().A, executingStyle.GetEffectiveColor().R, executingStyle.GetEffectiveColor().G, executingStyle.GetEffectiveColor().B);

        if (WindowColoringSettings.a().ShowExecAnimationOnTab)
        {
            if (executingStyle.IsActive())
            {
                // Light red that the pulse starts from.
                System.Windows.Media.Color toColor = System.Windows.Media.Color.FromRgb(255, 127, 127);
                LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                // The stop at offset 0 is animated and the stop at 0.5 stays fixed at the
                // configured color.
                GradientStop gradientStop0 = new GradientStop(toColor, 0);
                GradientStop gradientStop1 = new GradientStop(coloringColor, 0.5);
                ColorAnimation colorAnimation = new ColorAnimation();
                // From light red to the configured color in 1.5 s and back again; with AutoReverse
                // one full cycle takes 3 s, and it repeats forever.
                colorAnimation.RepeatBehavior = RepeatBehavior.Forever;
                colorAnimation.Duration = TimeSpan.FromSeconds(1.5);
                colorAnimation.AutoReverse = true;
                colorAnimation.To = coloringColor;
                colorAnimation.From = toColor;
                gradientStop0.BeginAnimation(GradientStop.ColorProperty, colorAnimation);
                linearGradientBrush.GradientStops.Add(gradientStop1);
                linearGradientBrush.GradientStops.Add(gradientStop0);
                tabivBorder.BorderBrush = linearGradientBrush;
                // The order is left, top, right, bottom, so the top edge is 3.5 wide and the other
                // edges 1.5; the solid branch below uses the same values.
                tabivBorder.BorderThickness = new Thickness(1.5, 3.5, 1.5, 1.5);
                return;
            }
        }

        // otherwise just set to the user configured color
        SolidColorBrush newBorderBrush = new SolidColorBrush(coloringColor);
        tabivBorder.BorderBrush = newBorderBrush;
        tabivBorder.BorderThickness = new Thickness(1.5, 3.5, 1.5, 1.5);
    }

    /// <summary>
    /// Get the nearest grid at or above the given element.
    /// </summary>
    /// <param name="currentElement">DependencyObject.</param>
    /// <returns>The control (or null).</returns>
    private System.Windows.Controls.Grid GetParentGridOfType(DependencyObject currentElement)
    {
        // Recursive: the recursion is as deep as the number of ancestors that are not Grids, and
        // it returns null once the root is passed without finding a Grid.
        System.Windows.Controls.Grid gridOut = currentElement as System.Windows.Controls.Grid;
        if (gridOut != null)
        {
            return currentElement as System.Windows.Controls.Grid;
        }

        DependencyObject parent = VisualTreeHelper.GetParent(currentElement);
        if (parent == null)
        {
            return null;
        }

        return this.GetParentGridOfType(parent);
    }

    /// <summary>
    /// Get the group header control.
    /// </summary>
    /// <param name="windowControl">The window control.</param>
    /// <returns>The group header control</returns>
    private C12GroupHeaderControl GetExecutingStyle(System.Windows.Forms.Control windowControl)
    {
        // exec-style instance element
        C12GroupHeaderControl outExecutingStyle;

        // iterate the controls in the window control
        for (int i = windowControl.Controls.Count - 1; i >= 0; i--)
        {
            // if it's the group header control
            var currControl = windowControl.Controls[i];
            // Only direct children are checked, from the last index down, so if several headers
            // exist the one with the highest index is returned.
            if ((currControl) is C12GroupHeaderControl)
            {
                // get a ref
                outExecutingStyle = (currControl) as C12GroupHeaderControl;
                return outExecutingStyle;
            }
        }

        // failure
        return null;
    }

    /// <summary>
    /// Rebuilds the rules from the settings.
    /// </summary>
    private void commitChangesForBlank()
    {
        // clear the current
        this.serverDatabaseDict.Clear();

        // One counter serves all duplicates. For example, with names "A", "a", "A" the keys become
        // "A", "1-A" and "2-A", and the rules keep the names "A", "1-a" and "2-A".
        int num = 1;
        DateTime now = DateTime.Now;
        // Seeded from the current millisecond (0 to 999); it is used only to make a color for a
        // rule that has none.
        Random random = new Random(now.Millisecond);
        // ServerName is the master list; every other settings list is read at the same index i, so
        // each one is padded below until index i exists.
        for (int i = 0; i < WindowColoringSettings.a().ServerName.Count; i++)
        {
            string text2 = WindowColoringSettings.a().ServerName[i];
            if (this.serverDatabaseDict.ContainsKey(text2.ToUpper()))
            {
                text2 = string.Format("{0}-{1}", num, text2);
                num++;
            }

            // The defaults are: no regex, coloring enabled, dock "0", a random color, empty custom
            // text and black text color.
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
                WindowColoringSettings.a().StripDock.Add("0");
            }

            if (WindowColoringSettings.a().StripColor.Count <= i)
            {
                // FromArgb with three values gives full alpha; the color is stored as its ARGB
                // integer written as a string, the same form that is read back below.
                System.Drawing.Color color = System.Drawing.Color.FromArgb(random.Next(0, 255), random.Next(0, 255), random.Next(0, 255));
                WindowColoringSettings.a().StripColor.Add(color.ToArgb().ToString());
            }

            if (WindowColoringSettings.a().CustomText.Count <= i)
            {
                WindowColoringSettings.a().CustomText.Add("");
            }

            if (WindowColoringSettings.a().CustomTextColor.Count <= i)
            {
                WindowColoringSettings.a().CustomTextColor.Add(System.Drawing.Color.Black.ToArgb().ToString());
            }

            // The string entries are turned back into typed values. A malformed entry makes
            // Convert throw, which stops the rebuild and leaves the table only partly filled.
            ToolbarItem registryCont = new ToolbarItem(
                text2, 
                Convert.ToBoolean(WindowColoringSettings.a().StripIsRegex[i]),
                Convert.ToBoolean(WindowColoringSettings.a().ColoringEnabled[i]), 
                Convert.ToInt32(WindowColoringSettings.a().StripDock[i]),
                System.Drawing.Color.FromArgb(Convert.ToInt32(WindowColoringSettings.a().StripColor[i])), 
                WindowColoringSettings.a().CustomText[i],
                System.Drawing.Color.FromArgb(Convert.ToInt32(WindowColoringSettings.a().CustomTextColor[i])));

            // The rule keeps the name with its original casing (plus any prefix); only the key is
            // upper-cased.
            this.serverDatabaseDict.Add(text2.ToUpper(), registryCont);
        }

        // Runs only after the whole table is rebuilt, so m and both hosts see the complete set of
        // rules.
        this.m(null);
        if (this.controlsServerColoringRegistry != null)
        {
            this.controlsServerColoringRegistry.Refresh();
        }
        
        if (this.controlsServerColoringCustom != null)
        {
            this.controlsServerColoringCustom.Refresh();
        }
    }

    /// <summary>
    /// Adds the menu button that opens the coloring dialog.
    /// </summary>
    private void Init()
    {
        // When h is null no button is added, and the dialog then cannot be reached from this menu.
        if (base.b.z.h != null)
        {
            // Get our command bar so we can access the menu it houses
            CommandBar commandBar = base.b.z.m.m(base.b.z.h, "Tools").CommandBar;

            // Create the button that will show the coloring dialog
            Match2 buttonDef = base.b.z.m.e(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Coloring Window...", StringTable.fi(6222), StringTable.fi(6226), ConstantLookup.GetInt(36), "");

            // Add to command bar
            buttonDef.c(commandBar);

            // Each click runs ShowColoringBiasDlg.
            buttonDef.First(new Match2.ClickHandler(this.ShowColoringBiasDlg));
        }
    }

    /// <summary>
    /// Show the coloring dialog.
    /// </summary>
    private bool ShowColoringBiasDlg()
    {
        // Modal dialog: the rules are rebuilt only when it closes with OK, and the method returns
        // whether that happened.
        C12GridHost coloringBiasDlg = new C12GridHost();
        bool result;
        try
        {
            if (coloringBiasDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.commitChangesForBlank();
                result = true;
            }
            else
            {
                result = false;
            }
        }
        finally
        {
            // The finally block disposes the dialog even when ShowDialog or the rebuild throws.
            if (coloringBiasDlg != null)
            {
                ((IDisposable)coloringBiasDlg).Dispose();
            }
        }

        return result;
    }

    /// <summary>
    /// Delegate type for an action that takes a single WinForms control.
    /// </summary>
    private delegate void ControlAction(System.Windows.Forms.Control control);
}
