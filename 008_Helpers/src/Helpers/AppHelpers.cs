using EnvDTE;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.RegisteredServers;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

[ComVisible(false)]
public static class AppHelpers
{
	public static Color HighlightColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));

	public static DataTable AvailableServers;

	public static SynchronizationContext UiContext;

	public static string StatusText;

	public static Version ProductVersion;

	public static string DefaultText = "";

	public static string AssemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

	public static IList<string> ServerNames = new List<string>();

	// 004's ArgumentFormatter.lw: the names of the settings the options dialog (SettingsFormBase) does not let change.
	public static IList<string> LockedSettingNames = new List<string>();

	private static string dataFolder;

	public const string PrimaryGuid = "D5EDFDF5-D37B-49D9-88A1-34CDBD7BD991";

	public const string SecondaryGuid = "7560377F-344C-4C07-9FF2-846324B903E4";

	public static string DataFolder
	{
		get
		{
			if (AppHelpers.dataFolder != null)
			{
				return AppHelpers.dataFolder;
			}
			if (!string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)))
			{
				AppHelpers.dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.fe(10663));
			}
			else
			{
				AppHelpers.dataFolder = "";
			}
			return AppHelpers.dataFolder;
		}
	}

	public static MethodInfo GetMethodInfo(Expression<Action> expression)
	{
		return ((MethodCallExpression)expression.Body).Method;
	}

	public static MethodInfo GetMethodInfo2<T>(Expression<Action<T>> expression)
	{
		return ((MethodCallExpression)expression.Body).Method;
	}

	public static MethodInfo GetMethodInfo3<T1, T2>(Expression<Action<T1, T2>> expression)
	{
		return ((MethodCallExpression)expression.Body).Method;
	}

	public static void SendCommandText(IntPtr handle, string text)
	{
		f.b(handle, 226U, IntPtr.Zero, text);
	}

	public static void PostCommandText(IntPtr handle, string text)
	{
		f.b(handle, 227U, IntPtr.Zero, text);
	}

	public static void NativeMethods(IntPtr handle)
	{
		f.a(handle, 228U, new IntPtr(2), IntPtr.Zero);
	}

	public static void PostCommandMessage(IntPtr handle, uint command)
	{
		f.a(handle, 228U, new IntPtr(command), IntPtr.Zero);
	}

	public static string ReadFileDecoded(string path)
	{
		string result;
		try
		{
			using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				using (CleanStreamReader streamReader = new CleanStreamReader(fileStream))
				{
					result = streamReader.ReadToEnd();
				}
			}
		}
		catch (IOException ex)
		{
			TraceLogger.LogException(StringTable.fe(10677), ex.Message, ex);
			result = null;
		}
		catch (UnauthorizedAccessException ex2)
		{
			TraceLogger.LogException(StringTable.fe(10564), ex2.Message, ex2);
			result = null;
		}
		catch (SecurityException ex3)
		{
			TraceLogger.LogException(StringTable.fe(10598), ex3.Message, ex3);
			result = null;
		}
		return result;
	}

	public static string ReadFileText(string path)
	{
		string result;
		try
		{
			using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				using (StreamReader streamReader = new StreamReader(fileStream))
				{
					result = streamReader.ReadToEnd();
				}
			}
		}
		catch (IOException ex)
		{
			TraceLogger.LogException(StringTable.fe(10511), ex.Message, ex);
			result = null;
		}
		catch (UnauthorizedAccessException ex2)
		{
			TraceLogger.LogException(StringTable.fe(10526), ex2.Message, ex2);
			result = null;
		}
		catch (SecurityException ex3)
		{
			TraceLogger.LogException(StringTable.fe(10544), ex3.Message, ex3);
			result = null;
		}
		return result;
	}

	public static int GetComPointer(object instance)
	{
		IntPtr iunknownForObject = Marshal.GetIUnknownForObject(instance);
		Marshal.Release(iunknownForObject);
		return iunknownForObject.ToInt32();
	}

	public static string DescribeObjects(params object[] arr)
	{
		string result;
		try
		{
			string text = "";
			if (arr != null)
			{
				for (int i = 0; i < arr.Length; i++)
				{
					if (arr[i] != null)
					{
						text = string.Concat(new string[]
						{
							text,
							arr[i].GetType().Name,
							StringTable.fe(10463),
							arr[i].ToString(),
							StringTable.fe(10449)
						});
					}
					else
					{
						text += StringTable.fe(10457);
					}
				}
			}
			result = text;
		}
		catch (Exception ex)
		{
			result = ex.Message;
		}
		return result;
	}

	public static string DescribeException(Exception exception)
	{
		StringBuilder stringBuilder = new StringBuilder();
		while (exception != null)
		{
			stringBuilder.Append(StringTable.fe(10451)).AppendLine(exception.GetType().ToString());
			stringBuilder.AppendLine(StringTable.fe(10495)).Append(StringTable.fe(10380)).AppendLine(exception.Message);
			if (exception.Data.Count > 0)
			{
				stringBuilder.AppendLine(StringTable.fe(10467));
				foreach (object arg in exception.Data.Keys)
				{
					stringBuilder.Append(StringTable.fe(10368)).Append(arg.ToString()).Append(StringTable.fe(10374)).AppendLine(exception.Data[arg].ToString());
				}
			}
			stringBuilder.AppendLine(StringTable.fe(10395)).AppendLine(exception.StackTrace).AppendLine();
			exception = exception.InnerException;
			if (exception != null)
			{
				stringBuilder.AppendLine(StringTable.fe(10414));
			}
		}
		return stringBuilder.ToString();
	}

	public static IList<string> GetAvailableServerNames()
	{
		List<string> list = new List<string>();
		DataTable dataTable = SmoApplication.EnumAvailableSqlServers(false);
		if (dataTable != null)
		{
			foreach (DataRow dataRow in dataTable.Rows)
			{
				list.Add(dataRow[StringTable.fe(10315)].ToString().ToUpper());
			}
		}
		RegistryKey registryKey;
		if (Environment.Is64BitOperatingSystem)
		{
			registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
		}
		else
		{
			registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
		}
		registryKey = registryKey.OpenSubKey(StringTable.fe(10318));
		if (registryKey != null)
		{
			object value = registryKey.GetValue(StringTable.fe(10342));
			if (value != null)
			{
				string[] array = (string[])value;
				if (array.Length != 0)
				{
					string[] array2 = array;
					for (int i = 0; i < array2.Length; i++)
					{
						string text = array2[i];
						string text2 = "";
						if (text == StringTable.fe(10251))
						{
							text2 = Environment.MachineName.ToUpper();
						}
						else
						{
							text2 = (Environment.MachineName + StringTable.fe(10247) + text).ToUpper();
						}
						if (!list.Contains(text2))
						{
							list.Add(text2);
						}
					}
				}
			}
		}
		try
		{
			IList<Microsoft.SqlServer.Management.RegisteredServers.RegisteredServer> registeredlocalservers = VsServices.RegisteredServers;
			if (registeredlocalservers != null)
			{
				using (IEnumerator<Microsoft.SqlServer.Management.RegisteredServers.RegisteredServer> enumerator = registeredlocalservers.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Microsoft.SqlServer.Management.RegisteredServers.RegisteredServer registeredServer = enumerator.Current;
						string text3 = "";
						if (registeredServer.ServerName != null)
						{
							text3 = registeredServer.ServerName.ToUpper();
							if (!list.Contains(text3))
							{
								list.Add(text3);
							}
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			TraceLogger.LogException(StringTable.fe(10265), ex.Message, ex);
		}
		return list;
	}

	public static bool TryExecuteDteCommand(AddInConnector app, string command)
	{
		bool result;
		try
		{
			if (((EnvDTE._DTE)app.Dte2.DTE).Commands.Item(command, -1).IsAvailable)
			{
				((EnvDTE._DTE)app.Dte2.DTE).ExecuteCommand(command, "");
				result = true;
				return result;
			}
		}
		catch
		{
		}
		result = false;
		return result;
	}

	public static bool TryRunDteCommand(AddInConnector app)
	{
		bool result;
		try
		{
			if (((EnvDTE._DTE)app.Dte2.DTE).Commands.Item(StringTable.fe(10283), -1).IsAvailable)
			{
				((EnvDTE._DTE)app.Dte2.DTE).ExecuteCommand(StringTable.fe(10283), "");
				result = true;
				return result;
			}
		}
		catch
		{
		}
		result = false;
		return result;
	}

	public static bool InsertTextInEditor(AddInConnector app, string commandText, bool executeCommand, UIConnectionInfo connectionInfo)
	{
		Window window = app.StatusBar.CreateBlankScriptWindow(connectionInfo);
		if (window != null)
		{
			VsServices.GetTextDocument(window).StartPoint.CreateEditPoint().Insert(commandText);
			if (executeCommand)
			{
				return AppHelpers.TryRunDteCommand(app);
			}
			return true;
		}
		return false;
	}

	public static bool InsertTextInEditor(AddInConnector app, string commandText, bool executeCommand)
	{
		return AppHelpers.InsertTextInEditor(app, commandText, executeCommand, null);
	}

	public static byte[] CompressBytes(byte[] data)
	{
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			memoryStream.Write(data, 0, data.Length);
			memoryStream.Position = 0L;
			using (MemoryStream memoryStream2 = new MemoryStream())
			{
				using (DeflateStream deflateStream = new DeflateStream(memoryStream2, CompressionMode.Compress))
				{
					byte[] array = new byte[4096];
					int num;
					while ((num = memoryStream.Read(array, 0, array.Length)) != 0)
					{
						deflateStream.Write(array, 0, num);
					}
				}
				buffer = memoryStream2.ToArray();
			}
		}
		return buffer;
	}

	public static Stream CompressStream(Stream inputStream)
	{
		MemoryStream memoryStream = new MemoryStream();
		using (DeflateStream deflateStream = new DeflateStream(memoryStream, CompressionMode.Compress, true))
		{
			byte[] array = new byte[4096];
			int num;
			while ((num = inputStream.Read(array, 0, array.Length)) != 0)
			{
				deflateStream.Write(array, 0, num);
			}
		}
		memoryStream.Position = 0L;
		return memoryStream;
	}

	public static byte[] DecompressBytes(byte[] data)
	{
		byte[] result;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			memoryStream.Write(data, 0, data.Length);
			memoryStream.Position = 0L;
			using (MemoryStream memoryStream2 = new MemoryStream())
			{
				using (DeflateStream deflateStream = new DeflateStream(memoryStream, CompressionMode.Decompress))
				{
					byte[] array = new byte[4096];
					int num;
					while ((num = deflateStream.Read(array, 0, array.Length)) != 0)
					{
						memoryStream2.Write(array, 0, num);
					}
				}
				result = memoryStream2.ToArray();
			}
		}
		return result;
	}

	public static string ReplaceMachineName(string instanceName)
	{
		instanceName = Regex.Replace(instanceName, StringTable.fe(10297), Environment.MachineName, RegexOptions.IgnoreCase);
		return instanceName;
	}

	public static string NormalizeServerName(string server)
	{
		IPAddress ipaddress;
		if (!IPAddress.TryParse(server, out ipaddress))
		{
			server = (AppHelpers.ReplaceMachineName(server).Split(new char[] { ',' }).FirstOrDefault<string>() ?? server);
		}
		return server;
	}

	public static string DescribeConnection(UIConnectionInfo connectionInfo)
	{
		if (connectionInfo == null)
		{
			return StringTable.fe(12237);
		}
		return StringTable.fe(12248) + connectionInfo.ServerName + StringTable.fe(12250) + UIConnectionInfoUtil.GetDatabaseName(connectionInfo) + StringTable.fe(12254);
	}

	public static string SanitizeFileName(string str)
	{
		return string.Join(StringTable.fe(12240), str.Split(Path.GetInvalidFileNameChars()));
	}

	public static string SanitizePath(string str)
	{
		return string.Join(StringTable.fe(12242), str.Split(Path.GetInvalidPathChars()));
	}

	public static TSqlParser CreateParser(bool initialQuotedIdentifiers)
	{
		return new TSql160Parser(initialQuotedIdentifiers);
	}
}
