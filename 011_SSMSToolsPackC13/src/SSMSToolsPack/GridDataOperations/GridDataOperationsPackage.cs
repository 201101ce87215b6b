/*
 * Collects the grid controls of the current query results pane and shows them in separate tool
 * windows: a grouped panel that gathers result grids, and a filter panel that takes the focused
 * grid. ToggleQueryWindow attaches the focus and dispose handlers to each grid. OnGridActivated
 * adds a grid to the grouped panel and records it in m_gridList, and OnGridDisposed detaches it
 * and removes the record. The filter and summary commands number grids from 1 in results-pane
 * order and configure the filter panel with the focused one. When the Enabled setting is off,
 * these commands show a message and return false.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using Microsoft.SqlServer.Management.UI.Grid;
using EnvDTE;
using EnvDTE80;
using SSMSToolsPackFeatures.GridDataOperations;

[ComVisible(false)]
public partial class GridDataOperationsSettingsPage : CaptureBase
{
    private object m_filterMgr;
    private Window2 FilterWindow;
    private object m_grdMgr;
    private Window2 QueryWindow;
    /// <summary>
    /// Hash codes of grids already attached to the grouped panel, so a grid that gains focus again
    /// is not shown a second time.
    /// </summary>
    private List<int> m_gridList;

    static GridDataOperationsSettingsPage()
    {
        GridDataOperationsSettings.Default().Context[""] = "";
    }

    public static string FormatDecimal(double number)
    {
        var numberOfDecimalPlaces = GridDataOperationsSettings.Default().NumberOfDecimalPlaces;
        // -1 means no fixed precision. For 3.14159 the default format gives "3.14159", while a
        // setting of 2 builds "F2" and gives "3.14".
        if (numberOfDecimalPlaces == -1)
            return number.ToString(CultureInfo.InvariantCulture);
        else
        {
            var format = "F" + numberOfDecimalPlaces.ToString(CultureInfo.InvariantCulture);
            return number.ToString(format, CultureInfo.InvariantCulture);
        }
    }


    public override ApplicationSettingsBase Settings

    {

        get

        {

            // Returns the same Default() settings instance that the static members of this class
            // read.
            return GridDataOperationsSettings.Default();

        }

    }


    #region Operations applied to all grids


    /// <summary>

    /// Shows the grid notifier dialog

    /// </summary>

    private bool ShowGridNotifier()
    {

        using (var form = new GridNotifier())
        {
            form.ShowDialog();
        }

        // Returns true however the dialog was closed.
        return true;

    }



    private void OnGridActivated(object sender, EventArgs e)
    {
        string winCaption;

        int index;

        System.Windows.Forms.Control phost;
        EnvDTE.Document act;
        System.Drawing.Color backColor;

        // Grids raise focus events while the query window is hidden, so such events are ignored
        // and nothing is attached.
        if (!QueryWindow.Visible)
            return;

        // Skip grids that are already handled.
        var gridControl = sender as Microsoft.SqlServer.Management.UI.Grid.GridControl;
        var key = gridControl.GetHashCode();

        if (m_gridList.Contains(key))
            return;

        // The 1-based position among sibling grids, used in the caption. For example, the second
        // grid gives "2 result in <window caption>".
        index = gridControl.Parent.Controls
            .OfType<Microsoft.SqlServer.Management.UI.Grid.GridControl>().ToList().IndexOf(gridControl) + 1;

        // Find Grid's query, based on grid's Parent.Control hierarchy
        phost = gridControl.Parent;
        // Climbs to the top-level control, which is the control passed to the document lookup.
        while (phost.Parent != null)
            phost = phost.Parent;

        act = SsmsShell.VsUtils.GetDocumentInControl(phost);

        // Returns before the key is recorded, so a later focus event on the same grid tries again.
        if (act == null)
            return;

        backColor = WindowHelper.GetVisibleControlColor(phost);

        // Create caption as Grid number-based Caption.
        winCaption = String.Format("{0} result in {1}", index, act.ActiveWindow.Caption);

        QueryWindow.Caption = "";

        // Attach the control.
        (m_grdMgr as GroupedGridPanel).ShowGrid(gridControl, winCaption, backColor);

        // The key is recorded only after ShowGrid, which ends the early returns above for this
        // grid.
        m_gridList.Add(key);
    }


    private void OnGridDisposed(object sender, EventArgs e)
    {
        var gridControl = sender as Microsoft.SqlServer.Management.UI.Grid.GridControl;

        (m_grdMgr as GroupedGridPanel).DetachGrid(gridControl);

        // Removing the key lets a new grid with the same hash code be attached later.
        m_gridList.Remove(gridControl.GetHashCode());

    }

    private bool ToggleQueryWindow()
    {
        if (!IsTabEnabled())
        {
            QueryWindow.Visible = false;
            return false;
        }

        QueryWindow.Visible = !QueryWindow.Visible;

        SsmsShell.ResultsPanes.Refresh();

        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl gridControl in SsmsShell.ResultsPanes.CurrentResultsPane.SummaryTabGridData.GridControl)
        {
            // Removing the handler before adding it keeps one subscription per grid when the
            // window is toggled several times.
            gridControl.GotFocus -= OnGridActivated;
            gridControl.GotFocus += OnGridActivated;
            gridControl.Disposed -= OnGridDisposed;
            gridControl.Disposed += OnGridDisposed;

            // A grid that already has focus raises no GotFocus event, so it is attached directly.
            if (gridControl.Focused)
                OnGridActivated(gridControl, EventArgs.Empty);
        }

        return true;
    }


    /// <summary>
    /// Shows the message box and returns false when the feature is off, and each command that calls
    /// it then stops.
    /// </summary>
    private bool IsTabEnabled()
    {
        if (!(GridDataOperationsSettings.Default().Enabled))
        {
            MessageBox.Show("MultiResultGridOperations tab is disabled.\r\nEnable it in menu Tools.Options.SSMSToolsPack.SSMS Tabs, check option \"Enable Multi Result Grid Operations Feature\" and restart SSMS.", "MultiResultGridOperations");
            return false;
        }

        return true;
    }

    private bool ShowFocusedGridInFilterWindow()
    {
        if (!IsTabEnabled())
            return false;

        SsmsShell.ResultsPanes.Refresh();

        IList<Microsoft.SqlServer.Management.UI.Grid.GridControl> controls = SsmsShell.ResultsPanes.CurrentResultsPane.SummaryTabGridData.GridControl;

        // 1-based position of the grid in the results pane. It counts only until the first focused
        // grid, where the loop breaks.
        int i = 1;

        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl gridControl in controls)
        {
            if (gridControl.Focused)
            {
                var backColor = WindowHelper.GetVisibleControlColor(SsmsShell.VsUtils.ActiveControl);
                var caption = SsmsShell.Dte.ActiveWindow.Caption;
                FilterWindow.Caption = "" + caption;
                FilterWindow.Visible = true;

                var panel = m_filterMgr as C13FilterPanel;
                // Reset runs before every configuration, so the panel is reconfigured for the
                // newly focused grid each time.
                panel.Reset();
                panel.ConfigureGrid(i, FilterWindow.Caption, gridControl, backColor);
                break;
            }

            i++;
        }

        // Returns true even when no grid has focus and the panel is left unchanged.
        return true;
    }

    private bool ShowFocusedGridInSummaryWindow()
    {
        if (!IsTabEnabled())
            return false;

        SsmsShell.ResultsPanes.Refresh();

        IList<Microsoft.SqlServer.Management.UI.Grid.GridControl> controls = SsmsShell.ResultsPanes.CurrentResultsPane.SummaryTabGridData.GridControl;

        int i = 1;

        foreach (Microsoft.SqlServer.Management.UI.Grid.GridControl gridControl in controls)
        {
            if (gridControl.Focused)
            {
                var backColor = WindowHelper.GetVisibleControlColor(SsmsShell.VsUtils.ActiveControl);
                var caption = SsmsShell.Dte.ActiveWindow.Caption;
                FilterWindow.Caption = "" + caption;
                FilterWindow.Visible = true;

                var panel = m_filterMgr as C13FilterPanel;
                panel.Reset();
                // Follows the same path as the filter command but configures the panel through
                // ConfigureGridSummary.
                panel.ConfigureGridSummary(i, FilterWindow.Caption, gridControl, backColor);
                break;
            }

            i++;
        }

        return true;
    }

    #endregion Operations applied to all grids
}
