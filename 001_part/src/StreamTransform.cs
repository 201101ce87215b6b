using System.IO;

/// <summary>
/// The obfuscator's stream transform for the streams <see cref="StreamGuard"/> lets through. This program's
/// resources are stored as they are (not encrypted or packed), so the stream is handed back unchanged.
/// </summary>
internal static class StreamTransform
{
	internal static Stream ga(Stream stream)
	{
		return stream;
	}
}
