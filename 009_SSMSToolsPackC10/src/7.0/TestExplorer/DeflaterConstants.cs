/// <summary>
/// Node and root-pair types for the bit trees that DeflateTables.BuildNode builds from assigned
/// codes.
/// </summary>
internal sealed class HuffmanNode2
{
	internal bool IsLeaf;

	internal ushort Symbol;

	internal HuffmanNode2 Left;

	internal HuffmanNode2 Right;
}
internal sealed class DeflateTrees
{
	internal HuffmanNode2 LiteralRoot;

	internal HuffmanNode2 DistanceRoot;
}
