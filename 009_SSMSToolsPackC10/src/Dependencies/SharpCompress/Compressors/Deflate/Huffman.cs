/*
 * Provides Deflate's Huffman tables and code builders. The static constructor fills the fixed
 * literal and distance codes, the length and distance base and extra-bit tables, and the fixed
 * decoding trees. On the encoding side, BuildOptimalLengths sorts symbols by frequency and uses
 * package-merge to turn frequencies into length-limited code lengths. BuildCodes then gives those
 * lengths canonical code values, and RunLengthEncode compresses a sequence of lengths with repeat
 * symbols 16 to 18. BuildTree turns any set of codes into a binary tree whose left branch is bit 0
 * and right branch is bit 1, for decoding.
 */
using System;

internal sealed class HuffmanTables
{
    internal static HuffmanCode[] FixedLiteralCodes;
    internal static HuffmanCode[] FixedDistanceCodes;
    internal static HuffmanTrees FixedTrees;
    /// <summary>
    /// Order in which a dynamic block header lists the code lengths of the 19 code-length symbols,
    /// as given in RFC 1951.
    /// </summary>
    internal static readonly int[] CodeLengthOrder;
    /// <summary>
    /// Indexed by symbol minus 257, so its 29 entries cover length symbols 257 to 285. Each entry
    /// is the smallest match length that symbol encodes.
    /// </summary>
    internal static readonly int[] LengthBase;
    internal static readonly int[] LengthExtraBits;
    /// <summary>
    /// Indexed directly by distance symbol 0 to 29. Each entry is the smallest distance that symbol
    /// encodes.
    /// </summary>
    internal static readonly int[] DistanceBase;
    internal static readonly int[] DistanceExtraBits;

    static HuffmanTables()
    {
        FixedLiteralCodes = new HuffmanCode[288];
        FixedDistanceCodes = new HuffmanCode[32];

        CodeLengthOrder = new int[19] { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

        LengthBase = new int[29] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };

        // Indices 0 to 7 and 28 keep 0 extra bits. From index 8 the count rises by one every four
        // entries, so 8 to 11 get 1 bit and 24 to 27 get 5. Symbol 285 (index 28) therefore codes
        // only length 258.
        LengthExtraBits = new int[29];
        int lengthBits = 0;
        for (int n = 8; n < 28; n++)
        {
            if (n % 4 == 0)
            {
                lengthBits++;
            }
            LengthExtraBits[n] = lengthBits;
        }

        DistanceBase = new int[30] { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };

        // Indices 0 to 3 keep 0 bits. From index 4 the count rises every two entries, so 4 and 5
        // get 1 bit and 28 and 29 get 13.
        DistanceExtraBits = new int[30];
        int distanceBits = 0;
        for (int n = 4; n < 30; n++)
        {
            if (n % 2 == 0)
            {
                distanceBits++;
            }
            DistanceExtraBits[n] = distanceBits;
        }

        // These are the RFC 1951 fixed codes, stored as integers read most significant bit first
        // over Length bits. For example, literal 0 gets 48, which is 00110000 in 8 bits, and
        // end-of-block 256 gets 0000000 in 7 bits.
        for (int n = 0; n <= 143; n++)
        {
            FixedLiteralCodes[n].Code = 48 + n;
            FixedLiteralCodes[n].Length = 8;
        }
        for (int n = 144; n <= 255; n++)
        {
            FixedLiteralCodes[n].Code = 400 + n - 144;
            FixedLiteralCodes[n].Length = 9;
        }
        for (int n = 256; n <= 279; n++)
        {
            FixedLiteralCodes[n].Code = n - 256;
            FixedLiteralCodes[n].Length = 7;
        }
        for (int n = 280; n <= 287; n++)
        {
            FixedLiteralCodes[n].Code = 192 + n - 280;
            FixedLiteralCodes[n].Length = 8;
        }
        for (int n = 0; n <= 31; n++)
        {
            FixedDistanceCodes[n].Code = n;
            FixedDistanceCodes[n].Length = 5;
        }

        // Runs last, because both code arrays must already be filled.
        FixedTrees = CreateFixedTrees(FixedLiteralCodes, FixedDistanceCodes);
    }

