/// <summary>The rest of TabFilterHost: whether the connection dialog opens (the tab tools let it open).</summary>
internal sealed partial class TabFilterHost
{
    public bool OnOpenConnectionDialog()
    {
        return true;
    }
}
