/*
 * Builds the fixed deflate Huffman codes and the length and distance tables once, in the static
 * constructor, and provides helpers for deflate encoding. Lengths and distances map to a symbol,
 * an extra value and an extra-bit count by binary search over the ascending base tables.
 * TreeBuilder turns frequencies into length-limited code lengths by package-merge.
 * AssignCanonicalCodes turns lengths into codes, and BuildTree turns codes into a bit tree.
 * EncodeCodeLengths run-length packs a length table using the 16/17/18 repeat symbols.
 */
using System;

internal sealed class DeflateTables
{
	internal static mj[] FixedLiteralCodes;

	internal static mj[] FixedDistanceCodes;

	internal static DeflateTrees FixedTrees;

	internal static readonly int[] CodeLengthOrder;

	internal static readonly int[] LengthBases;

	internal static readonly int[] LengthExtraBits;

	internal static readonly int[] DistanceBases;

	internal static readonly int[] DistanceExtraBits;

	static DeflateTables()
	{
		FixedLiteralCodes = new mj[288];
		FixedDistanceCodes = new mj[32];
		CodeLengthOrder = new int[19];
		CodeLengthOrder[0] = 16;
		CodeLengthOrder[1] = 17;
		CodeLengthOrder[2] = 18;
		CodeLengthOrder[4] = 8;
		CodeLengthOrder[5] = 7;
		CodeLengthOrder[6] = 9;
		CodeLengthOrder[7] = 6;
		CodeLengthOrder[8] = 10;
		CodeLengthOrder[9] = 5;
		CodeLengthOrder[10] = 11;
		CodeLengthOrder[11] = 4;
		CodeLengthOrder[12] = 12;
		CodeLengthOrder[13] = 3;
		CodeLengthOrder[14] = 13;
		CodeLengthOrder[15] = 2;
		CodeLengthOrder[16] = 14;
		CodeLengthOrder[17] = 1;
		CodeLengthOrder[18] = 15;
		LengthBases = new int[29];
		LengthBases[0] = 3;
		LengthBases[1] = 4;
		LengthBases[2] = 5;
		LengthBases[3] = 6;
		LengthBases[4] = 7;
		LengthBases[5] = 8;
		LengthBases[6] = 9;
		LengthBases[7] = 10;
		LengthBases[8] = 11;
		LengthBases[9] = 13;
		LengthBases[10] = 15;
		LengthBases[11] = 17;
		LengthBases[12] = 19;
		LengthBases[13] = 23;
		LengthBases[14] = 27;
		LengthBases[15] = 31;
		LengthBases[16] = 35;
		LengthBases[17] = 43;
		LengthBases[18] = 51;
		LengthBases[19] = 59;
		LengthBases[20] = 67;
		LengthBases[21] = 83;
		LengthBases[22] = 99;
		LengthBases[23] = 115;
		LengthBases[24] = 131;
		LengthBases[25] = 163;
		LengthBases[26] = 195;
		LengthBases[27] = 227;
		LengthBases[28] = 258;
		LengthExtraBits = new int[29];
		// Starting at index 8 leaves entries 0–7 and 28 at 0 extra bits; the count rises every
		// fourth index, so 8–11 get 1, 12–15 get 2, and so on up to 5 for 24–27.
		int lengthIndex = 8;
		int lengthBits = 0;
		while (lengthIndex < 28)
		{
			if (lengthIndex % 4 == 0)
			{
				lengthBits++;
			}
			LengthExtraBits[lengthIndex] = lengthBits;
			lengthIndex++;
		}
		DistanceBases = new int[30];
		DistanceBases[0] = 1;
		DistanceBases[1] = 2;
		DistanceBases[2] = 3;
		DistanceBases[3] = 4;
		DistanceBases[4] = 5;
		DistanceBases[5] = 7;
		DistanceBases[6] = 9;
		DistanceBases[7] = 13;
		DistanceBases[8] = 17;
		DistanceBases[9] = 25;
		DistanceBases[10] = 33;
		DistanceBases[11] = 49;
		DistanceBases[12] = 65;
		DistanceBases[13] = 97;
		DistanceBases[14] = 129;
		DistanceBases[15] = 193;
		DistanceBases[16] = 257;
		DistanceBases[17] = 385;
		DistanceBases[18] = 513;
		DistanceBases[19] = 769;
		DistanceBases[20] = 1025;
		DistanceBases[21] = 1537;
		DistanceBases[22] = 2049;
		DistanceBases[23] = 3073;
		DistanceBases[24] = 4097;
		DistanceBases[25] = 6145;
		DistanceBases[26] = 8193;
		DistanceBases[27] = 12289;
		DistanceBases[28] = 16385;
		DistanceBases[29] = 24577;
		DistanceExtraBits = new int[30];
		// Entries 0–3 keep 0; from index 4 the count rises every second index, so 4–5 get 1, 6–7
		// get 2, and 28–29 get 13.
		int distanceIndex = 4;
		int distanceBits = 0;
		while (distanceIndex < 30)
		{
			if (distanceIndex % 2 == 0)
			{
				distanceBits++;
			}
			DistanceExtraBits[distanceIndex] = distanceBits;
			distanceIndex++;
		}
		// Four symbol ranges: 0–143 get a of 48+i with b 8; 144–255 get a from 400 upward with b 9
		// (symbol 144 gives 400); 256–279 get a from 0 with b 7; 280–287 get a from 192 with b 8.
		for (int i = 0; i <= 143; i++)
		{
			FixedLiteralCodes[i].a = 48 + i;
			FixedLiteralCodes[i].b = 8;
		}
		for (int i = 144; i <= 255; i++)
		{
			FixedLiteralCodes[i].a = 400 + i - 144;
			FixedLiteralCodes[i].b = 9;
		}
		for (int i = 256; i <= 279; i++)
		{
			FixedLiteralCodes[i].a = i - 256;
			FixedLiteralCodes[i].b = 7;
		}
		for (int i = 280; i <= 287; i++)
		{
			FixedLiteralCodes[i].a = 192 + i - 280;
			FixedLiteralCodes[i].b = 8;
		}
		for (int i = 0; i <= 31; i++)
		{
			FixedDistanceCodes[i].a = i;
			FixedDistanceCodes[i].b = 5;
		}
		// Runs last because BuildTrees reads the a and b values of both fixed arrays, which must
		// already be filled.
		FixedTrees = BuildTrees(FixedLiteralCodes, FixedDistanceCodes);
	}

