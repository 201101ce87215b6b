/*
 * Collects the table sources that a T-SQL query fragment references. It builds a
 * SelmeTroDerivedTableInfo for each named table, table-valued function call, known table variable
 * and derived table, and records both a quoted and a raw alias prefix for each. A derived table is
 * handed to a DerivedTableCollector, and its results are added to the list. The
 * currentDerivedTable field is shared across visits, so nodes for which Encloses is true against
 * it are skipped. Call SetKnownTables before visiting if table variables should be matched.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class TableSourceCollector : PositionVisitor
{
	/// <summary>
	/// Result list, created empty in the constructor and returned as the same instance by
	/// GetTables, so callers see later additions.
	/// </summary>
	private List<SelmeTroDerivedTableInfo> tables;

	/// <summary>
	/// Table infos matched against table variables by Suffix. When this is null, table variables
	/// are never collected.
	/// </summary>
	private List<SelmeTroDerivedTableInfo> knownTables;

	private QueryDerivedTable currentDerivedTable;

	public List<SelmeTroDerivedTableInfo> GetTables()
	{
		return tables;
	}

	private void SetTables(List<SelmeTroDerivedTableInfo> value)
	{
		tables = value;
	}

	public TableSourceCollector(int line, int column)
		: base(line, column)
	{
		SetTables(new List<SelmeTroDerivedTableInfo>());
	}

	public void SetKnownTables(List<SelmeTroDerivedTableInfo> value)
	{
		knownTables = value;
	}

	public override void Visit(QueryDerivedTable node)
	{
		// A derived table for which Encloses is true against the one already being handled is
		// skipped, because its outer table's collector covers it.
		if (currentDerivedTable != null && Encloses(currentDerivedTable, node))
		{
			return;
		}
		currentDerivedTable = node;
		// Passes this visitor's start position on to the nested collector.
		DerivedTableCollector collector = new DerivedTableCollector(node, StartLine, StartColumn);
		node.AcceptChildren(collector);
		base.Visit(node);
		GetTables().AddRange(collector.GetSources());
	}

	public override void Visit(VariableTableReference node)
	{
		List<SelmeTroDerivedTableInfo> list = knownTables;
		// Matches by exact equality of Suffix with the variable name, as in @t. The first match
		// wins.
		SelmeTroDerivedTableInfo item = ((list != null) ? list.FirstOrDefault((SelmeTroDerivedTableInfo table) => table.Suffix == node.Variable.Name) : null);
		if (item != null)
		{
			// With a non-empty alias, a clone is edited so the shared known entry keeps its own
			// alias. Otherwise the shared entry itself gets the aliases written below.
			if (node.Alias != null && !string.IsNullOrEmpty(node.Alias.Value))
			{
				item = item.Clone();
			}
			// The quoted alias includes its trailing dot, for example an alias x with bracket
			// quoting gives [x].
			item.QuotedAlias = ((node.Alias == null) ? "" : (WrapWithQuotes(node.Alias.Value, node.Alias.QuoteType) + "."));
			item.RawAlias = ((node.Alias == null) ? "" : (node.Alias.Value + "."));
			GetTables().Add(item);
		}
		base.Visit(node);
	}

	public override void Visit(NamedTableReference node)
	{
		if (Encloses(currentDerivedTable, node))
		{
			return;
		}
		SelmeTroDerivedTableInfo info = new SelmeTroDerivedTableInfo();
		info.SourceName = node.SchemaObject.BaseIdentifier.Value;
		info.SchemaName = WrapWithQuotes(node.SchemaObject.BaseIdentifier.Value, node.SchemaObject.BaseIdentifier.QuoteType);
		if (node.SchemaObject.ServerIdentifier != null)
		{
			string value = node.SchemaObject.ServerIdentifier.Value;
			info.ServerName = WrapWithQuotes(value, node.SchemaObject.ServerIdentifier.QuoteType);
			info.InstanceName = value;
		}
		if (node.SchemaObject.DatabaseIdentifier != null)
		{
			info.CatalogName = WrapWithQuotes(node.SchemaObject.DatabaseIdentifier.Value, node.SchemaObject.DatabaseIdentifier.QuoteType);
			info.LinkedServer = node.SchemaObject.DatabaseIdentifier.Value;
		}
		if (node.SchemaObject.SchemaIdentifier != null)
		{
			info.DatabaseName = WrapWithQuotes(node.SchemaObject.SchemaIdentifier.Value, node.SchemaObject.SchemaIdentifier.QuoteType);
			info.AliasName = node.SchemaObject.SchemaIdentifier.Value;
		}
		if (node.Alias == null)
		{
			// With no alias, the prefix is built from the qualifying parts: for D.S.T, QuotedAlias
			// is the wrapped D, S and T joined by dots, ending with a dot.
			info.QuotedAlias = ((info.CatalogName == "") ? "" : (info.CatalogName + ".")) + ((info.DatabaseName == "") ? "" : (info.DatabaseName + ".")) + info.SchemaName + ".";
			info.RawAlias = ((info.LinkedServer == "") ? "" : (info.LinkedServer + ".")) + ((info.AliasName == "") ? "" : (info.AliasName + ".")) + info.SourceName + ".";
		}
		else
		{
			info.QuotedAlias = WrapWithQuotes(node.Alias.Value, node.Alias.QuoteType) + ".";
			info.RawAlias = node.Alias.Value + ".";
		}
		GetTables().Add(info);
		base.Visit(node);
	}

	public override void Visit(SchemaObjectFunctionTableReference node)
	{
		if (Encloses(currentDerivedTable, node))
		{
			return;
		}
		SelmeTroDerivedTableInfo info = new SelmeTroDerivedTableInfo();
		SchemaObjectName schemaObject = node.SchemaObject;
		info.IsExplicit = false;
		info.SourceName = schemaObject.BaseIdentifier.Value;
		info.SchemaName = WrapWithQuotes(schemaObject.BaseIdentifier.Value, schemaObject.BaseIdentifier.QuoteType);
		if (node.SchemaObject.ServerIdentifier != null)
		{
			string value = node.SchemaObject.ServerIdentifier.Value;
			info.ServerName = WrapWithQuotes(value, node.SchemaObject.ServerIdentifier.QuoteType);
			info.InstanceName = value;
		}
		if (schemaObject.DatabaseIdentifier != null)
		{
			info.CatalogName = WrapWithQuotes(schemaObject.DatabaseIdentifier.Value, schemaObject.DatabaseIdentifier.QuoteType);
			info.LinkedServer = schemaObject.DatabaseIdentifier.Value;
		}
		if (schemaObject.SchemaIdentifier != null)
		{
			info.DatabaseName = WrapWithQuotes(schemaObject.SchemaIdentifier.Value, schemaObject.SchemaIdentifier.QuoteType);
			info.AliasName = schemaObject.SchemaIdentifier.Value;
		}
		info.QuotedAlias = ((node.Alias == null) ? "" : (WrapWithQuotes(node.Alias.Value, node.Alias.QuoteType) + "."));
		info.RawAlias = ((node.Alias == null) ? "" : (node.Alias.Value + "."));
		// Records the function's column list in quoted form.
		info.Columns = node.Columns.Select(QuoteIdentifier).ToList();
		base.Visit(node);
		GetTables().Add(info);
	}

	private string QuoteIdentifier(Identifier identifier)
	{
		return WrapWithQuotes(identifier.Value, identifier.QuoteType);
	}
}
