/*
 * Builds a fixed-size context menu for one server. Its items pick and save a strip color, pick or
 * clear the back color of the control that opened the menu, and save one of four dock sides. The
 * constructor creates seven items and finds the server's position in the ServerName list of
 * WindowColoringSettings.a(). Saved strip color and dock values are read and written at that same
 * position in StripColor and StripDock. A negative position turns those saving actions into
 * no-ops. Saved changes go through SaveAndRefresh, and UpdateDockImages redraws the four dock
 * icons from the current strip color.
 */
#region
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.TextManager.Interop;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.WindowColoring;
#endregion

internal sealed class StripColorMenu : ContextMenuStrip
{
    /// <summary>
    /// Signature of the owner's callback, invoked after a setting is saved or after the back color
    /// is reset.
    /// </summary>
    public delegate void RefreshCallback();

    private ToolStripMenuItem serverColorItem;

    private ToolStripMenuItem windowColorItem;

    private ToolStripMenuItem resetWindowColorItem;

    private ToolStripMenuItem dockTopItem;

    private ToolStripMenuItem dockBottomItem;

    private ToolStripMenuItem dockLeftItem;

    private ToolStripMenuItem dockRightItem;

    /// <summary>
    /// Position of this menu's server in the ServerName list; -1 means not found, which disables
    /// saving strip color and dock and leaves the dock items without images.
    /// </summary>
    private int serverIndex;

    private RefreshCallback refreshCallback;

    // Constructor with logic
    public StripColorMenu(RefreshCallback refreshCallback, string serverName)
    {
        // Start as not found so nothing indexes the settings lists until FindServerIndex has
        // looked the name up.
        serverIndex = -1;
        // AutoSize is off, so the menu keeps this fixed 29x30 size, and each item below is
        // likewise fixed at 29x31.
        AutoSize = false;
        Width = 29;
        Height = 30;
        this.refreshCallback = refreshCallback;
        // The first three items share the image from Resources.GetBitmapB(); the four dock items
        // get theirs only from UpdateDockImages.
        serverColorItem = new ToolStripMenuItem("Save dedicated editor settings as default for new tabs");
        serverColorItem.AutoSize = false;
        serverColorItem.Size = new Size(29, 31);
        serverColorItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        serverColorItem.Image = Resources.GetBitmapB();
        serverColorItem.ImageAlign = ContentAlignment.MiddleLeft;
        serverColorItem.Click += ServerColorClicked; // Delegate
        windowColorItem = new ToolStripMenuItem("Import customisations");
        windowColorItem.AutoSize = false;
        windowColorItem.Size = new Size(29, 31);
        windowColorItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        windowColorItem.Image = Resources.GetBitmapB();
        windowColorItem.ImageAlign = ContentAlignment.MiddleLeft;
        windowColorItem.Click += WindowColorClicked; // Delegate
        resetWindowColorItem = new ToolStripMenuItem("Parameter spy editor");
        resetWindowColorItem.AutoSize = false;
        resetWindowColorItem.Size = new Size(29, 31);
        resetWindowColorItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        resetWindowColorItem.Image = Resources.GetBitmapB();
        resetWindowColorItem.ImageAlign = ContentAlignment.MiddleLeft;
        resetWindowColorItem.Click += ResetWindowColorClicked; // Delegate
        dockTopItem = new ToolStripMenuItem("Reload environment-wide customisations");
        dockTopItem.AutoSize = false;
        dockTopItem.Size = new Size(29, 31);
        dockTopItem.ImageAlign = ContentAlignment.MiddleLeft;
        dockTopItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockTopItem.Click += DockTopClicked; // Delegate
        dockBottomItem = new ToolStripMenuItem("Expanded JSON editor");
        dockBottomItem.AutoSize = false;
        dockBottomItem.Size = new Size(29, 31);
        dockBottomItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockBottomItem.ImageAlign = ContentAlignment.MiddleLeft;
        dockBottomItem.Click += DockBottomClicked; // Delegate
        dockLeftItem = new ToolStripMenuItem("Export all customisations");
        dockLeftItem.AutoSize = false;
        dockLeftItem.Size = new Size(29, 31);
        dockLeftItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockLeftItem.ImageAlign = ContentAlignment.MiddleLeft;
        dockLeftItem.Click += DockLeftClicked; // Delegate
        dockRightItem = new ToolStripMenuItem("Show all parameters in expanded JSON editor tooltip");
        dockRightItem.AutoSize = false;
        dockRightItem.Size = new Size(29, 31);
        dockRightItem.ImageAlign = ContentAlignment.MiddleLeft;
        dockRightItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockRightItem.Click += DockRightClicked; // Delegate
        // Must run after the dock items are created, because it draws their images; adding them to
        // Items can come afterwards.
        FindServerIndex(serverName);
        Items.Add(serverColorItem);
        Items.Add(windowColorItem);
        Items.Add(resetWindowColorItem);
        Items.Add(dockTopItem);
        Items.Add(dockBottomItem);
        Items.Add(dockLeftItem);
        Items.Add(dockRightItem);
    }

