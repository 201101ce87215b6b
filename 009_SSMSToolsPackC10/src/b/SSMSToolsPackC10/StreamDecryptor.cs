using System.IO;

internal sealed class StreamDecryptor
{
	public static MemoryStream DecryptStream(Stream input)
	{
		BinaryReader reader = new BinaryReader(input);
		// The first flag byte is read only to advance the stream; its value is never used.
		reader.ReadBoolean();
		bool compressed = reader.ReadBoolean();
		int length = reader.ReadUInt16();
		byte[] header = new byte[length];
		reader.Read(header, 0, length);
		byte[] key = new byte[4];
		reader.Read(key, 0, 4);
		// Each header byte is XORed with the four key bytes in rotation, so header byte 4 uses
		// key[0] again.
		for (int i = 0; i < length; i++)
		{
			header[i] = (byte)(header[i] ^ key[i % 4]);
		}
		// The string read from the unmasked header is discarded.
		new BinaryReader(new MemoryStream(header, writable: false)).ReadString();
		MemoryStream output = new MemoryStream();
		if (compressed)
		{
			// The payload is everything after the key, read from the current position to the end
			// of the stream.
			DeflateDecoder.Decompress(reader.BaseStream, output);
		}
		else
		{
			CopyStream(reader.BaseStream, output);
		}
		// Rewinding lets the caller read the result from its first byte.
		output.Position = 0L;
		return output;
	}

	private static void CopyStream(Stream source, Stream destination)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			byte[] buffer;
			int num = source.Read(buffer = array, 0, buffer.Length);
			if (num <= 0)
			{
				break;
			}
			destination.Write(buffer, 0, num);
		}
	}

	internal static int SelectConstant(int value)
	{
		// Any value not listed returns -1.
		switch (value)
		{
		case 98:
			return -61;
		case 100:
			return -52;
		case 105:
			return -49;
		case 110:
			return -46;
		case 111:
			return -26;
		default:
			return -1;
		}
	}
}
