/// <summary>
/// Where a searched text may stand in a value: anywhere, at the start or at the end.
/// </summary>
internal enum Dyad
{
	Contains,
	StartsWith,
	EndsWith
}
