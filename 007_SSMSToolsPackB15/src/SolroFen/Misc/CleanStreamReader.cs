/*
 * A StreamReader that silently drops control characters that fail the preserveWhitespace test.
 * Read() is the only filter, and Peek, the buffered Read, ReadBlock, ReadLine and ReadToEnd all go
 * through it, so skipping applies everywhere. Both constructors pass true, so the encoding is
 * detected from a byte order mark.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.XPath;
public class CleanStreamReader : StreamReader
{
    public CleanStreamReader(Stream meh) : base(meh, true)
    {       
    }
    public CleanStreamReader(string path) : base(path, true)
    {      
    }
    public static bool IsCharInCategory(string name, int ch)
    {
        // Tab, LF, CR and 0x85 pass. The other C0 and C1 control characters fail, as do -1 and
        // values above 0x10FFFF.
        if (name == "preserveWhitespace")
        {
            return !(ch <= 0x8 || ch == 0xB || ch == 0xC || (ch >= 0xE && ch <= 0x1F) || (ch >= 0x7F && ch <= 0x84) || (ch >= 0x86 && ch <= 0x9F) || ch > 0x10FFFF);
        }

        if (name == "CheckCharacters")
        {
            // Unlike the test above, this one also rejects surrogate code units and 0xFFFE and
            // 0xFFFF, while it accepts 0x7F to 0x9F.
            return ch == 0x9 || ch == 0xA || ch == 0xD || (ch >= 0x20 && ch <= 0xD7FF) || (ch >= 0xE000 && ch <= 0xFFFD) || (ch >= 0x10000 && ch <= 0x10FFFF);
        }

        throw new ArgumentOutOfRangeException("name", string.Format("'{0}' is an invalid XML character.", name));
    }

    public static bool IsIgnoredChar(int ch)
    {
        // Returns true for characters to keep, and Read skips a character whenever this returns
        // false.
        return IsCharInCategory("preserveWhitespace", ch);
    }

    public override int Read()
    {
        int ch;
        do
        {
            // Repeats until a kept character or the end of the stream; for example, 0x01, 0x02,
            // 'x' yields 'x' after two discarded reads.
            ch = base.Read();
            if (ch == -1)
            {
                break;
            }
        } while (!IsIgnoredChar(ch));

        return ch;
    }

    public override int Peek()
    {
        int ch;
        do
        {
            ch = base.Peek();
        } while (!IsIgnoredChar(ch) && (ch = base.Read()) != -1);

        return ch;
    }

    public override int Read(char[] buffer, int index, int count)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException("buffer");
        }

        if (index < 0)
        {
            throw new ArgumentOutOfRangeException("index");
        }

        if (count < 0)
        {
            throw new ArgumentOutOfRangeException("count");
        }

        if ((buffer.Length - index) < count)
        {
            throw new ArgumentException();
        }

        int num = 0;
        while (true)
        {
            int ch = this.Read();
            if (ch == -1)
            {
                break;
            }
            // Filling stops at count characters or at the end of the stream, so the result can be
            // below count and is 0 only at the end.
            buffer[index + num++] = (char)ch;
            if (num >= count)
            {
                break;
            }
        }
        return num;
    }

    public override int ReadBlock(char[] buffer, int index, int count)
    {
        int num = 0;
        int num2;
        do
        {
            // Keeps calling Read until count is reached or a call returns 0.
            num += num2 = this.Read(buffer, index + num, count - num);
        } while (num2 > 0 && num < count);

        return num;
    }

    public override string ReadLine()
    {
        StringBuilder builder = new StringBuilder();
        while (true)
        {
            int ch = this.Read();
            switch (ch)
            {
                case '\r':
                    // A CR followed by an LF counts as a single line break, and the LF is
                    // consumed.
                    if (Peek() == '\n')
                    {
                        Read();
                    }
                    return builder.ToString();
                case '\n':
                    return builder.ToString();
                case -1:
                    // At the end of the stream a partial line is still returned; null comes back
                    // only when nothing was read.
                    if (builder.Length > 0)
                    {
                        return builder.ToString();
                    }
                    return null;
            }
            builder.Append((char)ch);
        }

    }

    public override string ReadToEnd()
    {
        // Reads in chunks of 0x9e characters until Read returns 0.
        char[] buffer = new char[0x9e];
        StringBuilder builder = new StringBuilder(0x9e);
        int count;
        while ((count = this.Read(buffer, 0, buffer.Length)) != 0)
        {
            builder.Append(buffer, 0, count);
        }

        return builder.ToString();
    }
}
