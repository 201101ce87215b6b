/*
 * Static helpers for a SQL Server Management Studio add-in. They read text files and log failures
 * instead of throwing, format objects and exception chains as text, and collect SQL Server names
 * from the network, the local registry and registered servers. They also insert text into a query
 * editor window and optionally execute it, compress and decompress bytes with raw Deflate, and
 * make strings usable as file names. The public static fields are shared state that other code
 * assigns and reads; `Decompress` only accepts output in the format `Compress` produces.
 * `EnvironmentCheck` separately wraps an internet-connectivity query and a per-user registry read.
 */
using System.Runtime.InteropServices;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using EnvDTE;
using Microsoft.SqlServer.Management.RegisteredServers;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.Win32;
using Microsoft.SqlServer.Management.Smo;
using System.Net;
using System.IO.Compression;

[ComVisible(false)]
public static class DevToolkit
{
  public static Color HighlightColor = Color.FromArgb(0, 113, 156);
  public static DataTable ServerTable;
  public static SynchronizationContext UiContext;
  public static string Label;
  public static Version AppVersion;
  public static string RootPath = "";
  public static string AssemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
  /// <summary>
  /// Holds the cached result of `SettingsFile`; null means it has not been computed yet.
  /// </summary>
  private static string settingsFile = null;

  /// <summary>
  /// Computed on first access and cached. When the AppData path is empty, "" is cached, and because
  /// that is not null the lookup is never retried.
  /// </summary>
  public static string SettingsFile => settingsFile ?? (settingsFile = string.IsNullOrEmpty(
                                                        Environment.GetFolderPath(
                                                          Environment.SpecialFolder
                                                                     .ApplicationData))
                                        ? ""
                                        : Path.Combine(
                                            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                            "SSMSToolsAddIn"));

  public static void SetControlText(IntPtr handle, string text) => NativeMethods.SendMessage(handle, 12U, IntPtr.Zero, text);

  public static void SetControlCaption(IntPtr handle, string text) => NativeMethods.SendMessage(handle, 13U, IntPtr.Zero, text);

  public static void PostCloseMessage(IntPtr handle) => NativeMethods.PostMessage(handle, 14U, new IntPtr(1), IntPtr.Zero);