    /// <summary>
    /// Loops over a's length, so b must be at least that long.
    /// </summary>
    internal static int SumProduct(int[] a, int[] b)
    {
        int sum = 0;
        for (int n = 0; n < a.Length; n++)
        {
            sum += a[n] * b[n];
        }
        return sum;
    }

    /// <summary>
    /// Counts only the Huffman code bits under the fixed codes; extra bits for lengths and
    /// distances are not included. Frequency arrays longer than 288 literal or 32 distance entries
    /// would index past the fixed tables.
    /// </summary>
    internal static int ComputeBitCost(int[] literalFrequencies, int[] distanceFrequencies)
    {
        int cost = 0;
        for (int n = 0; n < literalFrequencies.Length; n++)
        {
            cost = cost + literalFrequencies[n] * FixedLiteralCodes[n].Length;
        }
        for (int n = 0; n < distanceFrequencies.Length; n++)
        {
            cost += distanceFrequencies[n] * FixedDistanceCodes[n].Length;
        }
        return cost;
    }

    /// <summary>
    /// Turns a code-length list into canonical codes, so the same lengths always give the same code
    /// values.
    /// </summary>
    internal static HuffmanCode[] BuildCodes(int[] lengths)
    {
        HuffmanCode[] codes = new HuffmanCode[lengths.Length];
        for (int n = 0; n < lengths.Length; n++)
        {
            codes[n].Length = lengths[n];
        }
        AssignCanonicalCodes(codes);
        return codes;
    }

    /// <summary>
    /// Assigns canonical codes in three passes: find the longest length, count codes per length,
    /// then compute the first code of each length. Within one length, codes are handed out in
    /// increasing symbol order.
    /// </summary>
    internal static void AssignCanonicalCodes(HuffmanCode[] codes)
    {
        int maxLength = codes[0].Length;
        for (int n = 1; n < codes.Length; n++)
        {
            if (maxLength < codes[n].Length)
            {
                maxLength = codes[n].Length;
            }
        }

        int[] lengthCounts = new int[maxLength + 1];
        for (int n = 0; n < codes.Length; n++)
        {
            lengthCounts[codes[n].Length]++;
        }

        int[] nextCode = new int[maxLength + 1];
        int code = 0;
        // Unused symbols are counted under length 0. Clearing that count stops them from shifting
        // the codes of every real length.
        lengthCounts[0] = 0;
        for (int bits = 1; bits <= maxLength; bits++)
        {
            // Addition binds tighter than the shift, so this is (code + count) << 1. For lengths
            // {2,1,3,3}: nextCode[1]=0, nextCode[2]=(0+1)<<1=2 and nextCode[3]=(2+1)<<1=6. That
            // gives symbol 1 code 0, symbol 0 code 10, and symbols 2 and 3 codes 110 and 111.
            code = code + lengthCounts[bits - 1] << 1;
            nextCode[bits] = code;
        }

        for (int n = 0; n < codes.Length; n++)
        {
            int length = codes[n].Length;
            if (length != 0)
            {
                codes[n].Code = nextCode[length];
                nextCode[length]++;
            }
        }
    }

    internal static HuffmanTrees CreateFixedTrees(HuffmanCode[] literalCodes, HuffmanCode[] distanceCodes)
    {
        return new HuffmanTrees() { LiteralTree = BuildTree(literalCodes), DistanceTree = BuildTree(distanceCodes) };
    }

    /// <summary>
    /// Keeps only symbols with a nonzero length, each paired with its symbol index, and then splits
    /// them recursively one bit at a time from the root.
    /// </summary>
    internal static HuffmanNode BuildTree(HuffmanCode[] codes)
    {
        TreeSlot[] slots = new TreeSlot[codes.Length];
        int count = 0;
        for (int n = 0; n < codes.Length; n++)
        {
            if (codes[n].Length > 0)
            {
                TreeSlot slot = default(TreeSlot);
                slot.code = codes[n];
                slot.index = (ushort)n;
                slots[count++] = slot;
            }
        }
        return BuildSubtree(slots, count, 0, 0);
    }

