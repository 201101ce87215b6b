/// <summary>Character constants of the script texts.</summary>
internal static class Constants
{
    public const string CR = "\r";
}
