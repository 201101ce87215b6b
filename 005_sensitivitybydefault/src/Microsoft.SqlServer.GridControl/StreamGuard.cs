/*
 * Rejects a null stream with an InvalidOperationException; otherwise hands the stream to
 * StreamFactory.gb and returns what it returns.
 */
using System;
using System.IO;
using System.Runtime;

internal sealed class StreamGuard
{
    internal static Stream Wrap(Stream stream)
    {
        if (stream == null)
        {
            throw new InvalidOperationException(Resources.dh("f2", 61577));
        }
        return StreamFactory.gb(stream);
    }
}
