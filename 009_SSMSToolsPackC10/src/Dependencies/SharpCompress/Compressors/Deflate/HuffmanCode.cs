// One symbol's Huffman code of the deflate runtime: its bits and their count (codes are filled in arrays).
internal struct HuffmanCode
{
    internal int Code;

    internal int Length;
}
