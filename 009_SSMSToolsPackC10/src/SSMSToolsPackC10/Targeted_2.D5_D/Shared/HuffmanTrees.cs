/// <summary>
/// Holds the literal/length tree and the distance tree for one block.
/// </summary>
internal sealed class HuffmanTrees {
    internal HuffmanNode LiteralTree;
    internal HuffmanNode DistanceTree;
    public HuffmanTrees() {
    }
}
