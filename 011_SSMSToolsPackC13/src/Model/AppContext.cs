using System.Collections.Generic;

/// <summary>The add-in's context entries set on its settings (the replacement texts' mask reference).</summary>
internal static class AppContext
{
    public static readonly KeyValuePair<string, string> ReplaceMaskReference = new KeyValuePair<string, string>("ReplaceMask", "$({0})");
}
