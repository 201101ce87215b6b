/*
 * Wraps another TextReader and handles one source character at a time. The five XML markup
 * characters become entity references, valid characters and well-formed surrogate pairs pass
 * through, and the rest are dropped or rejected. Peek and Read both call EnqueueChar, which
 * refills a private queue only when it is empty, so everything produced from one source character
 * is handed out before the next one is read. ApplyMappings runs a whole string through the reader
 * with skipping turned on.
 */
using System;
using System.Collections.Generic;
using System.IO;
/// <summary>
/// An XML text reader stream that removes invalid characters according to the XML specificiation.
/// </summary>
public class CharacterMapReader : TextReader
{
    readonly bool skipInvalid;
    readonly TextReader reader;
    /// <summary>
    /// Holds output not yet returned, since one input character can expand into several, as '&amp;'
    /// does into "&amp;amp;".
    /// </summary>
    readonly Queue<char> queue = new Queue<char>();

    public static string ApplyMappings(string rawValue)
    {
        using (var reader = new CharacterMapReader(new StringReader(rawValue), true))
        {
            return reader.ReadToEnd();
        }
    }

    static readonly Dictionary<char, string> replaceTable = new Dictionary<char, string>
    {
        {'\'', "&apos;"},
        {'&', "&amp;"},
        {'>', "&gt;"},
        {'<', "&lt;"},
        {'"', "&quot;"},
    };

    public CharacterMapReader(TextReader r, bool skipInvalid)
    {
        this.reader = r;
        this.skipInvalid = skipInvalid;
    }

    public override int Peek()
    {
        EnqueueChar();

        if (queue.Count == 0) return -1;

        return queue.Peek();
    }

    public override int Read()
    {
        EnqueueChar();

        if (queue.Count == 0) return -1;

        return queue.Dequeue();
    }

    void EnqueueChar()
    {
        while (queue.Count == 0 && reader.Peek() != -1)
        {
            char c = (char)reader.Read();
            if (replaceTable.ContainsKey(c))
            {
                string replacement = replaceTable[c];
                foreach (var t in replacement)
                {
                    queue.Enqueue(t);
                }
                break;
            }
            else if (!(c <= 0x8 || c == 0xB || c == 0xC || (c >= 0xE && c <= 0x1F) || (c >= 0x7F && c <= 0x84) || (c >= 0x86 && c <= 0x9F) || (c >= 0xD800 && c <= 0xDFFF) || c == 0xFFFE || c == 0xFFFF))
            {
                queue.Enqueue(c);
                break;
            }

            // Surrogates fail the test above, so a high surrogate is kept only when the next
            // source character is a low surrogate, and then both are queued. A lone surrogate
            // falls through to the skip-or-throw step.
            if (char.IsHighSurrogate(c) && reader.Peek() != -1 && char.IsLowSurrogate((char)reader.Peek()))
            {
                queue.Enqueue(c);
                queue.Enqueue((char)reader.Read());
                break;
            }

            // With skipInvalid false, any dropped character throws, reporting its code as four hex
            // digits.
            if (!skipInvalid)
            {
                throw new ArgumentException(string.Format("Invalid character 0x{0:X4}.", (int)c));
            }
        }
    }
}