	internal static int DotProduct(int[] first, int[] second)
	{
		int sum = 0;
		for (int i = 0; i < first.Length; i++)
		{
			sum += first[i] * second[i];
		}
		return sum;
	}

	/// <summary>
	/// Each count is multiplied by the fixed entry's b, so 10 uses of symbol 200 add 90 bits;
	/// arrays longer than 288 or 32 entries throw.
	/// </summary>
	internal static int CountEncodedBits(int[] literalFrequencies, int[] distanceFrequencies)
	{
		int bits = 0;
		for (int i = 0; i < literalFrequencies.Length; i++)
		{
			bits += literalFrequencies[i] * FixedLiteralCodes[i].b;
		}
		for (int i = 0; i < distanceFrequencies.Length; i++)
		{
			bits += distanceFrequencies[i] * FixedDistanceCodes[i].b;
		}
		return bits;
	}

	internal static mj[] BuildCodeTable(int[] lengths)
	{
		mj[] codes = new mj[lengths.Length];
		for (int i = 0; i < lengths.Length; i++)
		{
			codes[i].b = lengths[i];
		}
		AssignCanonicalCodes(codes);
		return codes;
	}

	/// <summary>
	/// Works in place: counts entries per b value, derives the first a for each b, then hands out
	/// consecutive a values in index order. Example: b values {2,1,3,3} yield a values {2,0,6,7},
	/// that is 10, 0, 110, 111.
	/// </summary>
	internal static void AssignCanonicalCodes(mj[] codes)
	{
		int maxLength = codes[0].b;
		for (int i = 1; i < codes.Length; i++)
		{
			if (maxLength < codes[i].b)
			{
				maxLength = codes[i].b;
			}
		}
		int[] lengthCounts = new int[maxLength + 1];
		for (int i = 0; i < codes.Length; i++)
		{
			lengthCounts[codes[i].b]++;
		}
		int[] nextCodes = new int[maxLength + 1];
		int code = 0;
		// Entries with b of 0 are removed from the counts so they do not shift the starting values
		// of the real lengths.
		lengthCounts[0] = 0;
		for (int bits = 1; bits <= maxLength; bits++)
		{
			code = (code + lengthCounts[bits - 1]) << 1;
			nextCodes[bits] = code;
		}
		for (int i = 0; i < codes.Length; i++)
		{
			int length = codes[i].b;
			if (length != 0)
			{
				codes[i].a = nextCodes[length];
				nextCodes[length]++;
			}
		}
	}

	internal static DeflateTrees BuildTrees(mj[] literalCodes, mj[] distanceCodes)
	{
		return new DeflateTrees
		{
			LiteralRoot = BuildTree(literalCodes),
			DistanceRoot = BuildTree(distanceCodes)
		};
	}

	/// <summary>
	/// Only entries with b above 0 join the tree, and Symbol keeps the original array index, so a
	/// leaf reports that index rather than the compacted position.
	/// </summary>
	internal static HuffmanNode2 BuildTree(mj[] codes)
	{
		int count = 0;
		SymbolEntry[] entries = new SymbolEntry[codes.Length];
		for (int i = 0; i < codes.Length; i++)
		{
			if (codes[i].b > 0)
			{
				SymbolEntry entry = default(SymbolEntry);
				entry.Code = codes[i];
				entry.Symbol = (ushort)i;
				entries[count++] = entry;
			}
		}
		return BuildNode(entries, count, 0, 0);
	}

