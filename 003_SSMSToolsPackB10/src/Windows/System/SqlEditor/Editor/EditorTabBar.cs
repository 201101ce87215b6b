using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public class TabControlLocator
{
    private ToolsAddIn addIn;
    private TabLayout tabControlWrapper;

    /// <summary>
    /// Constructor
    /// </summary>
    public TabControlLocator(ToolsAddIn sp)
    {
        addIn = sp;
    }
    /// <summary>
    /// The first tab control found in the editor window
    /// </summary>
    public TabLayout ActiveTab
    {
        get { 
            return tabControlWrapper; 
        }
        private set { 
            tabControlWrapper = value; 
        }
    }

    /// <summary>
    /// Finds the first tab control in the editor window
    /// </summary>
    public void LocateTabControl()
    {
        Control window = addIn.SelectionHandler.j;

        // The body always returns on its first pass, so this acts as a null check on the window.
        while (window != null)
        {
            IEnumerable<Control> controls = GridExtensions.GetDescendantControls(window);
            // Only the first TabControl among the descendants is used. ActiveTab becomes null when
            // there is none.
            ActiveTab = controls.Where(x => x is TabControl)
                                .Select(x => new TabLayout(x as TabControl))
                                .FirstOrDefault();
            return;
        }
        // Reached only when there is no window.
        ActiveTab = null;

    }
}
