// The obfuscator's string runtime. Every call site passes an empty cipher, so the string is the plain text
// stored under its key (the separators of the type-name model).
using System.Collections.Generic;

internal static class StringDecryptor
{
	private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
	{
		{ 58098, ", " },
		{ 58500, "*" },
		{ 58508, "]" },
		{ 58602, "[" },
		{ 58611, "&" },
		{ 62514, "," },
	};

	internal static string DecryptString(string cipher, int key)
	{
		return cipher.Length == 0 ? Strings[key] : cipher;
	}
}
