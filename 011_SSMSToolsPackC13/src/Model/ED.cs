/// <summary>Texts of the smart search's connection errors.</summary>
internal static class ED
{
    public const string Connect_Description = "Could not connect to the server.";
}
