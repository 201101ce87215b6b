using EnvDTE80;

/// <summary>
/// The database cache's start: its options command on the Tools menu.
/// </summary>
public partial class DatabaseCacheCommand
{
    protected internal override void Start()
    {
        Match2 command = Host.Commands.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "DatabaseCacheOptions", "Database Cache Options...", "Options of the database cache", 0, "");
        command.AddToMenu(Host.Menus.ToolsMenu);
        command.SetClickHandler(ShowDialog);
    }
}
