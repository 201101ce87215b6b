using System.Collections.Generic;

/// <summary>
/// The obfuscator's third string table (the cipher text is always empty; the key alone gives the string):
/// the brackets and separators of a tree node's name list.
/// </summary>
internal static class TextResolver
{
  private static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
  {
    { 61186, "[" },
    { 61869, ", " },
    { 62239, "]" },
    { 63182, "." },
  };

  public static string dk(string cipher, int key)
  {
    return cipher + Texts[key];
  }
}
