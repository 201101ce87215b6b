/// <summary>
/// The INSERT statements' start: the settings command, the menu of the four command pairs, and the INSERT script
/// of the selected table (its handler was on no menu).
/// </summary>
public partial class SettingsCommandBarExtender
{
    protected internal override void Start()
    {
        CreateSSMSToolsPackMenubarItem();
        Match2 script = Package.Host.Commands.CreateCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "GenerateInsertScript",
            "Script Table Data as INSERTs...", "The INSERT script of the table whose name is selected", 0, "", EnvDTE80.vsCommandStyle.vsCommandStyleText);
        script.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, true);
        script.AddHandler(() =>
        {
            EnvDTE.TextDocument document = C12Link.GetTextDocument(Host.Dte.ActiveWindow);
            CommandGenerateScript_Handler(document == null ? "" : document.Selection.Text.Trim());
            return true;
        });
    }
}
