using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The image commands' start, and the image: the focused results grid (or every grid, one under the other)
/// drawn into a bitmap.
/// </summary>
public partial class ClipboardExportAddIn
{
    protected internal override void Start()
    {
        AddMenuButton();
    }

    /// <summary>The results as an image (all grids or the focused one); null when the window has no results.</summary>
    private Bitmap CreateBitmap(bool allGrids)
    {
        Host.Results.AttachToQueryWindow();
        IList<GridControl> grids = Host.Results.Display.Grids;
        List<GridControl> shown = allGrids ? grids.ToList() : grids.Where(g => g.Focused).Take(1).ToList();
        if (shown.Count == 0 && grids.Count > 0)
        {
            shown.Add(grids[0]);
        }
        if (shown.Count == 0)
        {
            return null;
        }
        int width = System.Math.Max(1, shown.Max(g => g.Width));
        int height = System.Math.Max(1, shown.Sum(g => g.Height));
        Bitmap image = new Bitmap(width, height);
        int top = 0;
        foreach (GridControl grid in shown)
        {
            if (grid.Width > 0 && grid.Height > 0)
            {
                using (Bitmap part = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(part, new Rectangle(0, 0, grid.Width, grid.Height));
                    using (Graphics graphics = Graphics.FromImage(image))
                    {
                        graphics.DrawImage(part, 0, top);
                    }
                }
            }
            top += grid.Height;
        }
        return image;
    }
}
