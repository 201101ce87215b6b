/*
 * Filters and normalizes characters read from text so that later code receives only characters
 * from an accepted set. FilteredStreamReader decodes a stream or file and discards disallowed code
 * points one character at a time in Read and Peek. Its bulk reads, line reads and ReadToEnd are
 * all built on that single-character Read. CharacterNormalizingReader wraps any TextReader and
 * rewrites several line-break characters to CR LF or LF. It keeps valid surrogate pairs and either
 * drops or rejects other control and noncharacter code units, using a small queue that Peek and
 * Read share. Normalize runs a string through the second reader in dropping mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Text;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

public class FilteredStreamReader : StreamReader
{
    /// <summary>
    /// The true argument lets the base reader detect the encoding from a byte order mark.
    /// </summary>
    public FilteredStreamReader(Stream stream) : base(stream, true)
    {
    }

    public FilteredStreamReader(string file) : base(file, true)
    {
    }

    /// <summary>
    /// Picks one of two rule sets by text and throws for any other text. "ReadLine" rejects C0
    /// controls other than tab, LF and CR, and C1 controls except 133, then accepts anything up to
    /// 1114111. "ReadLineAsync" accepts tab, LF, CR, 32 through 65533 and 65536 through 1114111.
    /// Negative values fail both sets; for example, -1 falls under codePoint &lt;= 8.
    /// </summary>
    public static bool IsAllowedToken(string text, int codePoint)
    {
        if (text == "ReadLine")
        {
            if (codePoint <= 8 || codePoint == 11 || codePoint == 12 || (codePoint >= 14 && codePoint <= 31) || (codePoint >= 127 && codePoint <= 132) || (codePoint >= 134 && codePoint <= 159))
                return false;
            return codePoint <= 1114111;
        }
        if (text == "ReadLineAsync")
        {
            if (codePoint == 9 || codePoint == 10 || codePoint == 13 || (codePoint >= 32 && codePoint <= 57343) || (codePoint >= 57344 && codePoint <= 65533))
                return true;
            // 65534 and 65535 fall through to false, so under this set 127 is allowed but 65535 is
            // not.
            if (codePoint >= 65536)
                return codePoint <= 1114111;
            return false;
        }

        throw new ArgumentOutOfRangeException(ResourceDecryptor.LookupString(24924), string.Format(ResourceDecryptor.LookupString(24907), text));
    }

    /// <summary>
    /// Every filter in the class uses the second rule set, so C1 controls such as 133 pass through
    /// while most C0 controls are dropped.
    /// </summary>
    public static bool IsAllowedChar(int codePoint) => IsAllowedToken("ReadLineAsync", codePoint);

    public override int Read()
    {
        int next;
        do
        {
            int next1 = base.Read();

            next = next1;
            if (next1 == -1) break;
        } while (!IsAllowedChar(next));
        return next;
    }

    /// <summary>
    /// Peeking consumes each disallowed character at the front, so a later Read returns the same
    /// value Peek reported; at the end of input base.Read yields -1, the loop stops and -1 is
    /// returned.
    /// </summary>
    public override int Peek()
    {
        int value = base.Peek();
        while (!IsAllowedChar(value) && (value = base.Read()) != -1)
        {
            value = base.Peek();
        }

        return value;
    }
    /// <summary>
    /// Copies filtered characters one by one, returning fewer than count only at the end of input
    /// and 0 when nothing is left.
    /// </summary>
    public override int Read(char[] buffer, int index, int count)
    {
        if (buffer == null) throw new ArgumentNullException(ResourceDecryptor.LookupString(24941));
        if (index < 0) throw new ArgumentOutOfRangeException(ResourceDecryptor.LookupString(24932));
        if (count < 0) throw new ArgumentOutOfRangeException(ResourceDecryptor.LookupString(26270));
        if (buffer.Length - index < count) throw new ArgumentException();

        int i = 0;
        for (; i < count; ++i)
        {
            int ch = Read();
            if (ch == -1) break;
            buffer[index + i] = (char)ch;
        }
        return i;
    }

    /// <summary>
    /// Repeats Read until count characters have arrived or a call returns 0.
    /// </summary>
    public override int ReadBlock(char[] buffer, int index, int count)
    {
        int i, n = 0;
        do
        {
            n += (i = Read(buffer, index + n, count - n));
        } while (i > 0 && n < count);
        return n;
    }

    /// <summary>
    /// Lines end at CR, LF or the pair CR LF, which is consumed as a single break. A final
    /// unterminated line is still returned, and null means the input was already exhausted.
    /// Characters such as 133 stay inside the line because the filter allows them.
    /// </summary>
    public override string ReadLine()
    {
        StringBuilder builder = new StringBuilder();
        while (true)
        {
            int ch = Read();
            switch (ch)
            {
                case -1:
                    if (builder.Length > 0)
                        return builder.ToString();
                    else
                        return null;
                case '\r':
                case '\n':
                    if (ch == '\r' && Peek() == '\n')
                        Read();
                    return builder.ToString();
                default:
                    builder.Append((char)ch);
                    break;
            }
        }
    }

    #region - ReadToEnd -

    /// <summary>
    /// Reads in chunks of 158 filtered characters until Read returns 0.
    /// </summary>
    public override string ReadToEnd()
    {
        char[] chars = new char[158];
        StringBuilder sb = new StringBuilder(158);
        int len;

        while ((len = Read(chars, 0, chars.Length)) != 0)
        {
            sb.Append(chars, 0, len);
        }
        return sb.ToString();
    }

    #endregion
}
/// <summary>
/// Replaces line-break code units before emitting them and buffers the result, so one source
/// character can yield two output characters.
/// </summary>
public class CharacterNormalizingReader : TextReader
{
    private readonly bool skipInvalidCharacters;
    private readonly TextReader baseReader;
    /// <summary>
    /// Maps NEL to LF, and maps line separator, paragraph separator, vertical tab and CR to CR LF.
    /// </summary>
    private static readonly Dictionary<char, string> MapInvalidCharacters = new Dictionary<char, string>
    {
        { '\u0085', "\n" },
        { '\u2028', "\u000D\u000A" },
        { '\u2029', "\u000D\u000A" },
        { '\u000B', "\u000D\u000A" },
        { '\u000D', "\u000D\u000A" }
    };
    public static string Normalize(string sqlstring)
    {
        using (CharacterNormalizingReader scr = new CharacterNormalizingReader(new System.IO.StringReader(sqlstring), true))
            return scr.ReadToEnd();
    }

    /// <summary>
    /// Holds characters already converted but not yet returned; Peek and Read both take from its
    /// front.
    /// </summary>
    private readonly Queue<char> _buffer = new Queue<char>();
    public CharacterNormalizingReader(TextReader reader, bool skipInvalidCharacters)
    {
        baseReader = reader;
        this.skipInvalidCharacters = skipInvalidCharacters;
    }

    /// <summary>
    /// Returns -1 only when the queue is empty and the base reader has nothing left.
    /// </summary>
    public override int Peek()
    {
        ReadIntoBuffer();
        return _buffer.Count > 0 ? _buffer.Peek() : -1;
    }

    public override int Read()
    {
        ReadIntoBuffer();
        return _buffer.Count > 0 ? _buffer.Dequeue() : -1;
    }

    /// <summary>
    /// Reads from the base <see cref="TextReader"/> implementation and replaces any Unicode characters
    /// which may be interpreted as a newline.
    /// <para />See http://en.wikipedia.org/wiki/Newline#Unicode
    /// </summary>
    private void ReadIntoBuffer()
    {
        // Loops until at least one character is queued, so a run of dropped characters is skipped
        // within a single call.
        while (_buffer.Count == 0 && baseReader.Peek() != -1)
        {
            char ch = (char)baseReader.Read();
            if (MapInvalidCharacters.ContainsKey(ch))
            {
                var enqueue = MapInvalidCharacters[ch];
                // A CR already followed by LF consumes that LF, so the pair stays one CR LF
                // instead of becoming CR LF LF.
                if (ch == '\u000D' && baseReader.Peek() == '\u000A')
                    baseReader.Read();
                foreach (var cx in enqueue)
                    _buffer.Enqueue(cx);
            }
            else if (ch > 8 && ch != '\u000B' && ch != '\u000C'
                && !(ch >= 0x0E && ch <= 0x1F)
                && !(ch >= 0x7F && ch <= 0x84)
                && !(ch >= 0x86 && ch <= 0x9F)
                && !(ch >= 0xD800 && ch <= 0xDFFF)
                && ch != 0xFFFE && ch != 0xFFFF)
            {
                // Tab, LF, printable text and most BMP characters are accepted here. Form feed,
                // the remaining C0 and C1 controls, surrogate halves, 0xFFFE and 0xFFFF fail this
                // test.
                _buffer.Enqueue(ch);
            }
            else if (char.IsHighSurrogate(ch) && baseReader.Peek() != -1 && char.IsLowSurrogate((char)baseReader.Peek()))
            {
                // A high surrogate directly followed by a low one is kept as a pair; a lone half,
                // or a low half that comes first, is dropped or rejected below.
                _buffer.Enqueue(ch);
                _buffer.Enqueue((char)baseReader.Read());
            }
            else if (!skipInvalidCharacters)
            {
                // Reached only when skipping is off; otherwise the character is discarded silently
                // and the loop reads on.
                throw new ArgumentException(string.Format("Illegal XML character: 0x{0}.", ((int)ch)));
            }
        }
    }
}