	/// <summary>
	/// Splits the entries by the bit at position depth, counted from the top of a's b bits: 0 goes
	/// Left and 1 goes Right. Example: a of 6 with b of 3 goes Right, Right, Left, then becomes a
	/// leaf at depth 3 with prefix 110.
	/// </summary>
	private static HuffmanNode2 BuildNode(SymbolEntry[] entries, int count, int prefix, int depth)
	{
		SymbolEntry[] zeroEntries = new SymbolEntry[count];
		SymbolEntry[] oneEntries = new SymbolEntry[count];
		HuffmanNode2 node = new HuffmanNode2();
		node.IsLeaf = false;
		int oneCount = 0;
		int zeroCount = 0;
		for (int i = 0; i < count; i++)
		{
			SymbolEntry entry = entries[i];
			if (entry.Code.b == depth && entry.Code.a == prefix)
			{
				node.IsLeaf = true;
				node.Symbol = entry.Symbol;
			}
			else if (((entry.Code.a >> (entry.Code.b - depth - 1)) & 1) != 0)
			{
				oneEntries[oneCount++] = entry;
			}
			else
			{
				zeroEntries[zeroCount++] = entry;
			}
		}
		if (node.IsLeaf)
		{
			return node;
		}
		if (zeroCount > 0)
		{
			node.Left = BuildNode(zeroEntries, zeroCount, prefix << 1, depth + 1);
		}
		if (oneCount > 0)
		{
			node.Right = BuildNode(oneEntries, oneCount, (prefix << 1) | 1, depth + 1);
		}
		return node;
	}

	internal static void GetLengthBase(int symbol, out int baseLength, out int extraBits)
	{
		baseLength = LengthBases[symbol - 257];
		extraBits = LengthExtraBits[symbol - 257];
	}

	/// <summary>
	/// Picks the largest base not above the length. Example: 12 is not in the table, so the search
	/// yields the complement of 9 and the index becomes 8, giving code 265, extra 1, extraBits 1. A
	/// length of 258 matches index 28 exactly, giving code 285 with 0 extra bits.
	/// </summary>
	internal static void GetLengthCode(int length, out int code, out int extra, out int extraBits)
	{
		int index = Array.BinarySearch(LengthBases, length);
		// A negative result is the complement of the first larger entry, and stepping back one
		// selects the base below it. Lengths under 3 would give -1 and throw.
		if (index < 0)
		{
			index = ~index - 1;
		}
		code = index + 257;
		extra = length - LengthBases[index];
		extraBits = LengthExtraBits[index];
	}

	internal static void GetDistanceCode(int distance, out int code, out int extra, out int extraBits)
	{
		int index = Array.BinarySearch(DistanceBases, distance);
		if (index < 0)
		{
			index = ~index - 1;
		}
		code = index;
		extra = distance - DistanceBases[index];
		extraBits = DistanceExtraBits[index];
	}

	internal static int[] GetLimitedLengths(int[] frequencies, int maxBits)
	{
		return TreeBuilder.ComputeLengths(frequencies, maxBits);
	}

	internal static int[] GetDeflateLengths(int[] frequencies)
	{
		return TreeBuilder.ComputeLengths(frequencies, 15);
	}

	internal static int GetRepeatExtraBits(int symbol)
	{
		switch (symbol)
		{
		default:
			return 0;
		case 16:
			return 2;
		case 17:
			return 3;
		case 18:
			return 7;
		}
	}

	/// <summary>
	/// Returns a flat list in which each 16, 17 or 18 is followed directly by its extra value.
	/// Example: five 5s give 5, 16, 1; twelve 0s give 18, 1.
	/// </summary>
	internal static int[] EncodeCodeLengths(int[] lengths, int offset, int count)
	{
		IntList2 symbols = new IntList2();
		int i = 0;
		while (i < count)
		{
			if (lengths[offset + i] == 0)
			{
				int run = 0;
				do
				{
					run++;
				}
				while (i + run < count && run < 138 && lengths[offset + i + run] == 0);
				// One or two zeros are written as plain values; runs of 3–10 use 17 and runs of
				// 11–138 use 18.
				if (run < 3)
				{
					if (run >= 1)
					{
						symbols.Add(0);
					}
					if (run >= 2)
					{
						symbols.Add(0);
					}
				}
				else if (run < 11)
				{
					symbols.Add(17);
					symbols.Add(run - 3);
				}
				else
				{
					symbols.Add(18);
					symbols.Add(run - 11);
				}
				i += run;
				continue;
			}
			int value = lengths[offset + i++];
			symbols.Add(value);
			int repeat = 0;
			while (i + repeat < count && repeat < 6 && lengths[offset + i + repeat] == value)
			{
				repeat++;
			}
			// Fewer than three repeats are not consumed here; the next pass of the loop writes
			// them as plain values.
			if (repeat >= 3)
			{
				symbols.Add(16);
				symbols.Add(repeat - 3);
				i += repeat;
			}
		}
		return symbols.ToArray();
	}

