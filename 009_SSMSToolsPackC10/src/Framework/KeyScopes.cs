/// <summary>
/// The scopes of the key bindings the features give their commands (Host.Texts, Context.Keyboard): a binding is
/// "scope::keys".
/// </summary>
public class KeyScopes
{
	public string EditorScope => "Text Editor::";

	public string SearchInGridCaption => "Global::";
}
