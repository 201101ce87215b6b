/*
 * Creates, once at construction, the command bars the add-in places its commands on, and exposes
 * them along with the CommandRegistry that made them. A flag decides whether the PK Tools popup
 * sits under the Tools menu or in the main menu bar. A PK Tools toolbar is always added, and
 * popups are appended to the end of three context menus, the editor one titled Git Tools.
 */
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using System.Windows.Forms;

public class MenuBuilder
{
    private VisualStudioAddIn addIn;
    private CommandRegistry commandRegistry;
    private CommandBar menuBar;
    private CommandBar toolBar;
    private CommandBar contextBar;
    private CommandBar toolsBar;
    private CommandBar editorBar;
    
	public MenuBuilder(VisualStudioAddIn addIn, bool inToolsMenu)
	{
        this.addIn = addIn;
        this.commandRegistry = new CommandRegistry(this.addIn);
        
        if(inToolsMenu)
        {
	        this.menuBar = this.commandRegistry.AddPopup(this.commandRegistry.ToolsMenu, "PK Tools", 1).CommandBar;
        } else
        {
	        this.menuBar = this.commandRegistry.AddPopup(this.commandRegistry.MainMenu, "PK Tools", 1, true).CommandBar;
        }
        
        this.toolBar = this.commandRegistry.AddToolBar("PK Tools", 1);
        // Position Controls.Count + 1 puts each popup after every control already in that menu; a
        // menu with 8 controls gets it at position 9.
        this.contextBar = this.commandRegistry.AddPopup(this.commandRegistry.ContextMenu, "PK Tools", this.commandRegistry.ContextMenu.Controls.Count + 1, true).CommandBar;
        this.toolsBar = this.commandRegistry.AddPopup(this.commandRegistry.ToolsContextMenu, "PK Tools", this.commandRegistry.ToolsContextMenu.Controls.Count + 1, true).CommandBar;
        this.editorBar = this.commandRegistry.AddPopup(this.commandRegistry.EditorContextMenu, "Git Tools", this.commandRegistry.EditorContextMenu.Controls.Count + 1, true).CommandBar;
    }

    public CommandBar MenuBar
    {
        get{return this.menuBar;}
    }

    public CommandBar ToolBar
    {
        get{return this.toolBar;}
    }

    public CommandBar ContextBar
    {
        get{return this.contextBar;}
    }

    public CommandBar ToolsBar
    {
        get{return this.toolsBar;}
    }

    public CommandBar EditorBar
    {
        get{return this.editorBar;}
    }

    public CommandRegistry CommandBarFactory
    {
        get{return this.commandRegistry;}
    }
}
