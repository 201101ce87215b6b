using System;

/// <summary>
/// The kinds of column a data search looks in (a group's filter is a combination of them): text, number, date
/// and time, unique identifier, bit and binary.
/// </summary>
[Flags]
internal enum ColumnKinds
{
	Text = 1,
	Number = 2,
	DateTime = 4,
	UniqueIdentifier = 8,
	Bit = 16,
	Binary = 32,
	All = 63
}
