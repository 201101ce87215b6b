/// <summary>
/// The kind of values a results grid column holds.
/// </summary>
public enum ColumnKind
{
	Unknown,
	Number,
	String,
	Binary,
	Temporal,
	Other
}
