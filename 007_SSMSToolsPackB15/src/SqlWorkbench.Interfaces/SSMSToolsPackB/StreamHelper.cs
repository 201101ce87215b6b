using System;
using System.IO;

/// <summary>
/// Various utility functions for streams.
/// </summary>
internal sealed class StreamValidator
{
	/// <summary>
	/// Function taking a stream as a parameter and returning a
	/// stream created from it. A missing stream is rejected.
	/// </summary>
	/// <param name="original">Original source stream.</param>
	/// <returns>Stream created from the original one.</returns>
	internal static Stream RequireStream(Stream original)
	{
		if (original == null)
			throw new InvalidOperationException(ErrorTextCatalog.di("", 61577));

		Stream result = StreamFactory.gb(original);
		return result;
	}
}
