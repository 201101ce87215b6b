using EnvDTE80;

/// <summary>The add-in as the features see it (<c>base.Addin</c>): the SSMS application object and the connection provider.</summary>
internal sealed class AddinContext
{
    public AddinContext(DTE2 application)
    {
        Application = application;
        ConnectionProvider = new ConnectionProvider();
    }

    public DTE2 Application { get; }

    public ConnectionProvider ConnectionProvider { get; }
}
