/*
 * Throws on a null stream; otherwise returns whatever StreamTransforms.Wrap makes of it.
 */
using System;
using System.IO;

// ReSharper disable once CheckNamespace
internal sealed class StreamGuard {
  internal static Stream Guard(Stream stream) {
    if (stream == null) {
      throw new InvalidOperationException(@"");
    }
    Stream result = StreamTransforms.Wrap(stream);
    return result;
  }
}
