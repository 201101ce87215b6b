using Microsoft.Win32;

public sealed class RegistryReader
{
	public static bool CanAccessRegistry()
	{
		bool result;
		try
		{
			int num;
			result = f.d(out num, 0);
		}
		catch
		{
			result = false;
		}
		return result;
	}

	public static string ReadUserRegistryValue()
	{
		string name = StringTable.fe(12244);
		RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name, true);
		return registryKey.GetValue(StringTable.fe(12176), "").ToString();
	}

	public static string KeyName = StringTable.fe(12206);
}
