/*
 * Mutable record describing one column source: its name, owner, data type, alias forms and the
 * column names it exposes. The constructor sets every string field to empty, creates an empty
 * column list and marks the entry as derived. Matches selects an entry by key and scope, and
 * ToString dumps it on several lines.
 */
using PostSharp.Patterns.Diagnostics;

internal sealed class ColumnInfo
{
	[Log(AttributeExclude = true)] public string Server;

	[Log(AttributeExclude = true)] public string prefix;

	[Log(AttributeExclude = true)] public string name;

	[Log(AttributeExclude = true)] public string owner;

	[Log(AttributeExclude = true)] public string dataType;

	[Log(AttributeExclude = true)] public string key;

	[Log(AttributeExclude = true)] public string source;

	[Log(AttributeExclude = true)] public string scope;

	[Log(AttributeExclude = true)] public string quotedAlias;

	[Log(AttributeExclude = true)] public string alias;

	[Log(AttributeExclude = true)] public System.Collections.Generic.IList<string> columns;

	[Log(AttributeExclude = true)] public bool isDerived;

	[Log]
	public bool Matches(string qualifier, string unQualifier)
	{
		// Both key and scope must equal the arguments exactly, using ordinal string comparison.
		if (key != qualifier)
		{
			return false;
		} //if

		return scope == unQualifier;
	} //Matches

	[Log(AttributeExclude = true)]
	public override string ToString()
	{
		// The output is name, dataType, source and quotedAlias, each on its own line, followed by
		// the columns joined by a comma and a newline.
		return string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}", name, System.Environment.NewLine, dataType,
			source, quotedAlias, string.Join("," + System.Environment.NewLine, columns));
	} //ToString

	[Log]
	public ColumnInfo()
	{
		// The empty defaults keep Matches and ToString from seeing null unless a caller assigns
		// it.
		Server = "";
		prefix = "";
		name = "";
		owner = "";
		dataType = "";
		key = "";
		source = "";
		scope = "";
		quotedAlias = "";
		alias = "";
		columns = new System.Collections.Generic.List<string>();
		isDerived = true;
	} //ColumnInfo
} //ColumnInfo
