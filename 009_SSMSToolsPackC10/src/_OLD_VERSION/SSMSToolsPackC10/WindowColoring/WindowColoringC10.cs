/*
 * Keeps a cache of per-server strip layouts, built from the parallel string lists in
 * WindowColoringSettings.Default and keyed by upper-cased server name. The cache is rebuilt after
 * a background reload of the settings and after the configuration dialog closes with OK. Every
 * rebuild, and every executed command, ends in OnColorStrip(null). AddMenu puts a button under the
 * View menu that opens that dialog, and FindBackdrop looks up a PageBackdrop among a control's
 * children.
 */
using System;
using System.Drawing;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell;
using Thread = System.Threading.Thread;

using SSMSToolsPackFeatures.WindowColoring;

using System.Collections.Generic;
using Microsoft.VisualStudio;
using System.Windows.Forms;
using PostSharp.Extensibility;
using System.ComponentModel;
using PostSharp.Aspects.Advices;
using System.Threading;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ColoringSettingsPage : Twin
{
    /// <summary>
    /// Keys are upper-cased server names, so lookups ignore case. UpdateCache clears and refills it
    /// from the settings lists.
    /// </summary>
    private SortedList<string, PanelLayout> _stripSettingsCache;

    /// <summary>
    /// The command's guid, id and arguments are ignored, so any executed command leads to the same
    /// OnColorStrip(null) call.
    /// </summary>
    private void OnCommandExecuted(string guid, int id, object customIn, object customOut)
    {
        OnColorStrip(null);
    }

    /// <summary>
    /// The settings are reloaded before the cache is rebuilt, so the cache holds the freshly loaded
    /// values.
    /// </summary>
    private void OnBackgroundWork(object sender, DoWorkEventArgs e)
    {
        ReloadSettings();
        UpdateCache();
    }

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return WindowColoringSettings.Default; }
    }

    /// <summary>
    /// Rebuilds the whole cache from index-aligned settings lists, padding shorter lists with
    /// defaults and ending with a strip refresh.
    /// </summary>
    private void UpdateCache()
    {
        this._stripSettingsCache.Clear();


        {
            var srandom = new Random(DateTime.Now.Millisecond);

            int i = 1;

            var iserv = 0;

            for (; iserv < WindowColoringSettings.Default.ServerName.Count; iserv++)
            {
                var lserverName = WindowColoringSettings.Default.ServerName[iserv];

                // When two names clash ignoring case, the later one is renamed. For servers "Prod"
                // and "PROD", the second becomes "1_DUP_PROD". The counter i runs across all
                // duplicates.
                if (this._stripSettingsCache.ContainsKey(lserverName.ToUpper()))
                {
                    lserverName = string.Format("{0}_DUP_{1}", i, lserverName);

                    i++;
                }

                // The other lists must have an entry at every ServerName index, or the reads below
                // would go out of range. Missing entries are appended, which changes the settings
                // object itself.
                if (WindowColoringSettings.Default.StripIsRegex.Count <= iserv)
                    WindowColoringSettings.Default.StripIsRegex.Add(bool.FalseString);

                if (WindowColoringSettings.Default.ColoringEnabled.Count <= iserv)
                    WindowColoringSettings.Default.ColoringEnabled.Add(bool.TrueString);

                if (WindowColoringSettings.Default.StripDock.Count <= iserv)
                    WindowColoringSettings.Default.StripDock.Add(((int)DockStyle.Bottom).ToString());

                if (WindowColoringSettings.Default.StripColor.Count <= iserv)
                {
                    // Each channel is drawn from 0 to 254, since Next's upper bound is exclusive,
                    // and the colour has full alpha. The generator is seeded with the current
                    // millisecond.
                    var lcolor = Color.FromArgb(srandom.Next(0, 255), srandom.Next(0, 255), srandom.Next(0, 255));
                    WindowColoringSettings.Default.StripColor.Add(lcolor.ToArgb().ToString());
                }

                if (WindowColoringSettings.Default.CustomText.Count <= iserv)
                    WindowColoringSettings.Default.CustomText.Add("");

                if (WindowColoringSettings.Default.CustomTextColor.Count <= iserv)
                    WindowColoringSettings.Default.CustomTextColor.Add(Color.Black.ToArgb().ToString());

                // The stored strings are parsed here, and Convert throws on text that is not a
                // valid bool or int.
                var s = new PanelLayout(lserverName,
                    Convert.ToBoolean(WindowColoringSettings.Default.StripIsRegex[iserv]),
                    Convert.ToBoolean(WindowColoringSettings.Default.ColoringEnabled[iserv]),
                    Convert.ToInt32(WindowColoringSettings.Default.StripDock[iserv]),
                    Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.StripColor[iserv])),
                    WindowColoringSettings.Default.CustomText[iserv],
                    Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default.CustomTextColor[iserv])));

                this._stripSettingsCache.Add(lserverName.ToUpper(), s);
            }
        }

        OnColorStrip(null);
    }

    private PageBackdrop FindBackdrop(Control parent)
    {
        // Scans from the last child to the first, so when there are several it returns the
        // PageBackdrop latest in the collection. It returns null if there is none.
        for (int i = parent.Controls.Count - 1; i >= 0; i--)
        {
            object control = parent.Controls[i];
            if (control is PageBackdrop)
                return (PageBackdrop)control;
        }
        return null;
    }

    private delegate void ControlHandler(Control f);

    private void AddMenu()
    {
        // The menu item is added only once a main window exists; otherwise the call does nothing.
        if (base.Package.Environment.MainWindow != null)
        {
            CommandBar pm = base.Package.Environment.Menu.FindMenuOrMakePopup(base.Package.Environment.MainWindow, ("View")).CommandBar;
            Binding mitem = base.Package.Environment.Menu.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, ("WindowColoring-small"), (("Window Coloring Configuration")), (("User dialog that to change title and status bar colour based on SQL Server conection ")), ResourceTables.IntAt(28), "");
            mitem.AttachCommandToControl(pm);
            mitem.SetClickHandler(new Binding.ClickHandler(this.ShowConfiguration));
        }
    }

    #region Configuration
    private bool ShowConfiguration()
    {
        var f = new CellEventHandlers();
        try
        {
            // If the dialog is cancelled, the cache is left unchanged and false is returned.
            if (f.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            UpdateCache();
        }
        finally
        {
            f?.Dispose();
        }
        return true;
    }
    #endregion
}
