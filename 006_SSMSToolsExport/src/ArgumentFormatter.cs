using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// The add-in's shared state (host version, environment table, data folder) and its text helpers for logs and
/// reports. Set under readable names at start-up; some readers use the short names.
/// </summary>
public static class ArgumentFormatter
{
    public static Version ProductVersion;

    public static DataTable EnvironmentInfo;

    public static string DataFolder;

    public static SynchronizationContext SyncContext;

    public static string MainWindowHash;

    /// <summary>Accent colour of the report dialog's tab labels.</summary>
    public static Color ln
    {
        get { return Color.FromArgb(0, 122, 204); }
    }

    public static DataTable lo
    {
        get { return EnvironmentInfo; }
    }

    public static string lq
    {
        get { return DataFolder; }
    }

    public static Version lr
    {
        get { return ProductVersion; }
    }

    public static string FormatException(Exception exception)
    {
        StringBuilder text = new StringBuilder();
        for (Exception e = exception; e != null; e = e.InnerException)
        {
            text.Append(e.GetType().FullName).Append(": ").AppendLine(e.Message);
            foreach (object key in e.Data.Keys)
            {
                text.Append(key).Append(" = ").Append(e.Data[key]).AppendLine();
            }
            text.AppendLine(e.StackTrace);
        }
        return text.ToString();
    }

    public static string l(Exception exception)
    {
        return FormatException(exception);
    }

    public static string FormatArguments(object[] arguments)
    {
        StringBuilder text = new StringBuilder();
        foreach (object argument in arguments)
        {
            if (text.Length > 0)
            {
                text.Append(", ");
            }
            text.Append(argument == null ? "null" : argument.ToString());
        }
        return text.ToString();
    }

    public static string k(object[] arguments)
    {
        return FormatArguments(arguments);
    }

    /// <summary>Server name as the cache keys it: the local machine under its name instead of "." or "(local)".</summary>
    public static string u(string serverName)
    {
        string name = serverName ?? "";
        foreach (string local in new[] { ".", "(local)", "localhost" })
        {
            if (name.Equals(local, StringComparison.OrdinalIgnoreCase) || name.StartsWith(local + "\\", StringComparison.OrdinalIgnoreCase))
            {
                return Environment.MachineName + name.Substring(local.Length);
            }
        }
        return name;
    }

    public static TSqlParser z(bool quotedIdentifiers)
    {
        return new TSql130Parser(quotedIdentifiers);
    }

    /// <summary>Identity of a COM object (its IUnknown pointer), the same for every wrapper of it.</summary>
    public static int GetComPointer(object comObject)
    {
        if (!Marshal.IsComObject(comObject))
        {
            return comObject.GetHashCode();
        }
        IntPtr unknown = Marshal.GetIUnknownForObject(comObject);
        Marshal.Release(unknown);
        return unknown.ToInt32();
    }
}
