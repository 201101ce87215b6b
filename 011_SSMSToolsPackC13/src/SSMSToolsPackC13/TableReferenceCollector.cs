/*
 * Walks a T-SQL syntax tree and gathers a ColumnInfo entry for each table source it meets: named
 * tables, table-valued function calls, and the sources that QuerySpecificationVisitor reports for
 * derived-table subqueries. The constructor passes a line and column to SpanVisitor and starts an
 * empty list. Callers then drive the visitor over a fragment and read the entries with GetTables.
 * The shared state is currentDerivedTable: once a derived table is accepted, later nodes that
 * Encloses places inside it are skipped. Each member runs inside OnEntry, OnException and OnExit
 * hooks from TableReferenceVisitorBindings.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class TableReferenceCollector : SpanVisitor
{
	/// <summary>
	/// Entries are appended by the Visit overloads in traversal order, and this field is read and
	/// written only through GetTables and SetTables, so the aspect hooks see each access.
	/// </summary>
	private List<ColumnInfo> tables;

	/// <summary>
	/// Holds the latest derived table accepted by Visit(QueryDerivedTable); nothing clears it, so
	/// later named tables and function calls are still tested against it.
	/// </summary>
	private QueryDerivedTable currentDerivedTable;

	static TableReferenceCollector()
	{
		// Runs once, before the type is first used, so it comes ahead of any aspect hook call.
		TableReferenceVisitorBindings.Reserved();
	}

	public List<ColumnInfo> GetTables()
	{
		List<ColumnInfo> result = null;
		// The hook args carry no instance, only the method's arguments, which are empty for this
		// getter.
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		TableReferenceVisitorBindings.VisitorRunAspect.OnEntry(args);
		try
		{
			result = this.tables;
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			TableReferenceVisitorBindings.VisitorRunAspect.OnException(args);
			// The aspect picks the outcome: Continue returns the still-null result, Return
			// substitutes args.ReturnValue, ThrowException throws whatever the aspect left in
			// args.Exception, and any other value rethrows the original exception.
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (List<ColumnInfo>)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			TableReferenceVisitorBindings.VisitorRunAspect.OnExit(args);
		}
		return result;
	}

	private void SetTables(List<ColumnInfo> value)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<List<ColumnInfo>>
		{
			Arg0 = value
		});
		TableReferenceVisitorBindings.CollectAspect.OnEntry(args);
		try
		{
			this.tables = value;
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			TableReferenceVisitorBindings.CollectAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			// Continue and Return both end the setter without rethrowing, and the field keeps its
			// previous value.
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			TableReferenceVisitorBindings.CollectAspect.OnExit(args);
		}
	}

	public TableReferenceCollector(int line, int column) : base(line, column)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<int, int>
		{
			Arg0 = line,
			Arg1 = column
		});
		TableReferenceVisitorBindings.VisitorCtorAspect.OnEntry(args);
		try
		{
			// Starting with an empty list lets the Visit overloads append through GetTables from
			// the first node on.
			this.SetTables(new List<ColumnInfo>());
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			TableReferenceVisitorBindings.VisitorCtorAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			TableReferenceVisitorBindings.VisitorCtorAspect.OnExit(args);
		}
	}

	public override void Visit(QueryDerivedTable node)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<QueryDerivedTable>
		{
			Arg0 = node
		});
		TableReferenceVisitorBindings.DerivedTableAspect.OnEntry(args);
		try
		{
			// A derived table that Encloses places inside the current one returns early, so it
			// never becomes current and is never scanned.
			if (this.currentDerivedTable != null && this.Encloses(this.currentDerivedTable, node))
			{
				return;
			}
			this.currentDerivedTable = node;
			// The nested visitor gets the derived table plus the start position from SpanVisitor,
			// and its sources are appended only after it has walked the node's children.
			QuerySpecificationVisitor visitor = new QuerySpecificationVisitor(node, startLine, startColumn);
			node.AcceptChildren(visitor);
			this.GetTables().AddRange(visitor.GetSources());
			base.Visit(node);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			TableReferenceVisitorBindings.DerivedTableAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			TableReferenceVisitorBindings.DerivedTableAspect.OnExit(args);
		}
	}

	public override void Visit(NamedTableReference node)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<NamedTableReference>
		{
			Arg0 = node
		});
		TableReferenceVisitorBindings.NamedTableAspect.OnEntry(args);
		try
		{
			// Tables that Encloses places inside the current derived table are not added.
			if (this.Encloses(this.currentDerivedTable, node))
			{
				return;
			}
			ColumnInfo table = new ColumnInfo();
			// The base name goes into source in wrapped form and into scope as the raw value; the
			// server, database and schema parts below follow the same wrapped and raw pairing.
			table.source = this.WrapInQuotes(node.SchemaObject.BaseIdentifier.Value, node.SchemaObject.BaseIdentifier.QuoteType);
			table.scope = node.SchemaObject.BaseIdentifier.Value;
			if (node.SchemaObject.ServerIdentifier != null)
			{
				string server = node.SchemaObject.ServerIdentifier.Value;
				table.Server = this.WrapInQuotes(server, node.SchemaObject.ServerIdentifier.QuoteType);
				table.prefix = server;
			}
			if (node.SchemaObject.DatabaseIdentifier != null)
			{
				table.name = this.WrapInQuotes(node.SchemaObject.DatabaseIdentifier.Value, node.SchemaObject.DatabaseIdentifier.QuoteType);
				table.owner = node.SchemaObject.DatabaseIdentifier.Value;
			}
			if (node.SchemaObject.SchemaIdentifier != null)
			{
				table.dataType = this.WrapInQuotes(node.SchemaObject.SchemaIdentifier.Value, node.SchemaObject.SchemaIdentifier.QuoteType);
				table.key = node.SchemaObject.SchemaIdentifier.Value;
			}
			// With no alias, the qualifier joins the non-empty database, schema and base parts,
			// each followed by a dot, and never includes the server. For example, Sales.dbo.Orders
			// gives alias "Sales.dbo.Orders." and quotedAlias the wrapped parts in the same
			// pattern.
			if (node.Alias == null)
			{
				table.quotedAlias = string.Concat(new string[]
				{
					(table.name == "") ? "" : (table.name + "."),
					(table.dataType == "") ? "" : (table.dataType + "."),
					table.source,
					"."
				});
				table.alias = string.Concat(new string[]
				{
					(table.owner == "") ? "" : (table.owner + "."),
					(table.key == "") ? "" : (table.key + "."),
					table.scope,
					"."
				});
			}
			else
			{
				// An alias replaces the whole qualified name, so FROM Orders AS o gives alias
				// "o.".
				table.quotedAlias = this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType) + ".";
				table.alias = node.Alias.Value + ".";
			}
			this.GetTables().Add(table);
			base.Visit(node);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			TableReferenceVisitorBindings.NamedTableAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			TableReferenceVisitorBindings.NamedTableAspect.OnExit(args);
		}
	}

	public override void Visit(SchemaObjectFunctionTableReference node)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<SchemaObjectFunctionTableReference>
		{
			Arg0 = node
		});
		TableReferenceVisitorBindings.FunctionTableAspect.OnEntry(args);
		try
		{
			if (this.Encloses(this.currentDerivedTable, node))
			{
				return;
			}
			ColumnInfo table = new ColumnInfo();
			SchemaObjectName schemaObject = node.SchemaObject;
			table.source = this.WrapInQuotes(schemaObject.BaseIdentifier.Value, schemaObject.BaseIdentifier.QuoteType);
			table.scope = schemaObject.BaseIdentifier.Value;
			// Function calls are flagged as derived, while named tables leave isDerived untouched.
			table.isDerived = true;
			if (node.SchemaObject.ServerIdentifier != null)
			{
				string server = node.SchemaObject.ServerIdentifier.Value;
				table.Server = this.WrapInQuotes(server, node.SchemaObject.ServerIdentifier.QuoteType);
				table.prefix = server;
			}
			if (node.SchemaObject.DatabaseIdentifier != null)
			{
				table.name = this.WrapInQuotes(schemaObject.DatabaseIdentifier.Value, schemaObject.DatabaseIdentifier.QuoteType);
				table.owner = schemaObject.DatabaseIdentifier.Value;
			}
			if (schemaObject.SchemaIdentifier != null)
			{
				table.dataType = this.WrapInQuotes(schemaObject.SchemaIdentifier.Value, schemaObject.SchemaIdentifier.QuoteType);
				table.key = schemaObject.SchemaIdentifier.Value;
			}
			// With no alias, both alias fields become empty strings rather than falling back to
			// the qualified name as named tables do.
			table.quotedAlias = ((node.Alias != null) ? (this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType) + ".") : "");
			table.alias = ((node.Alias != null) ? (node.Alias.Value + ".") : "");
			// Takes the column names listed on the call node, in order, and wraps each one through
			// QuoteIdentifier.
			table.columns = node.Columns.Select(new Func<Identifier, string>(this.QuoteIdentifier)).ToList<string>();
			this.GetTables().Add(table);
			base.Visit(node);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			TableReferenceVisitorBindings.FunctionTableAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			TableReferenceVisitorBindings.FunctionTableAspect.OnExit(args);
		}
	}

	/// <summary>
	/// Adapts WrapInQuotes to a single Identifier so that it can serve as the Select projection for
	/// function columns.
	/// </summary>
	private string QuoteIdentifier(Identifier identifier)
	{
		return this.WrapInQuotes(identifier.Value, identifier.QuoteType);
	}
}
