/// <summary>
/// The package's name, as the custom folders form shows it.
/// </summary>
internal static class SSMSToolsPackC
{
    public const string SSMSToolsPackC_packageName = "SSMS Tools Pack";
}
