using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.Grid;

namespace SSMSToolsPackFeatures.Search
{
    /// <summary>
    /// Searches the active window's results grids for the form's text (as its kind says) and steps through the
    /// cells found: the current one is selected and the form shows "n / total".
    /// </summary>
    public partial class SearchPageControl
    {
        protected internal override void Start()
        {
            AddSearchCommand();
        }

        private void OnSearchRequested(object sender, EventArgs e)
        {
            SearchForm2 form = (SearchForm2)sender;
            base.Host.Search.ActiveForm = form;
            form.FormClosed += SearchForm_FormClosed;
            string text = form.GetSearchText();
            Knot kind = form.GetSearchKind();
            selectedBlocks = new List<KeyValuePair<IntPtr, BlockOfCells>>();
            gridsByHandle = new Dictionary<IntPtr, GridControl>();
            base.Host.Results.AttachToQueryWindow();
            foreach (GridControl grid in base.Host.Results.Display.Grids)
            {
                IntPtr key = new IntPtr(gridsByHandle.Count);
                gridsByHandle[key] = grid;
                foreach (int column in GridRows.Columns(grid))
                {
                    if (kind == Knot.eNameOnly)
                    {
                        if (GridRows.Name(grid, column).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            selectedBlocks.Add(new KeyValuePair<IntPtr, BlockOfCells>(key, new BlockOfCells(0, column + 1)));
                        }
                        continue;
                    }
                    for (long row = 0; row < grid.GridStorage.NumRows(); row++)
                    {
                        if (Matches(grid.GridStorage.GetCellDataAsString(row, column + 1), text, kind))
                        {
                            selectedBlocks.Add(new KeyValuePair<IntPtr, BlockOfCells>(key, new BlockOfCells(row, column + 1)));
                        }
                    }
                }
            }
            form.SetTotalPages(selectedBlocks.Count);
            matchIndex = 0;
            ShowMatch(form);
        }

        private void OnBackRequested(object sender, EventArgs e)
        {
            if (selectedBlocks != null && selectedBlocks.Count > 0)
            {
                matchIndex = (matchIndex + selectedBlocks.Count - 1) % selectedBlocks.Count;
                ShowMatch((SearchForm2)sender);
            }
        }

        private void OnForwardRequested(object sender, EventArgs e)
        {
            if (selectedBlocks != null && selectedBlocks.Count > 0)
            {
                matchIndex = (matchIndex + 1) % selectedBlocks.Count;
                ShowMatch((SearchForm2)sender);
            }
        }

        /// <summary>The searched grids, by the number the found cells are keyed with.</summary>
        private Dictionary<IntPtr, GridControl> gridsByHandle;

        private void ShowMatch(SearchForm2 form)
        {
            form.Highlighter.Reset();
            if (selectedBlocks.Count == 0)
            {
                form.SetCurrentPage(0);
                return;
            }
            KeyValuePair<IntPtr, BlockOfCells> match = selectedBlocks[matchIndex];
            form.Highlighter.Highlight(gridsByHandle[match.Key], match.Value);
            form.SetCurrentPage(matchIndex + 1);
        }

        private static bool Matches(string cell, string text, Knot kind)
        {
            switch (kind)
            {
                case Knot.eDecent:
                    return cell.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                case Knot.eDecentPlus:
                    return Regex.IsMatch(cell, "^" + Regex.Escape(text).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase);
                case Knot.eText:
                    return Regex.IsMatch(cell, text);
                default:
                    return cell == text;
            }
        }
    }
}
