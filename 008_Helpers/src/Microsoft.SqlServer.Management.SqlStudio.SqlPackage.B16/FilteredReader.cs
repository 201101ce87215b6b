/*
 * Provides a StreamReader that silently drops characters its validation rule rejects, so every
 * read method yields only accepted characters. Read() is the single place where filtering happens,
 * and the buffered Read, ReadBlock, ReadLine and ReadToEnd are all built on it. Peek consumes
 * rejected characters as it skips them, so the next Read returns the character that Peek reported.
 * ValidateChar picks one of two rule sets by comparing the version string, and IsValidChar fixes
 * that version for all reads. Both constructors pass true to let the base reader detect the
 * encoding from a byte order mark.
 */
using System;
using System.IO;

namespace Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16
{
    public class FilteredReader : StreamReader
    {
        public FilteredReader(Stream stream)
            : base(stream, true)
        {
        }

        public FilteredReader(string path)
            : base(path, true)
        {
        }

        /// <summary>
        /// Two rule sets are selected by version. The first rejects the listed single values and
        /// ranges, then accepts a character only if it is at or below an upper bound. The second
        /// accepts 10, 13, another listed value and several ranges, and rejects everything else.
        /// Any version matching neither set throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool ValidateChar(string version, int ch)
        {
            if (version == StringTable.fe(8637))
            {
                if (ch <= IntConstants.fi(120)
                    || ch == IntConstants.fi(1049)
                    || ch == 12)
                {
                    return false;
                }
                if (ch >= 14 && ch <= IntConstants.fi(149))
                {
                    return false;
                }
                if (ch >= IntConstants.fi(150) && ch <= IntConstants.fi(151))
                {
                    return false;
                }
                if (ch >= IntConstants.fi(8) && ch <= IntConstants.fi(152))
                {
                    return false;
                }
                return ch <= IntConstants.fi(153);
            }
            if (version == StringTable.fe(8625))
            {
                if (ch == IntConstants.fi(58)
                    || ch == 10
                    || ch == 13
                    || (ch >= IntConstants.fi(40) && ch <= IntConstants.fi(154)))
                {
                    return true;
                }
                if (ch >= IntConstants.fi(155) && ch <= IntConstants.fi(156))
                {
                    return true;
                }
                if (ch >= IntConstants.fi(122))
                {
                    return ch <= IntConstants.fi(153);
                }
                return false;
            }
            throw new ArgumentOutOfRangeException(
                nameof (version),
                string.Format(
                    "don't call ShouldQuoteOption for '{0}' use IsKeyword instead",
                    (object) version));
        }

        /// <summary>
        /// Fixes the version argument so that Read and Peek filter with the same rule set.
        /// </summary>
        public static bool IsValidChar(int ch)
        {
            return ValidateChar(
                StringTable.fe(8544),
                ch);
        }

        /// <summary>
        /// Loops past rejected characters. The end marker -1 breaks out before validation, so it is
        /// returned unchecked.
        /// </summary>
        public override int Read()
        {
            int num;
            do
            {
                var num2 = base.Read();
                num = num2;
                if (num2 == -1)
                {
                    break;
                }
            } while (!IsValidChar(num));
            return num;
        }

        /// <summary>
        /// When the upcoming character is rejected, it is consumed with base.Read and the next one
        /// is peeked. At end of stream both exits of the loop leave ch at -1, so -1 is returned.
        /// </summary>
        public override int Peek()
        {
            int ch;
            do
            {
                ch = base.Peek();
                if (IsValidChar(ch))
                {
                    break;
                }
            } while ((ch = base.Read()) != -1);
            return ch;
        }

        /// <summary>
        /// Argument checks follow the TextReader contract. Characters are then copied one at a time
        /// through the filtered Read until count is reached or the stream ends. For example, count
        /// 5 with three accepted characters left returns 3, and the return value is 0 only at end
        /// of stream or when count is 0.
        /// </summary>
        public override int Read(
            char[] buffer,
            int index,
            int count)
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
            if (buffer.Length - index < count)
            {
                throw new ArgumentException();
            }
            var num = 0;
            while (num < count)
            {
                var num2 = this.Read();
                if (num2 == -1)
                {
                    break;
                }
                buffer[index + num ++] = (char) num2;
            }
            return num;
        }

        /// <summary>
        /// Keeps calling the buffered Read at the next free offset until count characters are in
        /// place or a call returns 0. The arguments are validated by that inner call.
        /// </summary>
        public override int ReadBlock(
            char[] buffer,
            int index,
            int count)
        {
            var num = 0;
            int num2;
            do
            {
                num2 = this.Read(
                    buffer,
                    index + num,
                    count - num);
                num += num2;
            } while (num2 > 0 && num < count);
            return num;
        }

        /// <summary>
        /// A line ends at \n, at \r, or at \r\n, and the terminator is not included. For example,
        /// "ab\r\ncd" yields "ab", then "cd", then null. Null is returned only when the stream ends
        /// with nothing collected.
        /// </summary>
        public override string ReadLine()
        {
            var stringBuilder = new System.Text.StringBuilder();
            while (true)
            {
                var num = this.Read();
                if (num == -1)
                {
                    if (stringBuilder.Length > 0)
                    {
                        return stringBuilder.ToString();
                    }
                    return null;
                }
                if (num == 10)
                {
                    return stringBuilder.ToString();
                }
                if (num == 13)
                {
                    // This is the filtered Peek, so rejected characters between \r and \n are
                    // consumed and the pair still counts as one terminator.
                    if (this.Peek() == 10)
                    {
                        this.Read();
                    }
                    return stringBuilder.ToString();
                }
                stringBuilder.Append((char) num);
            }
        }

        /// <summary>
        /// Reads in 1024-character chunks until the buffered Read returns 0, which happens only at
        /// end of stream.
        /// </summary>
        public override string ReadToEnd()
        {
            var array = new char[1024];
            var stringBuilder = new System.Text.StringBuilder(1024);
            int num;
            while ((num = this.Read(
                       array,
                       0,
                       array.Length)) != 0)
            {
                stringBuilder.Append(
                    array,
                    0,
                    num);
            }
            return stringBuilder.ToString();
        }
    }
}