  /// <summary>
  /// Returns the whole file text, or null if opening or reading fails with an I/O, access or
  /// security exception; those are logged and not rethrown. `FileShare.Read` lets other readers
  /// keep the file open but fails if another process holds it open for writing.
  /// </summary>
  public static string ReadFileWithReader(string path)
  {
    string str = (string) null;
    try
    {
      using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        using (FilteredStreamReader reader = new FilteredStreamReader(fileStream))
          str = reader.ReadToEnd();
      }
    }
    catch (IOException ex)
    {
      TraceLogger.LogException("SSMSToolsAddIn", ex.Message, ex);
    }
    catch (UnauthorizedAccessException ex)
    {
      TraceLogger.LogException("SSMSToolsAddIn.", ex.Message, ex);
    }
    catch (System.Security.SecurityException ex)
    {
      TraceLogger.LogException("SSMSToolsAddIn.", ex.Message, ex);
    }
    return str;
  }

  /// <summary>
  /// Same as `ReadFileWithReader` but decodes with a plain `StreamReader`, with the same
  /// null-on-failure behaviour.
  /// </summary>
  public static string NativeWindowApi(string path)
  {
    string str = (string) null;
    try
    {
      using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        using (StreamReader streamReader = new StreamReader(fileStream))
          str = streamReader.ReadToEnd();
      }
    }
    catch (IOException ex)
    {
      TraceLogger.LogException("SSMSToolsAddIn", ex.Message, ex);
    }
    catch (UnauthorizedAccessException ex)
    {
      TraceLogger.LogException("SSMSToolsAddIn.", ex.Message, ex);
    }
    catch (System.Security.SecurityException ex)
    {
      TraceLogger.LogException("SSMSToolsAddIn.", ex.Message, ex);
    }
    return str;
  }

  public static int GetComPointerValue(object value)
  {
    // `GetIUnknownForObject` adds a COM reference, so it is released at once to leave the object's
    // count unchanged; only the pointer value is returned.
    IntPtr iunknownForObject = Marshal.GetIUnknownForObject(value);
    Marshal.Release(iunknownForObject);
    return iunknownForObject.ToInt32();
  }

  /// <summary>
  /// Builds one line per argument, for example (5, null) gives "Int32: 5\r\n\tNULL\r\n". If any
  /// `ToString` throws, the exception message is returned instead of the partial text.
  /// </summary>
  public static string DescribeObjects(params object[] values)
  {
    try
    {
      string str = "";
      if (values == null || values.Length == 0)
        return str;
      for (int index = 0; index < values.Length; ++index)
        str = values[index] != null ? str + values[index].GetType().Name + ": " + values[index].ToString() + "\r\n" : str + "\tNULL\r\n";
      return str;
    }
    catch (Exception ex)
    {
      return ex.Message;
    }
  }

  /// <summary>
  /// Walks the exception and every `InnerException` below it, adding type, message, `Data` entries
  /// and stack trace for each level. The argument must not be null, because the first pass
  /// dereferences it before any check.
  /// </summary>
  public static string DocumentLookup(Exception exception)
  {
    StringBuilder stringBuilder = new StringBuilder();
    Exception current = exception;
    do
    {
      stringBuilder.Append("\r\n<Exception Type:\r\n").AppendLine(current.GetType().ToString());
      stringBuilder.AppendLine("\r\n<Message>").Append("    Message: ").AppendLine(current.Message);
      if (current.Data.Count > 0)
      {
        stringBuilder.AppendLine("\r\n<Extra details>");
        foreach (object key in current.Data.Keys)
          stringBuilder.Append("\tKey: ").Append(key.ToString()).Append("\r\n\tValue: ").AppendLine(current.Data[key].ToString());
      }
      stringBuilder.AppendLine("\r\n<StackTrace>").AppendLine(current.StackTrace).AppendLine();
      current = current.InnerException;
      if (current != null)
        stringBuilder.AppendLine("\r\n< InnerException is a another type of Exception.\r\n");
    }
    while (current != null);
    return stringBuilder.ToString();
  }

  /// <summary>
  /// Merges three sources into upper-case names. Entries from network enumeration are added without
  /// a duplicate check; registry and registered-server entries are only added if not already
  /// present. If all sources yield nothing, "(local)" is returned.
  /// </summary>
  public static IList<string> GetSqlServerNames()
  {
    List<string> list = new List<string>();
    DataTable availableSqlServers = SmoApplication.EnumAvailableSqlServers(false);
    if (availableSqlServers != null && availableSqlServers.Rows.Count > 0)
    {
      foreach (DataRow row in availableSqlServers.Rows)
        list.Add(row["Server"].ToString().ToUpper());
    }
    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
    if (registryKey != null)
    {
      object value = registryKey.GetValue("InstalledInstances");
      if (value != null)
      {
        string[] installedInstances = (string[]) value;
        if (installedInstances.Length != 0)
        {
          for (int index = 0; index < installedInstances.Length; ++index)
          {
            string str1 = installedInstances[index];
            string str2 = "";
            // The default instance is addressed by machine name alone, and named instances as
            // MACHINE\INSTANCE. For example, on machine dev1, SQLEXPRESS becomes
            // "DEV1\SQLEXPRESS".
            if (str1 == "MSSQLSERVER")
              str2 = Environment.MachineName.ToUpper();
            else
              str2 = (Environment.MachineName + "\\" + str1).ToUpper();
            if (!list.Contains(str2))
              list.Add(str2);
          }
        }
      }
    }
    IList<RegisteredServer> registeredServers = ShellHelper.RegisteredServers;
    if (registeredServers != null)
    {
      foreach (RegisteredServer registeredServer in registeredServers)
      {
        string str3 = "";
        if (registeredServer.ServerName != null)
        {
          IPAddress result;
          // Non-IP names have a leading "." and "(local)"/"(LOCAL)" rewritten to the machine name.
          // On dev1, ".\SQLEXPRESS" becomes "DEV1\SQLEXPRESS" and so matches the registry entry
          // above. IP addresses are kept as typed.
          if (!IPAddress.TryParse(registeredServer.ServerName, out result))
            str3 = ((registeredServer.ServerName == "." || registeredServer.ServerName.StartsWith(".\\")) ? Environment.MachineName + registeredServer.ServerName.Substring(1) : registeredServer.ServerName).Replace("(local)", Environment.MachineName).Replace("(LOCAL)", Environment.MachineName).ToUpper();
          else
            str3 = registeredServer.ServerName.ToUpper();
          if (!list.Contains(str3))
            list.Add(str3);
        }
      }
    }
    if (list.Count == 0)
      list.Add("(local)");
    return list;
  }

  /// <summary>
  /// Returns false when the command is unavailable or when any exception occurs during lookup or
  /// execution.
  /// </summary>
  public static bool TryRunCommand(ToolsAddIn toolsAddIn)
  {
    try
    {
      if (!((_DTE) toolsAddIn.Dte.DTE).Commands.Item((object) "Query.Execute", -1).IsAvailable)
        return false;
      ((_DTE) toolsAddIn.Dte.DTE).ExecuteCommand("Query.Execute", "");
      return true;
    }
    catch
    {
    }
    return false;
  }

  /// <summary>
  /// Returns false if no query window is found. The text goes at the start of the document, before
  /// any existing text. Without `runCommand` the result is true once the text is inserted;
  /// otherwise it is the result of the execute attempt.
  /// </summary>
  public static bool InsertTextIntoEditor(ToolsAddIn toolsAddIn, string text, bool runCommand, UIConnectionInfo connectionInfo)
  {
    Window window = toolsAddIn.SelectionHandler.GetQueryWindow(connectionInfo);
    if (window == null)
      return false;
    ShellHelper.GetActiveTextDocument(window).StartPoint.CreateEditPoint().Insert(text);
    return !runCommand || TryRunCommand(toolsAddIn);
  }

  /// <summary>
  /// Forwards to `InsertTextIntoEditor` with no connection info.
  /// </summary>
  public static bool ErrorCodeTable(ToolsAddIn toolsAddIn, string text, bool runCommand) => InsertTextIntoEditor(toolsAddIn, text, runCommand, null);

  /// <summary>
  /// Produces raw Deflate data without a GZip or zlib header. The input is copied in 64 KB chunks.
  /// </summary>
  public static byte[] Compress(byte[] stringToCompress)
  {
    using (MemoryStream memoryStream1 = new MemoryStream())
    {
      memoryStream1.Write(stringToCompress, 0, stringToCompress.Length);
      memoryStream1.Position = 0L;
      using (MemoryStream memoryStream2 = new MemoryStream())
      {
        // The Deflate stream must be disposed before `ToArray` so its final block is flushed into
        // the output. `ToArray` still works after the underlying stream has been closed.
        using (DeflateStream deflateStream = new DeflateStream(memoryStream2, CompressionMode.Compress))
        {
          byte[] buffer = new byte[65536];
          int count;
          while ((count = memoryStream1.Read(buffer, 0, buffer.Length)) != 0)
            deflateStream.Write(buffer, 0, count);
        }
        return memoryStream2.ToArray();
      }
    }
  }

  /// <summary>
  /// Reverses `Compress`. Input that is not raw Deflate data makes the read loop throw.
  /// </summary>
  public static byte[] Decompress(byte[] stringToDecompress)
  {
    using (MemoryStream memoryStream1 = new MemoryStream())
    {
      memoryStream1.Write(stringToDecompress, 0, stringToDecompress.Length);
      memoryStream1.Position = 0L;
      using (MemoryStream memoryStream2 = new MemoryStream())
      {
        using (DeflateStream deflateStream = new DeflateStream(memoryStream1, CompressionMode.Decompress))
        {
          byte[] buffer = new byte[65536];
          int count;
          while ((count = deflateStream.Read(buffer, 0, buffer.Length)) != 0)
            memoryStream2.Write(buffer, 0, count);
        }
        return memoryStream2.ToArray();
      }
    }
  }

  /// <summary>
  /// Each run between invalid characters is joined with "-". For example, "a:b?c" becomes "a-b-c",
  /// and adjacent invalid characters give several dashes: "a&lt;&gt;b" becomes "a--b".
  /// </summary>
  public static string SanitizeFileName(string fileName) => String.Join("-", fileName.Split(Path.GetInvalidFileNameChars()));
}

public sealed class EnvironmentCheck
{
  public static string DefaultTitle = "delete";

  /// <summary>
  /// Returns the result of the WinINet connected-state query, or false if the call throws, for
  /// example when the native call cannot be made.
  /// </summary>
  public static bool IsEnabled()
  {
    try
    {
      int dwFlags;
      return NativeMethods.InternetGetConnectedState(out dwFlags, 0);
    }
    catch
    {
      return false;
    }
  }

  /// <summary>
  /// Returns "" when the key is missing (the `?.` yields null) or when the value is absent (the
  /// default "" is used). The key is opened with write access although only a read follows.
  /// </summary>
  public static string GetRegisteredValue()
  {
    string name = "SOFTWARE\\SQLPopup";
    return Registry.CurrentUser.OpenSubKey(name, true)?.GetValue("RestIndexKey", (object) "").ToString() ?? "";
  }
}
