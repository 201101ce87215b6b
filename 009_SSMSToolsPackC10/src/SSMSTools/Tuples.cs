/*
 * Finds a control's background color from a visible PageBackdrop child, falling back to white when
 * no such child exists.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class ControlColors
{
    public static Color FindColor(Control control)
    {
        if (control == null)
        {
            return Color.Empty;
        }
        // Walks the children from the highest index down, so the last visible backdrop in the
        // collection wins over earlier ones.
        for (int iControl = control.Controls.Count - 1; iControl >= 0; iControl = iControl - 1)
        {
            Control child = control.Controls[iControl];
            if (child is PageBackdrop && child.Visible)
            {
                return ((PageBackdrop)child).ResolveBackColor();
            }
        }
        return Color.White;
    }
}
