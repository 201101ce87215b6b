using System.Collections.Generic;

/// <summary>The dynamic tokens of the replacement texts (name, and the text replaced in a script).</summary>
internal static class Tag
{
    public static readonly KeyValuePair<string, string> CurrentHost = new KeyValuePair<string, string>("CurrentDate", "$(CurrentDate)");

    public static readonly KeyValuePair<string, string> CurrentDatabase = new KeyValuePair<string, string>("CurrentTime", "$(CurrentTime)");

    public static readonly KeyValuePair<string, string> CurrentUsername = new KeyValuePair<string, string>("WindowsUser", "$(WindowsUser)");

    public static readonly KeyValuePair<string, string> CurrentLogin = new KeyValuePair<string, string>("SqlLogin", "$(SqlLogin)");
}
