using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// SSMS's query windows as the features see them: the active query window's control, connection, status strip
/// and results pane (grids, cell search and its highlights). The host hands this one object on under the names
/// the features use (DteFeature, SqlWindows, Editor, QueryWindow, ResultHighlighter).
/// </summary>
public sealed class QueryWindows
{
    private readonly DTE2 dte;

    private readonly List<KeyValuePair<IntPtr, BlockOfCells>> highlights = new List<KeyValuePair<IntPtr, BlockOfCells>>();

    public QueryWindows(DTE2 dte)
    {
        this.dte = dte;
    }

    private SqlScriptEditorControl ActiveEditor => dte.ActiveWindow?.Object as SqlScriptEditorControl;

    public Control ActiveQueryControl => ActiveEditor;

    public UIConnectionInfo CurrentConnection => ActiveEditor?.Connection;

    public StatusStrip StatusStrip => ActiveEditor?.StatusStrip;

    /// <summary>The query window shown, or null when the active window is no query window.</summary>
    public QueryWindows CurrentWindow => ActiveEditor == null ? null : this;

    public QueryWindows ResultsPane => this;

    public QueryWindows Presenter => this;

    public IList<GridControl> Grids => ActiveEditor?.Grids ?? new List<GridControl>();

    /// <summary>The cells found by the last search, highlighted in their grids.</summary>
    public IList<KeyValuePair<IntPtr, BlockOfCells>> Highlights => highlights;

    public Window GetActiveWindow() => dte.ActiveWindow?.Object is SqlScriptEditorControl ? dte.ActiveWindow : null;

    public Document GetDocumentForView(IVsTextView view) => view == null ? null : dte.ActiveDocument;

    public Control GetQueryControl(Document document) => document?.ActiveWindow?.Object as SqlScriptEditorControl;

    public Control GetQueryWindow(Document document) => GetQueryControl(document);

    public object GetWindowFrame(Window window) => (window?.Object as SqlScriptEditorControl)?.Tag;

    public void LoadGrids()
    {
        highlights.Clear();
    }

    public void RefreshCurrentWindow()
    {
        highlights.Clear();
    }

    public void ClearHighlights()
    {
        highlights.Clear();
    }

    /// <summary>
    /// Finds <paramref name="text"/> in every cell of the window's grids (row-number column left out);
    /// <paramref name="option"/>: 0 contains, 1 starts with, 2 ends with, 3 regular expression.
    /// </summary>
    public IList<KeyValuePair<IntPtr, BlockOfCells>> SearchResults(string text, bool matchCase, bool wholeCell, int option)
    {
        highlights.Clear();
        StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        Regex regex = option == 3 ? new Regex(text, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase) : null;
        foreach (GridControl grid in Grids)
        {
            for (long row = 0; row < grid.GridStorage.NumRows(); row++)
            {
                for (int column = 1; column < grid.ColumnsNumber; column++)
                {
                    string cell = grid.GridStorage.GetCellDataAsString(row, column) ?? "";
                    bool found = regex != null ? regex.IsMatch(cell)
                        : wholeCell ? string.Equals(cell, text, comparison)
                        : option == 1 ? cell.StartsWith(text, comparison)
                        : option == 2 ? cell.EndsWith(text, comparison)
                        : cell.IndexOf(text, comparison) >= 0;
                    if (found)
                    {
                        highlights.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, new BlockOfCells(row, column)));
                    }
                }
            }
        }
        return highlights.ToList();
    }
}
