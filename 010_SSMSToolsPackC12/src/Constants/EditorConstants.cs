/// <summary>
/// EnvDTE window kinds the tab commands tell apart.
/// </summary>
internal static class LiteralKind
{
    public const string Document = "Document";
    public const string Tool = "Tool";
}

/// <summary>
/// Query languages whose windows the tab commands leave alone (no T-SQL connection).
/// </summary>
internal static class LiteralLanguage
{
    public const string DaxQuery = "DAX";
    public const string MdxQuery = "MDX";
}

/// <summary>
/// The XML names and image key of the server-group folders.
/// </summary>
internal static class Literals
{
    public const string ElementGroup = "group";
    public const string AttributeName = "name";
    public const string ElementServer = "Connection";
    public const string GroupClosedImage = "GroupClosed";
}

/// <summary>
/// Point size of a label's font per pixel of its height.
/// </summary>
internal static class GlobalConstants
{
    public const double FontToCharSizeRatio = 0.6;
}

/// <summary>
/// The settings context of the database cache (the client it runs in).
/// </summary>
internal static class sssmmm05_001_5208
{
    public const string CtxtClient = "Client";
    public const string SSMS = "SSMS";
}

/// <summary>
/// The custom-script texts: the current-database token (its value is quoted for brackets) and messages.
/// </summary>
internal static class Constans
{
    public const string CurrentDatabase = "$(CurrentDatabase)";
    public const string CurrentDatabaseSearchText = "]";
    public const string CurrentDatabaseReplaceText = "]]";
    public const string NoDatabase = "master";
    public const string CustomScriptTitile = "Run Custom Script";
    public const string RunCustomScriptFeatureNotEnabled = "The Run Custom Script feature is not enabled. Enable it in the SSMS Tools Pack options.";
}
