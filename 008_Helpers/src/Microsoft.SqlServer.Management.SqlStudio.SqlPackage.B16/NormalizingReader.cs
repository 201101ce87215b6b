/*
 * Wraps another TextReader and rewrites its characters on the way through. Characters in the
 * replacements table become their replacement strings, characters that pass the range tests pass
 * unchanged, and a high surrogate directly followed by a low surrogate passes as a pair. Any other
 * character is dropped when recover is true, or raises ArgumentException when it is false. Fill
 * pulls from the inner reader into a queue until something is queued or the inner reader ends, and
 * Peek and Read serve from that queue. NormalizeText applies this to a whole string with recover
 * on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16
{
    public class NormalizingReader : TextReader
    {
        private readonly bool recover;
        private readonly TextReader inner;

        /// <summary>
        /// Looked up before the range tests, so a mapped character is always replaced even when it
        /// would otherwise pass. A replacement can be several characters, and they are queued in
        /// order.
        /// </summary>
        private static readonly Dictionary<char, string> replacements = new Dictionary<char, string>
        {
            { (char) IntConstants.fi(162), StringTable.fe(8466) },
            { (char) IntConstants.fi(1083), StringTable.fe(8491) },
            { (char) IntConstants.fi(1118), StringTable.fe(8481) },
            { (char) IntConstants.fi(163), StringTable.fe(8486) },
            { (char) IntConstants.fi(164), StringTable.fe(8509) }
        };

        /// <summary>
        /// Recover is on, so rejected characters are dropped rather than throwing. Disposing the
        /// reader also disposes the wrapping of the given text.
        /// </summary>
        public static string NormalizeText(string text)
        {
            using (var reader = new NormalizingReader(new StringReader(text), true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Holds output that has been produced but not yet read, because one inner character can
        /// expand to several output characters.
        /// </summary>
        private readonly Queue<char> queue = new Queue<char>();

        public NormalizingReader(TextReader reader, bool recover)
        {
            this.inner = reader;
            this.recover = recover;
        }

        public override int Peek()
        {
            this.Fill();
            if (this.queue.Count == 0)
            {
                return -1;
            }
            return this.queue.Peek();
        }

        public override int Read()
        {
            this.Fill();
            if (this.queue.Count == 0)
            {
                return -1;
            }
            return this.queue.Dequeue();
        }

        private void Fill()
        {
            // The loop repeats while the queue is empty, so a dropped character leads straight to
            // reading the next one. The Peek check means the ushort cast never sees -1.
            while (this.queue.Count == 0 && this.inner.Peek() != -1)
            {
                var num = (ushort) this.inner.Read();
                var c = (char) num;
                if (replacements.ContainsKey(c))
                {
                    var replacement = replacements[c];
                    foreach (var ch in replacement)
                    {
                        this.queue.Enqueue(ch);
                    }
                    continue;
                }

                if (c > IntConstants.fi(120)
                    && !new[] { IntConstants.fi(1049), 12 }.Contains((int) c)
                    && !(c >= 14 && c <= IntConstants.fi(149))
                    && !(c >= IntConstants.fi(150) && c <= IntConstants.fi(151))
                    && !(c >= IntConstants.fi(8) && c <= IntConstants.fi(152))
                    && !(c >= IntConstants.fi(1158) && c <= IntConstants.fi(159))
                    && !new[] { IntConstants.fi(160), IntConstants.fi(161) }.Contains((int) c))
                {
                    this.queue.Enqueue(c);
                    continue;
                }

                // Reached only by characters that the range tests rejected. A pair is kept only
                // when the following inner character is a low surrogate, so a lone surrogate falls
                // through to the recover check.
                if (char.IsHighSurrogate(c)
                    && this.inner.Peek() != -1
                    && char.IsLowSurrogate((char) this.inner.Peek()))
                {
                    this.queue.Enqueue(c);
                    this.queue.Enqueue((char) this.inner.Read());
                    continue;
                }

                // With recover on, the character is simply not queued and the loop reads on.
                if (!this.recover)
                {
                    throw new ArgumentException(string.Format(
                        "Character {0} (0x{0:X4}) is illeagal XML character and can not be recoveried.",
                        (int) c));
                }
            }
        }
    }
}
