/*
 * Throws InvalidOperationException for a null stream, otherwise returns what StreamTransform.ga
 * makes of it.
 */
using System;
using System.IO;

internal sealed class StreamGuard
{
	internal static Stream EnsureStream(Stream stream)
	{
		if (!(stream == null))
		{
			return StreamTransform.ga(stream);
		}
		throw new InvalidOperationException(ad.dh("喔盓㑟㝧㥙竫㍭䁯㭱㑳從矷", 61577));
	}
}
