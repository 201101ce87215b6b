/*
 * Decompresses a Huffman-coded, LZ77-style block stream from one stream into another. Decompress
 * pulls 4096-byte chunks from an Inflater until it returns zero. Inflater reads each block header
 * through a BitReader, then produces stored bytes, literals or length/distance matches. Every
 * output byte is also written into an OutputWindow so that later matches can copy from recent
 * history. A match that does not fit in the caller's buffer stays pending and resumes on the next
 * Read, so output can be taken in chunks of any size.
 */
using System;
using System.IO;

internal sealed class DeflateDecoder {
    /// <summary>
    /// Neither stream is closed or flushed by this method.
    /// </summary>
    public static void Decompress(Stream input, Stream output) {
        byte[] buffer = new byte[4096];
        DeflateDecoder.Inflater inflater = new DeflateDecoder.Inflater(input);
        int read;
        while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0) {
            output.Write(buffer, 0, read);
        }
    }
    public DeflateDecoder() {
    }
    /// <summary>
    /// A blockType of -1 means a new block header must be read before more data can be decoded.
    /// </summary>
    public sealed class Inflater {
        private DeflateDecoder.BitReader reader;
        private HuffmanTrees trees;
        private bool isFinalBlock;
        /// <summary>
        /// Bytes still to be copied from the current stored block.
        /// </summary>
        private int storedRemaining;
        /// <summary>
        /// Bit positions copied from BitReader.position at the block header and after each header
        /// or data read.
        /// </summary>
        private long blockStart;
        private long lastPosition;
        private bool isFinished;
        /// <summary>
        /// Match bytes still owed to the caller when a match did not fit in the last buffer;
        /// pendingDistance is how far back that match copies from.
        /// </summary>
        private int pendingLength;
        private bool endOfBlock;
        /// <summary>
        /// History that matches copy from, sized 32769 bytes.
        /// </summary>
        private DeflateDecoder.OutputWindow window = new DeflateDecoder.OutputWindow(32769);
        private int blockType = -1;
        private int pendingDistance = -1;
        public Inflater(Stream input) {
            this.reader = new DeflateDecoder.BitReader(input);
        }
        /// <summary>
        /// Reads a header, then data, until count bytes are produced or the final block ends. A
        /// ReadBlockData call that yields nothing resets blockType to -1, so the next pass reads a
        /// new header. Example: count 100 with 30 stored bytes left yields 30, then 0, which ends
        /// the block; the next block's header and data then fill the remaining 70.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count) {
            if (count == 0 || this.isFinished) {
                return 0;
            }
            int total = 0;
            while (total < count) {
                while (this.blockType < 0 && !this.isFinished) {
                    this.isFinished = !this.ReadBlockHeader();
                }
                if (this.isFinished) {
                    break;
                }
                int read = this.ReadBlockData(buffer, offset + total, count - total);
                if (read > 0) {
                    total += read;
                } else {
                    this.blockType = -1;
                }
            }
            return total;
        }
        /// <summary>
        /// Returns false without reading once the final-block bit has been seen. Otherwise it reads
        /// one final-block bit and a three-bit type. Type 2 is a stored block whose byte-aligned
        /// 16-bit length is XORed with a constant. Type 5 uses HuffmanTables.FixedTrees, and type 3
        /// reads its code lengths from the stream.
        /// </summary>
        private bool ReadBlockHeader() {
            if (this.isFinalBlock) {
                return false;
            }
            this.blockStart = this.reader.position;
            this.isFinalBlock = this.reader.ReadBits(1) > 0;
            this.blockType = this.reader.ReadBits(3);
            if (this.blockType == 2) {
                this.reader.AlignToByte();
                int length = this.reader.ReadBits(16) ^ 44833;
                this.storedRemaining = length;
                this.trees = null;
                this.endOfBlock = true;
            } else if (this.blockType == 5) {
                this.storedRemaining = 0;
                this.trees = HuffmanTables.FixedTrees;
                this.endOfBlock = false;
            } else if (this.blockType == 3) {
                HuffmanCode[] literalCodes, distanceCodes;
                this.ReadDynamicTrees(this.reader, out literalCodes, out distanceCodes);
                this.storedRemaining = 0;
                this.trees = HuffmanTables.CreateFixedTrees(literalCodes, distanceCodes);
                this.endOfBlock = false;
            }
            this.lastPosition = this.reader.position;
            return true;
        }
        /// <summary>
        /// Returns the number of bytes written at offset, at most count. Stored blocks copy raw
        /// bytes from the stream. Huffman blocks first finish any pending match, then decode
        /// symbols: below 256 is a literal, 256 ends the block, and 257 to 285 start a match.
        /// </summary>
        private int ReadBlockData(byte[] buffer, int offset, int count) {
            int start = offset;
            if (this.blockType == 2) {
                if (this.storedRemaining > 0) {
                    int chunk = Math.Min(count, this.storedRemaining);
                    this.reader.ReadRawBytes(buffer, offset, chunk);
                    // Stored bytes also enter the window, so matches in later blocks can reach
                    // back into them.
                    this.window.Write(buffer, offset, chunk);
                    this.storedRemaining -= chunk;
                    count -= chunk;
                    offset += chunk;
                }
            } else if (!this.endOfBlock) {
                if (this.pendingLength > 0) {
                    // Finishes a match left over from the previous call before any new symbol is
                    // decoded.
                    this.CopyMatch(buffer, ref offset, ref count);
                }
                while (count > 0) {
                    int symbol = ReadSymbol(this.reader, this.trees.LiteralTree);
                    this.endOfBlock = symbol == 256;
                    if (this.endOfBlock) {
                        break;
                    }
                    if (symbol < 256) {
                        buffer[offset++] = (byte)symbol;
                        this.window.WriteByte((byte)symbol);
                        count--;
                    } else if (symbol <= 285) {
                        int length = ReadLength(this.reader, symbol);
                        int distance = ReadDistance(this.reader, this.trees.DistanceTree);
                        // The match is recorded as pending, so CopyMatch can leave the rest for
                        // the next call when count runs out.
                        this.pendingDistance = distance;
                        this.pendingLength = length;
                        this.CopyMatch(buffer, ref offset, ref count);
                    }
                }
            }
            this.lastPosition = this.reader.position;
            return offset - start;
        }
        /// <summary>
        /// A match may be longer than its distance, so only min(length, distance) bytes are fetched
        /// from history and that chunk is repeated. Example: distance 2 and length 5, with the
        /// window ending in "ab", writes "ab", "ab", "a". When the match resumes on a later call,
        /// the window has moved by exactly the bytes already written, so the repeating pattern
        /// stays in step.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count) {
            int length = Math.Min(this.pendingLength, count);
            byte[] chunk = this.window.CopyFromHistory(this.pendingDistance, Math.Min(length, this.pendingDistance));
            count -= length;
            this.pendingLength -= length;
            while (length > chunk.Length) {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset += chunk.Length;
                length -= chunk.Length;
                this.window.Write(chunk, 0, chunk.Length);
            }
            Array.Copy(chunk, 0, buffer, offset, length);
            offset += length;
            this.window.Write(chunk, 0, length);
        }
        /// <summary>
        /// Decodes and discards up to count bytes in 1024-byte pieces; returns false if the data
        /// ended first.
        /// </summary>
        public bool Skip(int count) {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = this.Read(buffer, 0, Math.Min(1024, count))) > 0) {
                count -= read;
            }
            return count <= 0;
        }
        /// <summary>
        /// Read returns 0 here only once isFinished is set, so this decodes and discards everything
        /// that remains.
        /// </summary>
        public void Drain() {
            byte[] buffer = new byte[1024];
            while (this.Read(buffer, 0, 1024) > 0) {
            }
        }
        /// <summary>
        /// Walks the tree one bit at a time, taking Right on 1 and Left on 0, until it reaches a
        /// leaf whose Value is the symbol.
        /// </summary>
        private static int ReadSymbol(DeflateDecoder.BitReader reader, HuffmanNode node) {
            while (node != null && !node.IsLeaf) {
                node = reader.ReadBits(1) > 0 ? node.Right : node.Left;
            }
            return node.Value;
        }
        /// <summary>
        /// Adds extraBits raw bits to the base length that HuffmanTables gives for the symbol.
        /// </summary>
        private static int ReadLength(DeflateDecoder.BitReader reader, int symbol) {
            int length, extraBits;
            HuffmanTables.GetLengthSlot(symbol, out length, out extraBits);
            if (extraBits > 0) {
                return length + reader.ReadBits(extraBits);
            }
            return length;
        }
        /// <summary>
        /// The distance tree gives a code that indexes DistanceBase and DistanceExtraBits; the
        /// extra bits are added to the base.
        /// </summary>
        private static int ReadDistance(DeflateDecoder.BitReader reader, HuffmanNode tree) {
            int code = ReadSymbol(reader, tree);
            int distance = HuffmanTables.DistanceBase[code];
            int extraBits = HuffmanTables.DistanceExtraBits[code];
            if (extraBits <= 0) {
                return distance;
            }
            int extra = reader.ReadBits(extraBits);
            return distance + extra;
        }
        /// <summary>
        /// Counts are read as 257 plus 5 bits for literal/length codes, 1 plus 5 bits for distance
        /// codes and 4 plus 4 bits for code-length codes. The 3-bit code-length lengths arrive in
        /// CodeLengthOrder, and unsent ones stay 0. One run of lengths covers both alphabets and is
        /// split at literalCount. Example: with 260 literal codes, entries 0 to 259 are literal
        /// lengths and the rest are distance lengths.
        /// </summary>
        private void ReadDynamicTrees(DeflateDecoder.BitReader reader, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes) {
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = HuffmanTables.CodeLengthOrder;
            int[] codeLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++) {
                codeLengths[order[i]] = reader.ReadBits(3);
            }
            HuffmanNode codeLengthTree = HuffmanTables.BuildTree(HuffmanTables.BuildCodes(codeLengths));
            int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
            literalCodes = new HuffmanCode[literalCount];
            for (int i = 0; i < literalCount; i++) {
                literalCodes[i].Length = lengths[i];
            }
            HuffmanTables.AssignCanonicalCodes(literalCodes);
            distanceCodes = new HuffmanCode[distanceCount];
            for (int i = 0; i < distanceCount; i++) {
                distanceCodes[i].Length = lengths[i + literalCount];
            }
            HuffmanTables.AssignCanonicalCodes(distanceCodes);
        }
        /// <summary>
        /// Lengths 0 to 15 are taken as they are. Symbol 16 repeats the previous length 3 to 6
        /// times, 17 skips 3 to 10 entries and 18 skips 11 to 138 entries, which stay 0 from the
        /// array's initialisation.
        /// </summary>
        private static int[] ReadCodeLengths(DeflateDecoder.BitReader reader, HuffmanNode tree, int count) {
            int[] lengths = new int[count];
            int index = 0;
            while (index < count) {
                int symbol = ReadSymbol(reader, tree);
                if (symbol < 16) {
                    lengths[index] = symbol;
                } else if (symbol == 16) {
                    int repeat = reader.ReadBits(2) + 3;
                    for (int i = 0; i < repeat; i++) {
                        lengths[index + i] = lengths[index - 1];
                    }
                    // Stops one short of the run's end because the shared index++ adds the last
                    // step. Example: at index 10, a repeat of 4 fills entries 10 to 13 and leaves
                    // index at 14.
                    index += repeat - 1;
                } else if (symbol == 17) {
                    int zeros = reader.ReadBits(3) + 3;
                    index += zeros - 1;
                } else if (symbol == 18) {
                    int zeros = reader.ReadBits(7) + 11;
                    index += zeros - 1;
                }
                index++;
            }
            return lengths;
        }
    }
    /// <summary>
    /// Serves bits least-significant first from bytes read one at a time. bitCount is how many bits
    /// are held in bitBuffer, and bitOffset is how many of them are already used.
    /// </summary>
    private sealed class BitReader {
        private uint bitBuffer;
        private int bitOffset;
        private int bitCount;
        private Stream stream;
        /// <summary>
        /// Running count of bits consumed, advanced by ReadBits, AlignToByte and ReadRawBytes.
        /// </summary>
        internal long position;
        internal BitReader(Stream input) {
            this.stream = input;
        }
        /// <summary>
        /// Example: with 3 unused bits held and count 5, needed is 2, so one byte is appended above
        /// bitCount; 5 of the 11 bits are taken, leaving 6. Used bits are shifted out once 8 or
        /// more are consumed, and the buffer resets when all of them are used.
        /// </summary>
        internal int ReadBits(int count) {
            this.position += count;
            int needed = count - (this.bitCount - this.bitOffset);
            while (needed > 0) {
                // At end of stream ReadByte returns -1, and the checked cast then throws
                // OverflowException.
                this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitCount;
                this.bitCount += 8;
                needed -= 8;
            }
            int result = (int)(this.bitBuffer >> this.bitOffset) & ((1 << count) - 1);
            this.bitOffset += count;
            if (this.bitCount == this.bitOffset) {
                this.bitCount = this.bitOffset = 0;
                this.bitBuffer = 0u;
                return result;
            }
            if (this.bitOffset >= 8) {
                this.bitBuffer >>= this.bitOffset;
                this.bitCount -= this.bitOffset;
                this.bitOffset = 0;
            }
            return result;
        }
        /// <summary>
        /// Drops the rest of the current byte, counting the dropped bits in position, so the next
        /// read starts on a byte boundary.
        /// </summary>
        internal void AlignToByte() {
            if (this.bitCount != this.bitOffset) {
                this.position += this.bitCount - this.bitOffset;
            }
            this.bitCount = this.bitOffset = 0;
            this.bitBuffer = 0u;
        }
        /// <summary>
        /// Reads past the bit buffer, so it relies on that buffer being empty, as it is after the
        /// aligned 16-bit length read; position grows by 8 bits per byte returned.
        /// </summary>
        internal void ReadRawBytes(byte[] buffer, int offset, int count) {
            int read = this.stream.Read(buffer, offset, count);
            this.position += read << 3;
        }
    }
    /// <summary>
    /// Circular buffer of recent output; index is the next write slot and wraps to 0 at size.
    /// </summary>
    private sealed class OutputWindow {
        private byte[] buffer;
        private int index;
        internal int size;
        internal long totalWritten;
        internal OutputWindow(int capacity) {
            this.size = capacity;
            this.buffer = new byte[capacity];
        }
        internal void WriteByte(byte value) {
            this.buffer[this.index++] = value;
            if (this.index >= this.size) {
                this.index = 0;
            }
            this.totalWritten++;
        }
        /// <summary>
        /// Example: with size 10, index 8 and count 5, this writes 2 bytes at slot 8 and 3 at slot
        /// 0, leaving index at 3.
        /// </summary>
        internal void Write(byte[] data, int offset, int count) {
            this.totalWritten += count;
            if (count >= this.size) {
                Array.Copy(data, offset, this.buffer, 0, this.size);
                this.index = 0;
                return;
            }
            if (this.index + count > this.size) {
                int first = this.size - this.index;
                int rest = this.index + count - this.size;
                Array.Copy(data, offset, this.buffer, this.index, first);
                Array.Copy(data, offset + first, this.buffer, 0, rest);
                this.index = rest;
                return;
            }
            Array.Copy(data, offset, this.buffer, this.index, count);
            this.index += count;
            if (this.index == this.size) {
                this.index = 0;
            }
        }
        /// <summary>
        /// When the start point lies before slot 0, the copy wraps to the end of the array.
        /// Example: size 10, index 2, distance 5 and length 4 give first = 3, so slots 7 to 9 are
        /// copied, then slot 0.
        /// </summary>
        internal byte[] CopyFromHistory(int distance, int length) {
            byte[] result = new byte[length];
            if (this.index >= distance) {
                Array.Copy(this.buffer, this.index - distance, result, 0, length);
                return result;
            }
            int first = distance - this.index;
            if (first < length) {
                Array.Copy(this.buffer, this.size - first, result, 0, first);
                Array.Copy(this.buffer, 0, result, first, length - first);
            } else {
                Array.Copy(this.buffer, this.size - first, result, 0, length);
            }
            return result;
        }
    }
}
