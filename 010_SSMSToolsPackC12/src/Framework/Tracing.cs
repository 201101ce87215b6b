/// <summary>
/// Static ways into the query window for the INSERT-statement writers: the window they write into, the screen
/// updating they switch off around the write, and the results pane whose grids they read.
/// Kept in the global namespace (RegSvrEnum.dll has a private type of this name).
/// </summary>
internal static class Tracing
{
    public static C12Host Current
    {
        get { return C12Host.Current; }
    }

    public static C12Host ab
    {
        get { return C12Host.Current; }
    }

    public static C12ResultsPane ac
    {
        get { return C12Host.Current.Results; }
    }
}

/// <summary>
/// The host the Object Explorer commands reach: shortcut scope, menus, Object Explorer.
/// </summary>
internal static class IntegrationHost
{
    public static ShortcutSet aa
    {
        get { return C12Host.Current.Shortcuts; }
    }

    public static C12MenuSet z
    {
        get { return C12Host.Current.Menus; }
    }

    public static ExplorerSet t
    {
        get { return C12Host.Current.Explorer; }
    }
}

/// <summary>
/// The application and its windows, for the cell context menu.
/// </summary>
internal static class ApplicationHost
{
    public static EnvDTE80.DTE2 p
    {
        get { return C12Host.Current.Dte; }
    }

    public static WindowSet y
    {
        get { return C12Host.Current.Windows; }
    }
}

/// <summary>
/// The shell's commands, toolbar and shortcut scope, for the run-statement shortcuts.
/// </summary>
internal static class VsShell
{
    public static C12MenuSet CommandBarSet
    {
        get { return C12Host.Current.Menus; }
    }

    public static ShortcutSet ShortcutConstants
    {
        get { return C12Host.Current.Shortcuts; }
    }
}