    /// <summary>
    /// Every slot passed in shares the first depth bits, which equal prefix. A slot whose whole
    /// code equals prefix becomes a leaf. The rest are split by their next bit into the zero and
    /// one children.
    /// </summary>
    private static HuffmanNode BuildSubtree(TreeSlot[] slots, int count, int prefix, int depth)
    {
        TreeSlot[] zeros = new TreeSlot[count];
        TreeSlot[] ones = new TreeSlot[count];
        HuffmanNode node = new HuffmanNode();
        node.IsLeaf = false;
        int onesCount = 0;
        int zerosCount = 0;

        for (int n = 0; n < count; n++)
        {
            TreeSlot slot = slots[n];
            if (slot.code.Length == depth && slot.code.Code == prefix)
            {
                node.IsLeaf = true;
                node.Value = slot.index;
            }
            else if ((slot.code.Code >> slot.code.Length - depth - 1 & 1) != 0)
            {
                // The bit tested is bit (Length - depth - 1), the bit at depth counted from the
                // most significant end. For example, distance code 3 (00011, length 5) at depth 3
                // tests bit 1, which is set, so it goes to the right child.
                ones[onesCount++] = slot;
            }
            else
            {
                zeros[zerosCount++] = slot;
            }
        }

        // In a prefix code, a slot that ends here has no longer codes under it, so the leaf gets
        // no children.
        if (node.IsLeaf)
        {
            return node;
        }
        if (zerosCount > 0)
        {
            node.Left = BuildSubtree(zeros, zerosCount, prefix << 1, depth + 1);
        }
        if (onesCount > 0)
        {
            node.Right = BuildSubtree(ones, onesCount, prefix << 1 | 1, depth + 1);
        }
        return node;
    }

    /// <summary>
    /// Expects a length symbol from 257 to 285; any other value indexes outside the tables.
    /// </summary>
    internal static void GetLengthSlot(int symbol, out int baseLength, out int extraBits)
    {
        baseLength = LengthBase[symbol - 257];
        extraBits = LengthExtraBits[symbol - 257];
    }

    internal static void FindLengthSlot(int length, out int symbol, out int extraValue, out int extraBits)
    {
        // When the exact length is missing, BinarySearch returns the complement of the next larger
        // entry's index. Stepping back one gives the slot whose base is just below. For length 12,
        // 13 sits at index 9, so the slot is 8 with base 11. That gives symbol 265, extra value 1
        // and 1 extra bit.
        int slot = Array.BinarySearch<int>(LengthBase, length);
        if (slot < 0)
        {
            slot = ~slot - 1;
        }
        symbol = slot + 257;
        extraValue = length - LengthBase[slot];
        extraBits = LengthExtraBits[slot];
    }

    internal static void FindDistanceSlot(int distance, out int symbol, out int extraValue, out int extraBits)
    {
        // Same lookup for distances, and the slot is the symbol itself. Distance 6 lands between
        // bases 5 and 7, giving slot 4, extra value 1 and 1 extra bit.
        int slot = Array.BinarySearch<int>(DistanceBase, distance);
        if (slot < 0)
        {
            slot = ~slot - 1;
        }
        symbol = slot;
        extraValue = distance - DistanceBase[slot];
        extraBits = DistanceExtraBits[slot];
    }

    internal static int[] ComputeLimitedLengths(int[] frequencies, int maxBits)
    {
        return HuffmanBuilder.BuildOptimalLengths(frequencies, maxBits);
    }

    /// <summary>
    /// Limits codes to 15 bits, the longest literal and distance code length Deflate allows.
    /// </summary>
    internal static int[] ComputeDefaultLengths(int[] frequencies)
    {
        return HuffmanBuilder.BuildOptimalLengths(frequencies, 15);
    }

