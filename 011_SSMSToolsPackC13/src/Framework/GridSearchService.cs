using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Text search over the result grids of the active query window (<c>b.ad</c>): <c>a()</c> refreshes the view of the
/// results, <c>c.e</c> the grids (<c>c</c>), the search over their cells and the clearing of its marks (<c>b()</c>).
/// </summary>
internal sealed class GridSearchService
{
    public ResultsView c { get; private set; }

    public void a()
    {
        var window = QueryWindow.Active;
        c = window == null ? null : new ResultsView(new GridSet(window.Grids));
    }

    internal sealed class ResultsView
    {
        public ResultsView(GridSet grids)
        {
            e = grids;
        }

        public GridSet e { get; }
    }

    internal sealed class GridSet
    {
        public GridSet(IList<GridControl> grids)
        {
            c = grids;
        }

        public IList<GridControl> c { get; }

        /// <summary>The cells whose text matches (in the focused grid only, or in all); the key is the grid's number in the results pane.</summary>
        public IList<KeyValuePair<IntPtr, BlockOfCells>> Search(string text, QuoteStyle type, bool currentOnly, bool persist)
        {
            List<KeyValuePair<IntPtr, BlockOfCells>> found = new List<KeyValuePair<IntPtr, BlockOfCells>>();
            Func<string, bool> isMatch = Matcher(text, type, false);
            int current = Math.Max(0, c.ToList().FindIndex(grid => grid.Focused));
            for (int g = 0; g < c.Count; g++)
            {
                if (currentOnly && g != current)
                {
                    continue;
                }
                IGridStorage storage = c[g].GridStorage;
                for (long row = 0; row < storage.NumRows(); row++)
                {
                    for (int col = 1; col < c[g].ColumnsNumber; col++)
                    {
                        if (isMatch(storage.GetCellDataAsString(row, col) ?? ""))
                        {
                            found.Add(new KeyValuePair<IntPtr, BlockOfCells>(new IntPtr(g), new BlockOfCells(row, col)));
                        }
                    }
                }
                if (persist)
                {
                    BlockOfCellsCollection marks = new BlockOfCellsCollection();
                    foreach (KeyValuePair<IntPtr, BlockOfCells> cell in found.Where(f => f.Key == new IntPtr(g)))
                    {
                        marks.Add(cell.Value);
                    }
                    c[g].SelectedCells = marks;
                }
            }
            return found;
        }

        public void b()
        {
            foreach (GridControl grid in c)
            {
                grid.SelectedCells = new BlockOfCellsCollection();
            }
        }

        private static Func<string, bool> Matcher(string text, QuoteStyle type, bool matchCase)
        {
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            RegexOptions options = matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (type)
            {
                case QuoteStyle.AllWords:
                    return cell => words.All(w => cell.IndexOf(w, comparison) >= 0);
                case QuoteStyle.RegularExpression:
                    return cell => Regex.IsMatch(cell, text, options);
                case QuoteStyle.Objects:
                    return cell => string.Equals(cell.Trim('[', ']'), text.Trim('[', ']'), comparison);
                case QuoteStyle.All:
                    return cell => words.Any(w => cell.IndexOf(w, comparison) >= 0);
                default:
                    return cell => cell.IndexOf(text, comparison) >= 0;
            }
        }
    }
}
