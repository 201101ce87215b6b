/*
 * Throws InvalidOperationException for a null stream; otherwise returns the result of
 * StreamWrapper.gc.
 */
using System;
using System.IO;

internal sealed class StreamHelper
{
	internal static Stream ToReadableStream(Stream stream)
	{
		if (stream == null)
		{
			throw new InvalidOperationException(StringLookup.dh(string.Empty, 61577));
		}
		return StreamWrapper.gc(stream);
	}
}
