/*
 * Throws InvalidOperationException for a null stream; otherwise returns the result of
 * StreamFactory.fz.
 */
using System;
using System.IO;
internal sealed class StreamValidator
{
	internal static Stream ValidateStream(Stream stream)
	{
		if (stream == null)
		{
			throw new InvalidOperationException(StringSource.dg("", 61577));
		}
		Stream result = StreamFactory.fz(stream);
		return result;
	}
}
