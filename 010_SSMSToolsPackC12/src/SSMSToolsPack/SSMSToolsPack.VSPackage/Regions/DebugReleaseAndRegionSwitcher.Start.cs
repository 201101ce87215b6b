using EnvDTE80;

/// <summary>
/// The debug sections' start: their options, the command that wraps the selection in a debug section, and the
/// command that switches the sections of the active document (both on the SQL editor's context menu).
/// </summary>
public partial class DebugReleaseAndRegionSwitcher
{
    protected internal override void Start()
    {
        Match2 options = Host.Commands.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "DebugSectionsOptions", "Debug Sections Options...", "Options of the debug sections", 0, "");
        options.AddToMenu(Host.Menus.ToolsMenu);
        options.SetClickHandler(ShowWindow);
        Match2 parse = Host.Commands.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "AddDebugSection", "Add Debug Section", "Marks the selected code as debug code", 0, "");
        parse.AddToMenu(Host.Commands.ContextMenu);
        parse.SetClickHandler(ParseAllSections);
        Match2 toggle = Host.Commands.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "SwitchDebugSections", "Switch Debug Sections", "Collapses the debug sections of the document", 0, "");
        toggle.AddToMenu(Host.Commands.ContextMenu);
        toggle.SetClickHandler(SwitchActiveDocument);
    }
}
