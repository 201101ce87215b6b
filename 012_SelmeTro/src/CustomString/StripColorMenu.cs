/*
 * A context menu that lets the user pick, preview and save a strip color and a dock side for one
 * server's entry in the shared window-coloring settings. SetServerIndex must run first: it finds
 * the server's position in the settings' ServerName collection and draws the menu icons, and every
 * later handler reads or writes StripColor and StripDock at that same index. Choosing a color or a
 * dock side writes the setting, saves, and reports false through stateChanged. Previewing only
 * recolors the source control's header and reports true, and resetting undoes the preview. Each
 * method passes its arguments to an aspect's OnEntry, sends failures to OnException, whose
 * FlowBehavior decides whether to swallow or rethrow, and runs OnExit last on every path.
 */
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.WindowColoring;
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class StripColorMenu : ContextMenuStrip
{
    /// <summary>
    /// Position of this menu's server in the settings' ServerName collection, reused as the index
    /// into StripColor and StripDock; it is negative when SetServerIndex did not find the name,
    /// which SetDock and UpdateIcons check before indexing.
    /// </summary>
    private int serverIndex;
    /// <summary>
    /// Callback told whether the header now shows an unsaved preview color: true after
    /// OnPreviewColorClick, false after a save or a reset.
    /// </summary>
    private StateChangedHandler stateChanged;

    /// <summary>
    /// Runs once before any member of the class is first used, so the holder's Initialize call
    /// comes before every AspectN access below.
    /// </summary>
    static StripColorMenu()
    {
        AspectHolderTwelve.Initialize();
    }

    /// <summary>
    /// Must be called before the other handlers, since they all index the settings by serverIndex;
    /// it also redraws the icons for the found server.
    /// </summary>
    public void SetServerIndex(string serverName)
    {
        // Packs the argument so the aspect's OnEntry, OnException and OnExit all see the same
        // object across the call; every other method repeats this with its own aspect and
        // arguments.
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<string> { Arg0 = serverName });
        AspectHolderTwelve.Aspect2.OnEntry(args);
        try
        {
            // A name that is not present yields -1, so the later guarded steps leave the icons and
            // the dock setting untouched.
            this.serverIndex = WindowColoringSettings.GetDefault().ServerName.IndexOf(serverName);
            this.UpdateIcons();
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect2.OnException(args);
            // OnException may change FlowBehavior: Continue or Return clear the exception and
            // leave the method normally, ThrowException throws whatever exception object the
            // aspect left in args, which may be a replacement, and any other value rethrows the
            // original with its stack intact.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            // Runs after a normal return, a swallowed exception and a rethrow alike, so OnExit
            // always pairs with OnEntry.
            AspectHolderTwelve.Aspect2.OnExit(args);
        }
    }

    /// <summary>
    /// Menu item handler; like the other three dock handlers, it only forwards a fixed DockStyle to
    /// SetDock.
    /// </summary>
    private void OnDockRightClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect3.OnEntry(args);
        try
        {
            this.SetDock(DockStyle.Right);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect3.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect3.OnExit(args);
        }
    }

    private void OnDockLeftClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect4.OnEntry(args);
        try
        {
            this.SetDock(DockStyle.Left);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect4.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect4.OnExit(args);
        }
    }

    private void OnDockBottomClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect5.OnEntry(args);
        try
        {
            this.SetDock(DockStyle.Bottom);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect5.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect5.OnExit(args);
        }
    }

    private void OnDockTopClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect6.OnEntry(args);
        try
        {
            this.SetDock(DockStyle.Top);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect6.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect6.OnExit(args);
        }
    }

    /// <summary>
    /// Stores the dock side for the current server as the enum's integer text, then saves; with a
    /// negative serverIndex nothing is written or saved.
    /// </summary>
    private void SetDock(DockStyle dock)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<DockStyle> { Arg0 = dock });
        AspectHolderTwelve.Aspect7.OnEntry(args);
        try
        {
            if (this.serverIndex >= 0)
            {
                // Convert.ToInt32 on the enum gives its numeric value, so DockStyle.Left is stored
                // as "3" and DockStyle.Right as "4".
                WindowColoringSettings.GetDefault().StripDock[this.serverIndex] = Convert.ToInt32(dock).ToString();
                this.SaveSettings();
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect7.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect7.OnExit(args);
        }
    }

    /// <summary>
    /// Persists the whole default settings object, then reports false because the header now
    /// matches what is saved.
    /// </summary>
    private void SaveSettings()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        AspectHolderTwelve.Aspect8.OnEntry(args);
        try
        {
            WindowColoringSettings.GetDefault().Save();
            // Comes after Save, so listeners hear of the new state only once the value is written;
            // if Save throws, this call is skipped and the aspect handles the exception.
            this.stateChanged(false);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect8.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect8.OnExit(args);
        }
    }

    /// <summary>
    /// Opens a color picker seeded with the saved color and, on OK, saves the new color and clears
    /// any preview so the header shows the stored value.
    /// </summary>
    private void OnChooseColorClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect9.OnEntry(args);
        try
        {
            // The using block disposes the dialog whether or not the user confirms.
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.AllowFullOpen = true;
                colorDialog.AnyColor = true;
                colorDialog.FullOpen = true;
                colorDialog.SolidColorOnly = false;
                // StripColor holds each color as the decimal text of its ARGB integer, and
                // Color.FromArgb(int) turns it back, so "-65536" becomes opaque red.
                colorDialog.Color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.GetDefault().StripColor[this.serverIndex]));
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    // ToArgb gives the inverse text, so opaque red is stored as "-65536".
                    WindowColoringSettings.GetDefault().StripColor[this.serverIndex] = colorDialog.Color.ToArgb().ToString();
                    this.SaveSettings();
                    (base.SourceControl as GroupTabHeader).SetForeColor(Color.Empty);
                    // The header was just given Color.Empty, the same value the reset handler uses
                    // to drop a preview; Refresh repaints it at once, and UpdateIcons redraws the
                    // swatches from the newly saved value.
                    base.SourceControl.Refresh();
                    this.UpdateIcons();
                }
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect9.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect9.OnExit(args);
        }
    }

    /// <summary>
    /// Shows the chosen color on the source header without touching the settings, so the saved
    /// color survives until a real choice is made.
    /// </summary>
    private void OnPreviewColorClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect10.OnEntry(args);
        try
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.AllowFullOpen = true;
                colorDialog.AnyColor = true;
                colorDialog.FullOpen = true;
                colorDialog.SolidColorOnly = false;
                colorDialog.Color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.GetDefault().StripColor[this.serverIndex]));
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    (base.SourceControl as GroupTabHeader).SetForeColor(colorDialog.Color);
                    base.SourceControl.Refresh();
                    this.stateChanged(true);
                    // UpdateIcons reads the saved StripColor, not the previewed one, so the menu
                    // swatches keep showing the stored color during a preview.
                    this.UpdateIcons();
                }
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect10.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect10.OnExit(args);
        }
    }

    /// <summary>
    /// Drops the preview by giving the header Color.Empty and repainting, then reports false; the
    /// settings are only read, by UpdateIcons, and never written here.
    /// </summary>
    private void OnResetPreviewClick(object sender, EventArgs e)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
        AspectHolderTwelve.Aspect11.OnEntry(args);
        try
        {
            (base.SourceControl as GroupTabHeader).SetForeColor(Color.Empty);
            base.SourceControl.Refresh();
            this.stateChanged(false);
            this.UpdateIcons();
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect11.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect11.OnExit(args);
        }
    }

    /// <summary>
    /// Draws the swatch shared by all four icon items: a 42 by 42 white square with a one-pixel
    /// black border, and the color filling rows 1 to 33 across columns 1 to 40, which leaves a
    /// white band near the bottom edge.
    /// </summary>
    private Bitmap CreateIcon(Color color)
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<Color> { Arg0 = color });
        AspectHolderTwelve.Aspect12.OnEntry(args);
        try
        {
            Bitmap bitmap = new Bitmap(0x2a, 0x2a);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The white fill covers pixels 0 to 40, while DrawRectangle with width-1 and
                // height-1 outlines pixels 0 to 41, so the border also lands on the last row and
                // column.
                graphics.FillRectangle(Brushes.White, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                graphics.DrawRectangle(Pens.Black, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                using (Brush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, 1, 1, bitmap.Width - 2, 0x21);
                }
            }
            return bitmap;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect12.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    // When the aspect swallows a failure, the caller receives null instead of a
                    // bitmap.
                    return null;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect12.OnExit(args);
        }
    }

    /// <summary>
    /// Builds one swatch from the saved color and gives each of the four icon items its own rotated
    /// copy, so the colored band faces a different edge on each.
    /// </summary>
    private void UpdateIcons()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        AspectHolderTwelve.Aspect13.OnEntry(args);
        try
        {
            if (this.serverIndex >= 0)
            {
                Color color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.GetDefault().StripColor[this.serverIndex]));
                Bitmap bitmap = this.CreateIcon(color);
                // Each item gets a clone because the source bitmap is disposed at the end; this
                // copy keeps the band at the top.
                this.OriginalIconItem.Image = bitmap.Clone() as Bitmap;
                Bitmap rotated = bitmap.Clone() as Bitmap;
                // A 180 degree turn moves the band to the bottom edge.
                rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
                this.BottomIconItem.Image = rotated;
                rotated = bitmap.Clone() as Bitmap;
                // Rotate270FlipNone turns the image 270 degrees clockwise, putting the band on the
                // left edge.
                rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
                this.TopIconItem.Image = rotated;
                rotated = bitmap.Clone() as Bitmap;
                // A 90 degree clockwise turn puts the band on the right edge.
                rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
                this.ColorIconItem.Image = rotated;
                // Only the unrotated source is disposed here; the clones stay with the menu items
                // that display them.
                bitmap.Dispose();
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect13.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect13.OnExit(args);
        }
    }

    /// <summary>
    /// Suspends and then resumes layout with no changes in between; ResumeLayout(false) skips the
    /// immediate layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        AspectHolderTwelve.Aspect14.OnEntry(args);
        try
        {
            base.SuspendLayout();
            base.ResumeLayout(false);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            AspectHolderTwelve.Aspect14.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AspectHolderTwelve.Aspect14.OnExit(args);
        }
    }

    /// <summary>
    /// Signature of stateChanged; isPreview is true only after a preview color has been applied to
    /// the header.
    /// </summary>
    public delegate void StateChangedHandler(bool isPreview);
}
