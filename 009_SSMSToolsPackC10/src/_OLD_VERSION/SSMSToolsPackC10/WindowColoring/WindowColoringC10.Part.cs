using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.WindowColoring;

/// <summary>
/// The rest of ColoringSettingsPage: the settings taken up again, and the coloured strip of the active query
/// window for the server it is connected to. UpdateCache stores each server's settings in a PanelLayout: the
/// server (pattern) in Title, its regex flag in IsVisible, the custom text in Label and the text colour in
/// BorderColor; the strip reads them so.
/// </summary>
public partial class ColoringSettingsPage
{
    /// <summary>Makes the cache of the servers' strip settings that UpdateCache fills.</summary>
    private void ReloadSettings()
    {
        if (this._stripSettingsCache == null)
        {
            this._stripSettingsCache = new SortedList<string, PanelLayout>();
        }
    }

    /// <summary>Shows, updates or hides the strip of a query window tab (the active one when null).</summary>
    private void OnColorStrip(Control tab)
    {
        tab = tab ?? Package.WindowProvider.CurrentTabSessionInfo;
        if (tab == null)
        {
            return;
        }
        UIConnectionInfo connection = Package.WindowProvider.CurrentUIConnectionInfo;
        PanelLayout layout = connection == null ? null : FindLayout(connection.ServerName);
        PageBackdrop strip = FindBackdrop(tab);
        if (layout == null || !layout.IsEnabled)
        {
            if (strip != null)
            {
                strip.Visible = false;
            }
            return;
        }
        if (strip == null)
        {
            strip = new PageBackdrop();
            strip.ContextMenuStrip = new StripColorMenu(UpdateCache, layout.Title);
            tab.Controls.Add(strip);
        }
        strip.Dock = layout.Dock;
        strip.SetBackColor(layout.BackColor);
        strip.SetCaption(string.IsNullOrEmpty(layout.Label) ? connection.ServerName : layout.Label, layout.BorderColor);
        strip.Visible = true;
    }

    private PanelLayout FindLayout(string serverName)
    {
        foreach (PanelLayout layout in this._stripSettingsCache.Values)
        {
            if (layout.IsVisible ? Regex.IsMatch(serverName, layout.Title, RegexOptions.IgnoreCase) : string.Equals(layout.Title, serverName, StringComparison.OrdinalIgnoreCase))
            {
                return layout;
            }
        }
        return null;
    }
}