    /// <summary>
    /// Gives the number of extra bits that follow code-length symbols 16, 17 and 18.
    /// </summary>
    internal static int GetRepeatBits(int symbol)
    {
        switch (symbol)
        {
            case 16:
                return 2;
            case 17:
                return 3;
            case 18:
                return 7;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Returns one flat list: each entry is a length 0 to 15, or one of the symbols 16, 17 or 18
    /// immediately followed by its extra value. Zero runs are capped at 138 per symbol, and other
    /// repeats at 6.
    /// </summary>
    internal static int[] RunLengthEncode(int[] lengths, int offset, int count)
    {
        IntList output = new IntList();
        int pos = 0;
        while (pos < count)
        {
            if (lengths[offset + pos] == 0)
            {
                int run = 0;
                do
                {
                    run++;
                } while (pos + run < count && run < 138 && lengths[offset + pos + run] == 0);

                // Runs of one or two zeros are cheaper as plain zeros. Symbol 17 covers runs of 3
                // to 10 and symbol 18 covers runs of 11 to 138, each storing the run minus its
                // minimum.
                if (run < 3)
                {
                    if (run >= 1)
                    {
                        output.Add(0);
                    }
                    if (run >= 2)
                    {
                        output.Add(0);
                    }
                }
                else if (run < 11)
                {
                    output.Add(17);
                    output.Add(run - 3);
                }
                else
                {
                    output.Add(18);
                    output.Add(run - 11);
                }
                pos += run;
            }
            else
            {
                // The first occurrence of a nonzero length is always written out, and symbol 16
                // can only repeat the previous value. For example, five lengths of 5 become 5,
                // then 16 with extra value 1, meaning four more. With only one or two repeats, pos
                // is not advanced, so they are written singly on later passes.
                int value = lengths[offset + pos++];
                output.Add(value);
                int repeat = 0;
                while (pos + repeat < count && repeat < 6 && lengths[offset + pos + repeat] == value)
                {
                    repeat++;
                }
                if (repeat >= 3)
                {
                    output.Add(16);
                    output.Add(repeat - 3);
                    pos += repeat;
                }
            }
        }
        return output.ToArray();
    }

    /// <summary>
    /// Sorts keys in ascending order and moves the matching values along with them. When values is
    /// null, only the keys are sorted. The sort is not stable.
    /// </summary>
    private struct SymbolSorter
    {
        private int[] keys;
        private int[] values;

        internal SymbolSorter(int[] keys, int[] values)
        {
            this.keys = keys;
            this.values = values;
        }

        /// <summary>
        /// Swaps a pair that is out of order. Used to sort the first, middle and last entries
        /// before picking the pivot.
        /// </summary>
        internal void CompareSwap(int a, int b)
        {
            if (a != b && this.keys[a].CompareTo(this.keys[b]) > 0)
            {
                int key = this.keys[a];
                this.keys[a] = this.keys[b];
                this.keys[b] = key;
                if (this.values != null)
                {
                    int value = this.values[a];
                    this.values[a] = this.values[b];
                    this.values[b] = value;
                }
            }
        }

        /// <summary>
        /// Quicksort over the inclusive range [left, right], picking the pivot as the median of
        /// three.
        /// </summary>
        internal void QuickSort(int left, int right)
        {
            do
            {
                int i = left;
                int j = right;
                // Computes the midpoint from the gap, so left plus right cannot overflow.
                int middle = i + (j - i >> 1);
                this.CompareSwap(i, middle);
                this.CompareSwap(i, j);
                this.CompareSwap(middle, j);
                int pivot = this.keys[middle];
                do
                {
                    while (this.keys[i].CompareTo(pivot) < 0)
                    {
                        i++;
                    }
                    while (pivot.CompareTo(this.keys[j]) < 0)
                    {
                        j--;
                    }
                    if (i > j)
                    {
                        break;
                    }
                    if (i < j)
                    {
                        int key = this.keys[i];
                        this.keys[i] = this.keys[j];
                        this.keys[j] = key;
                        if (this.values != null)
                        {
                            int value = this.values[i];
                            this.values[i] = this.values[j];
                            this.values[j] = value;
                        }
                    }
                    i++;
                    j--;
                } while (i <= j);

                // Recurses into the smaller partition and loops on the larger one, which keeps the
                // recursion depth logarithmic.
                if (j - left <= right - i)
                {
                    if (left < j)
                    {
                        this.QuickSort(left, j);
                    }
                    left = i;
                }
                else
                {
                    if (i < right)
                    {
                        this.QuickSort(i, right);
                    }
                    right = j;
                }
            } while (left < right);
        }
    }

    private sealed class HuffmanBuilder
    {
        /// <summary>
        /// Returns one length per input symbol, with 0 for symbols of zero frequency. A single used
        /// symbol gets length 1, so it still has a code to send.
        /// </summary>
        internal static int[] BuildOptimalLengths(int[] frequencies, int maxBits)
        {
            int[] symbols = new int[frequencies.Length];
            int[] sorted = new int[frequencies.Length];
            for (int n = 0; n < symbols.Length; n++)
            {
                symbols[n] = n;
            }
            Array.Copy(frequencies, sorted, frequencies.Length);

            SymbolSorter sorter = new SymbolSorter(sorted, symbols);
            sorter.QuickSort(0, sorted.Length - 1);

            int firstUsed = 0;
            // After the ascending sort, zero frequencies come first, so skipping them leaves only
            // the used weights.
            while (firstUsed < sorted.Length && sorted[firstUsed] == 0)
            {
                firstUsed++;
            }

            int[] used = new int[sorted.Length - firstUsed];
            Array.Copy(sorted, firstUsed, used, 0, used.Length);

            int[] lengths;
            if (used.Length == 0)
            {
                lengths = new int[0];
            }
            else if (used.Length == 1)
            {
                lengths = new int[] { 1 };
            }
            else
            {
                lengths = PackageMerge(used, maxBits);
            }

            int[] result = new int[frequencies.Length];
            for (int n = 0; n < lengths.Length; n++)
            {
                // The lengths follow the sorted order, so symbols[n + firstUsed] maps each one
                // back to its original symbol.
                result[symbols[n + firstUsed]] = lengths[n];
            }
            return result;
        }

        /// <summary>
        /// Package-merge over weights sorted ascending. Row 0 holds the weights, and each higher
        /// row merges the weights with pairs from the row below. For weights {1,1,2,4} and maxBits
        /// 3, the rows are [1,1,2,4], [1,1,2,2,4,6] and [1,1,2,2,4,4,10]. Walking down from the top
        /// gives lengths {3,3,2,1}.
        /// </summary>
        private static int[] PackageMerge(int[] weights, int maxBits)
        {
            int count = weights.Length;
            int[][] rows = new int[maxBits][];
            rows[0] = weights;

            // Adjacent items are paired from the smallest up. With an odd count, the largest item
            // is left out of the packages.
            int[] packages = new int[weights.Length / 2];
            for (int n = 0; n < packages.Length; n++)
            {
                packages[n] = weights[n * 2] + weights[n * 2 + 1];
            }

            for (int level = 1; level < maxBits; level++)
            {
                int[] merged = MergeSorted(packages, weights);
                rows[level] = merged;
                packages = new int[merged.Length / 2];
                for (int n = 0; n < packages.Length; n++)
                {
                    packages[n] = merged[n * 2] + merged[n * 2 + 1];
                }
            }

            int[] lengths = new int[count];
            // At the top row, 2(count-1) items are taken. Each leaf found there adds one to its
            // length, and each package stands for two items to take in the row below.
            int take = count - 1;
            for (int level = maxBits - 1; level >= 0; level--)
            {
                int[] row = rows[level];
                int packageCount = 0;
                int leaf = 0;
                for (int n = 0; n < take * 2; n++)
                {
                    // MergeSorted puts a leaf before any package of equal value. So the next
                    // unused leaf is always the first item equal to its weight, and comparing by
                    // value tells leaves from packages.
                    if (leaf < weights.Length && weights[leaf] == row[n])
                    {
                        lengths[leaf]++;
                        leaf++;
                    }
                    else
                    {
                        packageCount++;
                    }
                }
                take = packageCount;
            }
            return lengths;
        }

        /// <summary>
        /// Merges two ascending arrays. On ties, the leaf goes first, which PackageMerge relies on
        /// when it tells leaves from packages.
        /// </summary>
        private static int[] MergeSorted(int[] packages, int[] leaves)
        {
            int[] merged = new int[packages.Length + leaves.Length];
            int p = 0;
            int l = 0;
            int m = 0;
            while (p < packages.Length && l < leaves.Length)
            {
                if (packages[p] >= leaves[l])
                {
                    merged[m++] = leaves[l++];
                }
                else
                {
                    merged[m++] = packages[p++];
                }
            }
            while (p < packages.Length)
            {
                merged[m++] = packages[p++];
            }
            while (l < leaves.Length)
            {
                merged[m++] = leaves[l++];
            }
            return merged;
        }
    }

    /// <summary>
    /// Pairs a code with its symbol index. The index is stored as a ushort, so it is kept only up
    /// to 65535.
    /// </summary>
    private struct TreeSlot
    {
        internal HuffmanCode code;
        internal ushort index;
    }
}
