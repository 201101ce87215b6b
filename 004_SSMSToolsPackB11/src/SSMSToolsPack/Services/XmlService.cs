/*
 * A StreamReader that drops every character IsValidXmlChar rejects, so text read through it holds
 * only characters allowed for the version string passed to IsAllowedChar. Read() is where the
 * filtering happens. Read(char[], ...), ReadBlock, ReadLine and ReadToEnd all build on Read() and
 * so apply the same filter. Peek discards rejected characters from the underlying stream until it
 * reaches one it can show. Both constructors pass a flag from fh(1) as the base constructor's
 * detectEncodingFromByteOrderMarks argument.
 */
using System;
using System.IO;
using System.Text;

public class FilteredStreamReader : StreamReader
{
	public FilteredStreamReader(Stream stream) : base(stream, ValueDecoder.fh(1) != 0)
	{
	}

	public FilteredStreamReader(string path) : base(path, ValueDecoder.fh(1) != 0)
	{
	}

	public static bool IsAllowedChar(string xmlVersion, int character)
	{
		// Each of the two looked-up version strings gets its own set of range tests, and any other
		// version string throws ArgumentOutOfRangeException.
		if (xmlVersion == ResourceStringLoader.LookupString(33218))
		{
			if (character <= ValueDecoder.fh(120)
				|| character == ValueDecoder.fh(49)
				|| character == ValueDecoder.fh(78)
				|| (character >= ValueDecoder.fh(57) && character <= ValueDecoder.fh(150))
				|| (character >= ValueDecoder.fh(151) && character <= ValueDecoder.fh(152))
				|| (character >= ValueDecoder.fh(8) && character <= ValueDecoder.fh(153)))
			{
				return ValueDecoder.fh(0) != 0;
			}
			// Reached when no range matched: the greater-than-fh(154) test, taken as 0 or 1, is
			// compared with fh(0).
			return (character > ValueDecoder.fh(154) ? 1 : 0) == ValueDecoder.fh(0);
		}
		if (xmlVersion == ResourceStringLoader.LookupString(33222))
		{
			if (character == ValueDecoder.fh(58) || character == ValueDecoder.fh(23) || character == ValueDecoder.fh(9) || character >= ValueDecoder.fh(41) && character <= ValueDecoder.fh(155))
			{
				return ValueDecoder.fh(1) != 0;
			}
			if (character >= ValueDecoder.fh(156) && character <= ValueDecoder.fh(157))
			{
				return ValueDecoder.fh(1) != 0;
			}
			// Characters from fh(122) upward fall back to the same fh(154) comparison, and smaller
			// unmatched ones take the fh(0) result.
			if (character >= ValueDecoder.fh(122))
			{
				return (character > ValueDecoder.fh(154) ? 1 : 0) == ValueDecoder.fh(0);
			}
			return ValueDecoder.fh(0) != 0;
		}
		throw new ArgumentOutOfRangeException(ResourceStringLoader.LookupString(33210), string.Format(ResourceStringLoader.LookupString(33201), xmlVersion));
	}

	public static bool IsValidXmlChar(int character)
	{
		return FilteredStreamReader.IsAllowedChar(ResourceStringLoader.LookupString(33175), character);
	}

	public override int Read()
	{
		int character;
		do
		{
			character = base.Read();
			// End of stream gives -1, which is returned as is without ever being passed to
			// IsValidXmlChar.
			if (character == -1)
			{
				break;
			}
		}
		while (!IsValidXmlChar(character));
		return character;
	}

	public override int Peek()
	{
		int character;
		while (true)
		{
			character = base.Peek();
			// At end of stream base.Peek gives -1. If that value is not accepted, base.Read also
			// gives -1 and that is returned. A rejected character is consumed, so Peek can move
			// the stream position.
			if (IsValidXmlChar(character))
			{
				return character;
			}
			if ((character = base.Read()) == -1)
			{
				return character;
			}
		}
	}

	public override int Read(char[] buffer, int index, int count)
	{
		// The argument checks all run before any character is consumed.
		if (buffer == null)
		{
			throw new ArgumentNullException(ResourceStringLoader.LookupString(33163));
		}
		if (index < ValueDecoder.fh(0))
		{
			throw new ArgumentOutOfRangeException(ResourceStringLoader.LookupString(33154));
		}
		if (count < ValueDecoder.fh(0))
		{
			throw new ArgumentOutOfRangeException(ResourceStringLoader.LookupString(33156));
		}
		if (buffer.Length - index < count)
		{
			throw new ArgumentException();
		}
		int read = ValueDecoder.fh(0);
		// The buffer is filled one filtered character at a time through Read(), and a short count
		// comes back at end of stream. For example, a count of 4 with three accepted characters
		// left returns 3.
		while (read < count)
		{
			int character = Read();
			if (character == -1)
			{
				return read;
			}
			buffer[index + read] = (char)character;
			read = read + ValueDecoder.fh(1);
		}
		return read;
	}

	public override int ReadBlock(char[] buffer, int index, int count)
	{
		int total = ValueDecoder.fh(0);
		int read;
		do
		{
			// Each pass writes after what is already placed and asks only for the remainder,
			// stopping when a pass reads nothing or count is reached.
			total += read = Read(buffer, index + total, count - total);
		}
		while (read > ValueDecoder.fh(0) && total < count);
		return total;
	}

	public override string ReadLine()
	{
		StringBuilder line = new StringBuilder();
		while (true)
		{
			int character = Read();
			if (character == -1)
			{
				// A partial line is returned at end of stream. Null comes back only when nothing
				// was read, so no empty line is reported after a final terminator.
				if (line.Length > ValueDecoder.fh(0))
				{
					return line.ToString();
				}
				return null;
			}
			// A line ends on either of two characters. When the fh(9) character is followed by the
			// fh(23) one, that second character is consumed too, so the pair ends only one line.
			if (character == ValueDecoder.fh(23) || character == ValueDecoder.fh(9))
			{
				if (character == ValueDecoder.fh(9) && Peek() == ValueDecoder.fh(23))
				{
					Read();
				}
				return line.ToString();
			}
			line.Append((char)character);
		}
	}

	public override string ReadToEnd()
	{
		// Both the buffer size and the builder's initial capacity come from fh(158). The loop
		// stops when Read returns 0, which happens at end of stream.
		char[] buffer = new char[ValueDecoder.fh(158)];
		StringBuilder result = new StringBuilder(ValueDecoder.fh(158));
		int read;
		while ((read = Read(buffer, ValueDecoder.fh(0), buffer.Length)) != 0)
		{
			result.Append(buffer, ValueDecoder.fh(0), read);
		}
		return result.ToString();
	}
}