    /// <summary>
    /// Public, so the menu can be pointed at another server later; it looks the name up and redraws
    /// the dock icons, leaving serverIndex at -1 when the name is absent.
    /// </summary>
    public void FindServerIndex(string serverName)
    {
        try
        {
            serverIndex = WindowColoringSettings.a().ServerName.IndexOf(serverName);
            UpdateDockImages();
        }
        catch (Exception)
        {
            // Rethrows the same exception with its stack trace intact; every method here uses this
            // pattern, so failures reach the caller or the WinForms event dispatcher.
            throw;
        }
    }

    private void DockRightClicked(object sender, EventArgs e)
    {
        try
        {
            SetDock(DockStyle.Right);
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void DockLeftClicked(object sender, EventArgs e)
    {
        try
        {
            SetDock(DockStyle.Left);
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void DockBottomClicked(object sender, EventArgs e)
    {
        try
        {
            SetDock(DockStyle.Bottom);
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void DockTopClicked(object sender, EventArgs e)
    {
        try
        {
            SetDock(DockStyle.Top);
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void SetDock(DockStyle dock)
    {
        try
        {
            if (serverIndex >= 0)
            {
                // Stores the DockStyle as its integer text at the server's slot, e.g.
                // DockStyle.Top becomes "1" and DockStyle.Right becomes "4", then persists it.
                WindowColoringSettings.a().StripDock[serverIndex] = ((int)dock).ToString();
                SaveAndRefresh();
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void SaveAndRefresh()
    {
        try
        {
            // Persists first, then lets the owner redraw through its callback.
            WindowColoringSettings.a().Save();
            refreshCallback();
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void ServerColorClicked(object sender, EventArgs e)
    {
        try
        {
            // Without a server slot there is nowhere to store the color, so no dialog is shown.
            if (serverIndex < 0)
            {
                return;
            }
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.AllowFullOpen = true;
                dialog.FullOpen = true;
                dialog.SolidColorOnly = false;
                dialog.AnyColor = true;
                // The saved color is the decimal text of Color.ToArgb, so opaque red is stored as
                // "-65536"; Convert.ToInt32 throws if the stored text is not an integer.
                dialog.Color = Color.FromArgb(
                    Convert.ToInt32(WindowColoringSettings.a().StripColor[serverIndex])
                );
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    WindowColoringSettings.a().StripColor[serverIndex] = dialog.Color.ToArgb().ToString();
                    SaveAndRefresh();
                    // After saving, the source control is redrawn and the four dock icons are
                    // rebuilt so they show the new color.
                    SourceControl.Refresh();
                    UpdateDockImages();
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void WindowColorClicked(object sender, EventArgs e)
    {
        try
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.AllowFullOpen = true;
                dialog.FullOpen = true;
                dialog.SolidColorOnly = false;
                dialog.AnyColor = true;
                // Preloads the dialog with the server's strip color only when the server is known;
                // otherwise the dialog keeps its default color.
                if (serverIndex >= 0)
                {
                    dialog.Color = Color.FromArgb(
                        Convert.ToInt32(WindowColoringSettings.a().StripColor[serverIndex])
                    );
                }
                // The chosen color is applied only to the control that opened the menu, which must
                // be a PageBackdrop or the cast throws; nothing is written to the settings or
                // saved.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ((PageBackdrop)SourceControl).SetBackColor(dialog.Color);
                    SourceControl.Refresh();
                    UpdateDockImages();
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void ResetWindowColorClicked(object sender, EventArgs e)
    {
        // Color.Empty is passed to SetBackColor to clear the back color; nothing is saved, but the
        // owner's callback still runs.
        try
        {
            ((PageBackdrop)SourceControl).SetBackColor(Color.Empty);
            SourceControl.Refresh();
            refreshCallback();
            UpdateDockImages();
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Draws a 31x31 icon whose color band runs along the top edge; UpdateDockImages rotates copies
    /// of it for the other sides.
    /// </summary>
    private Bitmap CreateStripBitmap(Color color)
    {
        try
        {
            Bitmap bitmap = new Bitmap(31, 31);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The white fill covers pixels 0 to 29 and the black border is drawn at 0 and 30,
                // giving a one-pixel frame around the whole square.
                graphics.FillRectangle(Brushes.White, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                graphics.DrawRectangle(Pens.Black, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                using (var brush = new SolidBrush(color))
                {
                    // The band is 29 wide and 23 tall from (1,1), filling rows 1 to 23 inside the
                    // frame and leaving white rows 24 to 29 beneath it.
                    graphics.FillRectangle(brush, 1, 1, bitmap.Width - 2, 23);
                }
            }
            return bitmap;
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void UpdateDockImages()
    {
        try
        {
            if (serverIndex >= 0)
            {
                Color color = Color.FromArgb(
                    Convert.ToInt32(WindowColoringSettings.a().StripColor[serverIndex])
                );
                // One source bitmap is cloned per item so each item holds its own image; rotating
                // by 180 moves the band to the bottom, by 270 to the left and by 90 to the right,
                // matching each item's dock side.
                Bitmap source = CreateStripBitmap(color);
                dockTopItem.Image = source.Clone() as Bitmap;
                Bitmap image = source.Clone() as Bitmap;
                image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                dockBottomItem.Image = image;
                image = source.Clone() as Bitmap;
                image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                dockLeftItem.Image = image;
                image = source.Clone() as Bitmap;
                image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                dockRightItem.Image = image;
                // Only the source is disposed; the clones stay in use as the items' images.
                source.Dispose();
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
}