	private sealed class TreeBuilder
	{
		/// <summary>
		/// Sorts the frequencies ascending while carrying their original indices. Zero frequencies
		/// are skipped, so their lengths stay 0, and a single used symbol gets length 1. The
		/// computed lengths are then written back to their original positions.
		/// </summary>
		internal static int[] ComputeLengths(int[] frequencies, int maxBits)
		{
			int[] order = new int[frequencies.Length];
			int[] sorted = new int[frequencies.Length];
			for (int i = 0; i < order.Length; i++)
			{
				order[i] = i;
			}
			Array.Copy(frequencies, sorted, frequencies.Length);
			Array.Sort(sorted, order);
			int zeroCount = 0;
			while (zeroCount < sorted.Length && sorted[zeroCount] == 0)
			{
				zeroCount++;
			}
			int[] weights = new int[sorted.Length - zeroCount];
			Array.Copy(sorted, zeroCount, weights, 0, weights.Length);
			int[] lengths;
			if (weights.Length == 0)
			{
				lengths = new int[0];
			}
			else if (weights.Length == 1)
			{
				lengths = new int[] { 1 };
			}
			else
			{
				lengths = PackageMerge(weights, maxBits);
			}
			int[] result = new int[frequencies.Length];
			for (int i = 0; i < lengths.Length; i++)
			{
				result[order[i + zeroCount]] = lengths[i];
			}
			return result;
		}

		/// <summary>
		/// levels[0] holds the sorted weights, and each higher level merges the pairwise sums of
		/// the level below with the weights again. A symbol's length is the number of levels in
		/// which it falls among the chosen items. Example: with weights {1,1,2} and maxBits 2,
		/// level 1 is {1,1,2,2}. Its first four items mark all three symbols and one package, then
		/// level 0's first two items mark symbols 0 and 1, giving lengths {2,2,1}.
		/// </summary>
		private static int[] PackageMerge(int[] weights, int maxBits)
		{
			int symbolCount = weights.Length;
			int[][] levels = new int[maxBits][];
			levels[0] = weights;
			int[] packages = new int[weights.Length / 2];
			for (int i = 0; i < packages.Length; i++)
			{
				packages[i] = weights[i * 2] + weights[i * 2 + 1];
			}
			for (int level = 1; level < maxBits; level++)
			{
				int[] merged = Merge(packages, weights);
				levels[level] = merged;
				packages = new int[merged.Length / 2];
				for (int i = 0; i < packages.Length; i++)
				{
					packages[i] = merged[i * 2] + merged[i * 2 + 1];
				}
			}
			int[] lengths = new int[symbolCount];
			// The top level takes the first 2(n−1) items, the number needed by a full binary code
			// over n symbols; each lower level takes twice the packages used above it.
			int active = symbolCount - 1;
			for (int level = maxBits - 1; level >= 0; level--)
			{
				int[] items = levels[level];
				int packagesUsed = 0;
				int symbol = 0;
				for (int i = 0; i < active * 2; i++)
				{
					// Items are matched to symbols by value, in order. Merge places a weight
					// before an equal package, so ties go to the symbol.
					if (symbol < weights.Length && weights[symbol] == items[i])
					{
						lengths[symbol]++;
						symbol++;
					}
					else
					{
						packagesUsed++;
					}
				}
				active = packagesUsed;
			}
			return lengths;
		}

		/// <summary>
		/// Merges two ascending arrays; on equal values, the element from second comes first.
		/// </summary>
		private static int[] Merge(int[] first, int[] second)
		{
			int[] result = new int[first.Length + second.Length];
			int firstIndex = 0;
			int secondIndex = 0;
			int resultIndex = 0;
			while (firstIndex < first.Length && secondIndex < second.Length)
			{
				if (first[firstIndex] < second[secondIndex])
				{
					result[resultIndex++] = first[firstIndex++];
				}
				else
				{
					result[resultIndex++] = second[secondIndex++];
				}
			}
			while (firstIndex < first.Length)
			{
				result[resultIndex++] = first[firstIndex++];
			}
			while (secondIndex < second.Length)
			{
				result[resultIndex++] = second[secondIndex++];
			}
			return result;
		}
	}

	private struct SymbolEntry
	{
		internal mj Code;

		internal ushort Symbol;
	}
}
