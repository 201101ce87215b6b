/// <summary>
/// Maps a string to another by XOR-ing every character with the key's low 16 bits. Applying it
/// twice with the same key returns the input.
/// </summary>
internal sealed class Strings
{
	private sealed class XorDecoder
	{
		public static readonly XorDecoder Instance = new XorDecoder();

		private XorDecoder()
		{
		}

		public string Transform(string text, int key)
		{
			int index = text.Length;
			char[] array = text.ToCharArray();
			while (--index >= 0)
			{
				array[index] = (char)(array[index] ^ key);
			}
			return new string(array);
		}
	}

	public static string Decode(string text, int key)
	{
		return XorDecoder.Instance.Transform(text, key);
	}
}
