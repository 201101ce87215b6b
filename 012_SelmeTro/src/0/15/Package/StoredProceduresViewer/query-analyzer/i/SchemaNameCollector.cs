/*
 * Finds the qualified object name at a given line and column of a parsed T-SQL script, using
 * column references, function calls and schema object names that ContainsPosition accepts. Each
 * accepted node replaces the stored name, so the last one visited wins.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class SchemaNameCollector : PositionVisitor
{
	private SchemaObjectName schemaObjectName;

	public SchemaNameCollector(int line, int column) : base(line, column)
	{
	}

	public SchemaObjectName GetSchemaObjectName()
	{
		// Null until an accepted node has been visited.
		return this.schemaObjectName;
	}

	private void SetSchemaObjectName(SchemaObjectName name)
	{
		this.schemaObjectName = name;
	}

	public override void Visit(ColumnReferenceExpression node)
	{
		if (!this.ContainsPosition(node))
		{
			return;
		}
		if (node.MultiPartIdentifier != null)
		{
			// Copies the parts into a new name, so t.Col yields the parts t and Col.
			SchemaObjectName name = new SchemaObjectName();
			foreach (Identifier identifier in node.MultiPartIdentifier.Identifiers)
			{
				((MultiPartIdentifier)name).Identifiers.Add(identifier);
			}
			this.SetSchemaObjectName(name);
		}
		base.Visit(node);
	}

	public override void Visit(FunctionCall node)
	{
		if (!this.ContainsPosition(node))
		{
			return;
		}
		// For dbo.fn(x) this builds dbo, fn; without a multi-part call target only fn is added.
		SchemaObjectName name = new SchemaObjectName();
		MultiPartIdentifierCallTarget callTarget = node.CallTarget as MultiPartIdentifierCallTarget;
		if (callTarget != null)
		{
			MultiPartIdentifier multiPartIdentifier = callTarget.MultiPartIdentifier;
			if (multiPartIdentifier != null)
			{
				foreach (Identifier identifier in multiPartIdentifier.Identifiers)
				{
					((MultiPartIdentifier)name).Identifiers.Add(identifier);
				}
			}
		}
		((MultiPartIdentifier)name).Identifiers.Add(node.FunctionName);
		base.Visit(node);
		this.SetSchemaObjectName(name);
	}

	public override void Visit(SchemaObjectName node)
	{
		if (!this.ContainsPosition(node))
		{
			return;
		}
		// Stores the node itself rather than a copy.
		this.SetSchemaObjectName(node);
		base.Visit(node);
	}
}
