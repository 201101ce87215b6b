/// <summary>
/// The scope prefixes of key bindings ("Global::", "Text Editor::"): a command's shortcut is the scope and the keys.
/// </summary>
public class ShortcutSet
{
    public string Scope { get { return "Global::"; } }
    public string ShortcutScope { get { return "Global::"; } }
    public string Prefix { get { return "Text Editor::"; } }
    public string ShiftPrefix { get { return "Global::"; } }
    public string d { get { return "Global::"; } }
}
