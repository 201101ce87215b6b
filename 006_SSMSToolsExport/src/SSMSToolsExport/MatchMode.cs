/// <summary>
/// How a searched text must match: none, one way, or all ways at once.
/// </summary>
public enum MatchMode
{
	None = 0,
	Contains,
	StartsWith,
	EndsWith,
	Equals,
	RegularExpressionMatch,
	All
}
