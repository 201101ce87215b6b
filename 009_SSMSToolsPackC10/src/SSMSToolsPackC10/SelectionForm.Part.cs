/// <summary>The rest of SelectionForm: the source of its connection (the active window's database).</summary>
internal sealed partial class SelectionForm
{
	private ConnectionContext aoq => Tie.ConnectionManager;
}
