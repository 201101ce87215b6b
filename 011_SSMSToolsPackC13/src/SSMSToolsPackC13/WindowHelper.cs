/*
 * Static helpers for editor windows and controls. One scans a control's children for a visible
 * GroupHeaderControl and returns its back color. One reads the text-format and EdPlus settings to
 * decide whether a formatting feature is on. One passes a window frame's caption to
 * EditorSessionHooks.
 */
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

internal sealed class WindowHelper
{
    public static Color GetVisibleControlColor(Control control)
    {
        // A null control gives Color.Empty, which differs from the Color.White returned when no
        // visible header is found.
        if (control == null)
        {
            return Color.Empty;
        }

        // The scan goes down by index through the child collection, and the first visible
        // GroupHeaderControl it meets supplies the color.
        for (int index = control.Controls.Count - TableAccessor.IntAt(1); index >= TableAccessor.IntAt(0); index -= TableAccessor.IntAt(1))
        {
            Control child = control.Controls[index];
            if (child is GroupHeaderControl && child.Visible)
            {
                return (child as GroupHeaderControl).GetBackColor();
            }
        }

        return Color.White;
    }

    public static bool IsFormattingEnabled()
    {
        if (SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Default().Enabled && SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Default().FormatDatabaseObjects)
        {
            return TableAccessor.IntAt(1) != 0;
        }

        // Once the text-format checks fail, a disabled EdPlus setting ends the check before any
        // other EdPlus option is read.
        if (!SSMSToolsPackFeatures.EdPlus.EdPlusSettings.a().Enabled)
        {
            return TableAccessor.IntAt(0) != 0;
        }

        if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.a().EnableExpandStar > TableAccessor.IntAt(0))
        {
            return TableAccessor.IntAt(1) != 0;
        }

        // Reached only when EdPlus is enabled and EnableExpandStar does not exceed the table
        // value.
        return SSMSToolsPackFeatures.EdPlus.EdPlusSettings.a().EnableFindInOE;
    }

    public static void ShowWindowFrame(WindowFrame frame, string caption)
    {
        EditorSessionHooks.SetWindowCaption(frame, caption);
    }

    public WindowHelper()
    {
    }
}
