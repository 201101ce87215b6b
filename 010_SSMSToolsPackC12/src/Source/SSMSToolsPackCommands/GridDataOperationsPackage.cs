/*
 * Puts grid commands into the results context menu and an add-in command bar, and creates two tool
 * windows that display data from result grids. MenuItems binds each command to a handler here and
 * stores the control hosted by each tool window in _objWin and _objWin2. ShowValueAs and
 * ShowAggregate find the focused results grid and pass it, with its 1-based position, to the
 * ColumnFilterControl pane. The grid shown and destroyed handlers attach grids to the
 * GridSelectionSummary pane and detach them, tracking attached grids by hash code. The handlers
 * use the panes, so MenuItems must have created them first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.GridDataOperations;
using vsCommandControlType = EnvDTE80.vsCommandControlType;
using vsCommandStyle = EnvDTE80.vsCommandStyle;

[ComVisible(false)]
public partial class GridOperationsPanel : Quad
{
    /// <summary>
    /// Filled by CreateToolWindow2 with the ColumnFilterControl instance hosted in _aboutPane;
    /// _objWin2 and _aboutPane2 are the same pairing for GridSelectionSummary.
    /// </summary>
    private object _objWin;
    private Window2 _aboutPane;
    private object _objWin2;
    private Window2 _aboutPane2;
    /// <summary>
    /// Hash codes of grids already handed to the summary pane, so a grid shown again is not passed
    /// to ShowStatus twice.
    /// </summary>
    private List<int> registeredWithGrid;

    /// <summary>
    /// Runs before any member of the class is used, so every read of the settings sees the
    /// SQLEditor context.
    /// </summary>
    static GridOperationsPanel()
    {
        C12GridDataOperationsSettings.Default().Context["Context"] = "SQLEditor";
    }

    /// <summary>
    /// A setting of -1 keeps the invariant default text; any other value n builds "0." followed by
    /// n '#' signs. With 2 the pattern is "0.##", so 3.14159 gives "3.14" and 5.0 gives "5". With
    /// 0, 3.7 gives "4". A value below -1 makes the String constructor throw.
    /// </summary>
    public static string FormatNumber(double value)
    {
        var numberOfDecimalPlaces = C12GridDataOperationsSettings.Default().NumberOfDecimalPlaces;

        if (numberOfDecimalPlaces == -1)
        {
            // Use default ToString
            return value.ToString(CultureInfo.InvariantCulture);
        }

        string dp = "0." + new String('#', numberOfDecimalPlaces);

        return value.ToString(dp, CultureInfo.InvariantCulture);
    }

    #region Bind commands

    /// <summary>
    /// Does nothing when there is no active window, and the panes then stay null.
    /// </summary>
    private void MenuItems()
    {
        CommandBar cb = null;
        CommandBar contextMenu = null;
        CommandBar resultsMenu = null;
        Type windowType = null;

        if (Host.MenuManager.ActiveWindow != null)
        {
            cb = Host.MenuManager.Menus.FindCommandBar(Host.MenuManager.ActiveWindow, "MenuItems").CommandBar;

            // Help command
            var helpCommand = Host.MenuManager.Menus.CreateKeyCommand(vsCommandControlType.vsCommandControlTypeButton, "GridOperationsHelp", "Grid Operations Help", "Grid Operations Help", 0, "");
            helpCommand.AddTo(cb);
            helpCommand.BindToEvent(new Match2.ClickHandler(ShowWarning));

            // Context menu
            contextMenu = Host.MenuManager.Menus.ResultsContextMenu;
            // The new submenu is appended after the last existing control of the results context
            // menu.
            resultsMenu = Host.MenuManager.Menus.CreateSubCommand(contextMenu, "MenuItems", contextMenu.Controls.Count + 1, false).CommandBar;

            // Open grid data window command
            var gridDataCommand = Host.MenuManager.Menus.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "GridDataWindow", "Grid Data", "Grid Data", 0, "", vsCommandStyle.vsCommandStylePictAndText);
            gridDataCommand.BindToEvent(new Match2.ClickHandler(HandleGridDataDisplayToggle));
            // Grid Data goes into the submenu and onto the command bar; Value As and Aggregate go
            // only into the submenu.
            gridDataCommand.Renest(resultsMenu, resultsMenu.Controls.Count + 1, false);
            gridDataCommand.AddTo(cb);

            // Value as command
            var valueAsCommand = Host.MenuManager.Menus.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "GridValueAs", "Value As", "Value As", 0, "", vsCommandStyle.vsCommandStylePictAndText);
            valueAsCommand.BindToEvent(new Match2.ClickHandler(ShowValueAs));
            valueAsCommand.Renest(resultsMenu, resultsMenu.Controls.Count + 1, false);

            // Aggregate command
            var aggregateCommand = Host.MenuManager.Menus.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "GridAggregate", "Aggregate", "Aggregate", 0, "", vsCommandStyle.vsCommandStylePictAndText);
            aggregateCommand.BindToEvent(new Match2.ClickHandler(ShowAggregate));
            aggregateCommand.Renest(resultsMenu, resultsMenu.Controls.Count + 1, false);

            // The pane's GUID comes from the control type, and "B" formats it in braces. The
            // "Approximate Numeric" caption is replaced when ShowValueAs or ShowAggregate opens
            // the pane.
            windowType = typeof(ColumnFilterControl);
            _aboutPane = (Window2)((Windows2)Host.ApplicationObject.Windows).CreateToolWindow2(
                Host.AddInInstance,
                System.Reflection.Assembly.GetExecutingAssembly().Location,
                windowType.FullName,
                "Approximate Numeric",
                windowType.GUID.ToString("B"),
                ref _objWin);

            // Setup grid window
            windowType = typeof(GridSelectionSummary);
            _aboutPane2 = (Window2)((Windows2)Host.ApplicationObject.Windows).CreateToolWindow2(
                Host.AddInInstance,
                System.Reflection.Assembly.GetExecutingAssembly().Location,
                windowType.FullName,
                "Grid Data",
                windowType.GUID.ToString("B"),
                ref _objWin2);
        }
    }

    #endregion Bind commands

    #region Settings

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return C12GridDataOperationsSettings.Default(); }
    }

    /// <summary>
    /// Show user help warning
    /// </summary>
    private bool ShowWarning()
    {
        // Always returns true once the modal dialog closes.
        bool ret = false;
        using (var form = new ControlHost())
        {
            form.ShowDialog();
        }

        ret = true;
        return ret;
    }

    #endregion Settings

    #region Copying data

    /// <summary>
    /// Add a event on the grid control
    /// </summary>
    private void Instance_GridShown(object sender, EventArgs e)
    {
        // Grids shown while the Grid Data pane is hidden are not recorded, so they can be attached
        // when they are shown again with the pane visible.
        if (_aboutPane2.Visible)
        {
            var grid = sender as GridControl;

            var hash = grid.GetHashCode();

            if (!registeredWithGrid.Contains(hash))
            {
                // This is the grid's 1-based position among its sibling GridControls, so the third
                // grid gives 3. It matches the numbering used in ShowValueAs.
                var gridView =
                    grid.Parent.Controls.OfType<GridControl>().ToList().IndexOf(grid) + 1;

                var parentControl = grid.Parent;
                // Climbs to the top-level control, because the editor lookup works from the
                // control that contains the whole document.
                while (parentControl.Parent != null)
                {
                    parentControl = parentControl.Parent;
                }

                var editor = Host.Editors.FindDocumentContainingControl(parentControl);

                // A grid that is not inside an editor document is left unrecorded, so a later
                // shown event tries it again.
                if (editor == null)
                {
                    return;
                }

                var highlightColour = WindowHelpers.GetFirstVisibleColor(parentControl);
                // For example, the second grid gives "Grid 2 - " followed by the editor window
                // caption.
                var caption = string.Format("Grid {0} - {1}", gridView, editor.ActiveWindow.Caption);
                _aboutPane2.Caption = "Grid Data";
                (_objWin2 as GridSelectionSummary).ShowStatus(grid, caption, highlightColour);

                // Recorded only after ShowStatus, so the list holds only grids that the summary
                // pane shows.
                registeredWithGrid.Add(hash);
            }
        }
    }

    /// <summary>
    /// Remove a event on the control
    /// </summary>
    private void Instance_GridDestroyed(object sender, EventArgs e)
    {
        var grid = sender as GridControl;

        (_objWin2 as GridSelectionSummary).DetachGrid(grid);
        // Removing the hash lets a later grid with the same hash code be attached again. A hash
        // that is not in the list is ignored.
        registeredWithGrid.Remove(grid.GetHashCode());
    }

    #endregion Copying data

    #region GridData tool window

    /// <summary>
    /// Toggle showing the Ctrl+D window
    /// </summary>
    bool HandleGridDataDisplayToggle()
    {
        // When the feature is off, the pane is hidden rather than toggled.
        if (!CheckHasFocus())
        {
            _aboutPane2.Visible = false;
            return false;
        }

        _aboutPane2.Visible = !_aboutPane2.Visible;
        return true;
    }

    /// <summary>
    /// Toggle showing Value As window
    /// </summary>
    bool ShowValueAs()
    {
        if (!CheckHasFocus())
        {
            return false;
        }

        // Refreshes the results container before its grids are read, so the loop sees the current
        // result set.
        Host.QueryResultsContainer.UpdateDocument();

        var grids = Host.QueryResultsContainer.QueryResultsControl.ResultsView.Grids;
        // Counts grids from 1 so that the number passed to BindGrid matches the "Grid n" numbering
        // of the summary pane.
        var i = 1;
        foreach (var grid in grids)
        {
            if (grid.Focused)
            {
                var color = WindowHelpers.GetFirstVisibleColor(Host.Editors.ActiveEditorControl);

                var win = Host.ApplicationObject.ActiveWindow.Caption;
                _aboutPane.Caption = "" + win;
                _aboutPane.Visible = true;
                ColumnFilterControl f = _objWin as ColumnFilterControl;
                // Clears the previous state before the newly focused grid is bound.
                f.Reset();
                f.BindGrid(i, _aboutPane.Caption, grid, color);
                return true; //found a grid
            }
            i++;
        }
        // Also returns true when no grid has focus; the pane is then left as it was.
        return true;
    }

    /// <summary>
    /// Follows the same steps as ShowValueAs but asks the pane to aggregate the focused grid's
    /// data.
    /// </summary>
    bool ShowAggregate()
    {
        if (!CheckHasFocus())
        {
            return false;
        }

        Host.QueryResultsContainer.UpdateDocument();

        var grids = Host.QueryResultsContainer.QueryResultsControl.ResultsView.Grids;
        var i = 1;
        foreach (var grid in grids)
        {
            if (grid.Focused)
            {
                var color = WindowHelpers.GetFirstVisibleColor(Host.Editors.ActiveEditorControl);

                var win = Host.ApplicationObject.ActiveWindow.Caption;
                _aboutPane.Caption = "" + win;
                _aboutPane.Visible = true;
                var f = _objWin as ColumnFilterControl;
                f.Reset();
                f.Aggregate(i, _aboutPane.Caption, grid, color);
                return true; //found a grid
            }
            i++;
        }
        return true;

    }

    private bool CheckHasFocus()
    {
        // Only the Enabled setting is checked. When it is off, an error box is shown and the
        // caller stops.
        if (!C12GridDataOperationsSettings.Default().Enabled)
        {
            MessageBox.Show("Please turn this feature on in the options first!", "SSMS Tools Pack", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    #endregion GridData tool window
}
