/*
 * Builds the add-in's command bars through one CommandRegistry at construction and exposes them,
 * along with the registry, through read-only properties. The main popup goes under the menu bar or
 * the Tools menu depending on newNavigationBar. A separate toolbar is added, another popup is
 * appended after the context menu's existing controls, and the registry's ExtraBar is taken as the
 * third bar.
 */
using Microsoft.VisualStudio.CommandBars;

public class ToolbarSetup
{
    private ToolsAddIn addIn;
    private CommandRegistry registry;

    private CommandBar mainBar;
    private CommandBar secondBar;
    private CommandBar thirdBar;
    private CommandBar fourthBar;

    public ToolbarSetup(ToolsAddIn sl, bool newNavigationBar)
    {
        this.addIn = sl;
        this.registry = new CommandRegistry(this.addIn);

        if (newNavigationBar)
        {
            // Both branches use the same caption and position 8; only the parent bar and the
            // registry method differ.
            this.mainBar = this.registry.AddPopup(this.registry.MenuBar, StringTable.ff(38236), 8).CommandBar;
        }
        else
        {
            this.mainBar = this.registry.AddPopupWithGroup(this.registry.ToolsMenu, StringTable.ff(38236), 8, true).CommandBar;
        }

        this.secondBar = this.registry.AddCommandBar(StringTable.ff(38225), 1);

        // Count + 1 places this popup after every control the context menu already holds, since
        // command bar positions start at 1.
        this.fourthBar = this.registry.AddPopupWithGroup(this.registry.ContextMenu, StringTable.ff(38236), this.registry.ContextMenu.Controls.Count + 1, true).CommandBar;
        this.thirdBar = this.registry.ExtraBar;
    }

    public CommandBar MainBar
    {
        get
        {
            return this.mainBar;
        }
    }

    /// <summary>
    /// Returns the toolbar added by AddCommandBar in the constructor.
    /// </summary>
    public CommandBar ConnectionFactory
    {
        get
        {
            return this.secondBar;
        }
    }

    public CommandBar ThirdBar
    {
        get
        {
            return this.thirdBar;
        }
    }

    public CommandBar FourthBar
    {
        get
        {
            return this.fourthBar;
        }
    }

    public CommandRegistry Factory
    {
        get
        {
            return this.registry;
        }
    }
}
