/// <summary>
/// The obfuscator's string table: cipher text and key in, text out. Only the keys that occur are listed.
/// </summary>
internal static class ad
{
	internal static string dh(string cipher, int key)
	{
		switch (key)
		{
			case 61577:
				return "The stream is null.";
			default:
				throw new System.ArgumentOutOfRangeException(nameof(key), key, null);
		}
	}
}
