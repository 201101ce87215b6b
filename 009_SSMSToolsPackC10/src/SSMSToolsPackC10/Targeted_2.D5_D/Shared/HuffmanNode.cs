/// <summary>
/// Binary decoding-tree node; each leaf holds its decoded symbol in Value.
/// </summary>
internal sealed class HuffmanNode {
    internal bool IsLeaf;
    internal ushort Value;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
    public HuffmanNode() {
    }
}
