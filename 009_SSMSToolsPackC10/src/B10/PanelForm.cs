/*
 * Calls ProbeTraceBindings.PrepareTracing once, in the static constructor, before PanelForm is
 * first used.
 */
using System.Windows.Forms;

internal sealed partial class PanelForm : Form
{
    static PanelForm()
    {
        ProbeTraceBindings.PrepareTracing();
    }
}
