/*
 * Collects the table sources found in a T-SQL script fragment into a list of DerivedTableInfo
 * records. A ScriptDom visitor walks the tree. Named tables and table-valued function calls each
 * add one record holding quoted and unquoted name parts and an alias prefix. A derived query table
 * hands its children to a DerivedTableVisitor and appends that visitor's results. The list is
 * created in the constructor and exposed through GetTableReferences, and each method runs its body
 * between OnEntry and OnExit of its own TableReferenceAspectHandles handle, whose OnException
 * picks the outcome through FlowBehavior.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class C12TableReferenceCollector : FragmentVisitorBase
{
	/// <summary>
	/// Shared result list that all three Visit overloads add to; GetTableReferences returns this
	/// same list object, so callers holding it see later additions.
	/// </summary>
	private List<DerivedTableInfo> tableReferences;

	/// <summary>
	/// Most recent derived query table accepted by Visit(QueryDerivedTable), null until the first
	/// one; each Visit overload passes it to IsOrderedBefore to decide whether to handle a node.
	/// </summary>
	private QueryDerivedTable currentDerivedTable;

	public List<DerivedTableInfo> GetTableReferences()
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		TableReferenceAspectHandles.ParameterlessAAspect.OnEntry(methodExecutionArgs);
		try
		{
			return this.tableReferences;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			TableReferenceAspectHandles.ParameterlessAAspect.OnException(methodExecutionArgs);
			// Continue leaves the switch and reaches the return after finally; Return yields
			// whatever the handler put in ReturnValue instead of the field; any other value
			// rethrows the original exception with its stack.
			switch (methodExecutionArgs.FlowBehavior)
			{
				default:
					throw;
				case FlowBehavior.Return:
					methodExecutionArgs.Exception = null;
					return (List<DerivedTableInfo>)methodExecutionArgs.ReturnValue;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
			}
		}
		finally
		{
			TableReferenceAspectHandles.ParameterlessAAspect.OnExit(methodExecutionArgs);
		}
		return this.tableReferences;
	}

	/// <summary>
	/// Called in the shown code only by the constructor; it runs the same entry, exception and exit
	/// sequence with the new list as its single argument.
	/// </summary>
	private void SetTableReferences(List<DerivedTableInfo> value)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<List<DerivedTableInfo>> { Arg0 = value });
		TableReferenceAspectHandles.ListBAspect.OnEntry(methodExecutionArgs);
		try
		{
			this.tableReferences = value;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			TableReferenceAspectHandles.ListBAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
				default:
					throw;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				// Return and Continue are treated alike here: the exception is dropped and the
				// method ends normally.
				case FlowBehavior.Return:
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
			}
		}
		finally
		{
			TableReferenceAspectHandles.ListBAspect.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// The index range goes to the base visitor and is reused for each nested DerivedTableVisitor.
	/// </summary>
	public C12TableReferenceCollector(int firstIndex, int lastIndex) : base(firstIndex, lastIndex)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<int, int> { Arg0 = firstIndex, Arg1 = lastIndex });
		TableReferenceAspectHandles.CtorAspect.OnEntry(methodExecutionArgs);
		try
		{
			// The list must exist before any Visit call, since each Visit adds to it through
			// GetTableReferences.
			SetTableReferences(new List<DerivedTableInfo>());
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			TableReferenceAspectHandles.CtorAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
				default:
					throw;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				case FlowBehavior.Return:
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
			}
		}
		finally
		{
			TableReferenceAspectHandles.CtorAspect.OnExit(methodExecutionArgs);
		}
	}

	public override void Visit(QueryDerivedTable node)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<QueryDerivedTable> { Arg0 = node });
		TableReferenceAspectHandles.QueryDerivedAspect.OnEntry(methodExecutionArgs);
		try
		{
			// A derived table is handled when none has been seen yet or when IsOrderedBefore
			// reports false for the current one against this node; otherwise the node and its
			// whole subtree are skipped, because base.Visit also sits inside this branch.
			if (this.currentDerivedTable == null || !this.IsOrderedBefore(this.currentDerivedTable, node))
			{
				this.currentDerivedTable = node;
				DerivedTableVisitor derivedTableVisitor = new DerivedTableVisitor(node, FirstIndex, LastIndex);
				// Only the node's children go to the nested visitor; its results are appended
				// after records already collected, so list order follows visit order.
				node.AcceptChildren(derivedTableVisitor);
				this.GetTableReferences().AddRange(derivedTableVisitor.GetResults());
				base.Visit(node);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			TableReferenceAspectHandles.QueryDerivedAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
				default:
					throw;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				case FlowBehavior.Return:
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
			}
		}
		finally
		{
			TableReferenceAspectHandles.QueryDerivedAspect.OnExit(methodExecutionArgs);
		}
	}

	public override void Visit(NamedTableReference node)
	{
		DerivedTableInfo info;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<NamedTableReference> { Arg0 = node });
		TableReferenceAspectHandles.NamedTableAspect.OnEntry(methodExecutionArgs);
		try
		{
			// The node is recorded only when IsOrderedBefore returns false for the current derived
			// table against it.
			if (!this.IsOrderedBefore(this.currentDerivedTable, node))
			{
				info = new DerivedTableInfo();
				// Each name part is stored twice: quoted through WrapInQuotes with the
				// identifier's QuoteType, and as the raw Value; server, database and schema parts
				// are filled only when present in the multipart name.
				info.ObjectName = this.WrapInQuotes(node.SchemaObject.BaseIdentifier.Value, node.SchemaObject.BaseIdentifier.QuoteType);
				info.SourceName = node.SchemaObject.BaseIdentifier.Value;
				if (node.SchemaObject.ServerIdentifier != null)
				{
					string raw = node.SchemaObject.ServerIdentifier.Value;
					info.Server = this.WrapInQuotes(raw, node.SchemaObject.ServerIdentifier.QuoteType);
					info.InstanceName = raw;
				}
				if (node.SchemaObject.DatabaseIdentifier != null)
				{
					info.DatabaseName = this.WrapInQuotes(node.SchemaObject.DatabaseIdentifier.Value, node.SchemaObject.DatabaseIdentifier.QuoteType);
					info.CatalogName = node.SchemaObject.DatabaseIdentifier.Value;
				}
				if (node.SchemaObject.SchemaIdentifier != null)
				{
					info.SchemaName = this.WrapInQuotes(node.SchemaObject.SchemaIdentifier.Value, node.SchemaObject.SchemaIdentifier.QuoteType);
					// The raw schema name is kept in TableAlias, and the no-alias branch below
					// reads it back as the schema part of RawAlias.
					info.TableAlias = node.SchemaObject.SchemaIdentifier.Value;
				}
				// Without an alias the prefix is the name with a trailing dot, skipping any part
				// equal to the empty string: CatalogName "", TableAlias "dbo" and SourceName
				// "Orders" give "dbo.Orders."; with an alias only the alias and a dot are used.
				if (node.Alias == null)
				{
					info.QuotedAlias = string.Concat((info.DatabaseName == "" ? "" : string.Concat(info.DatabaseName, ".")), (info.SchemaName == "" ? "" : string.Concat(info.SchemaName, ".")), info.ObjectName, ".");
					info.RawAlias = string.Concat((info.CatalogName == "" ? "" : string.Concat(info.CatalogName, ".")), (info.TableAlias == "" ? "" : string.Concat(info.TableAlias, ".")), info.SourceName, ".");
				}
				else
				{
					info.QuotedAlias = string.Concat(this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType), ".");
					info.RawAlias = string.Concat(node.Alias.Value, ".");
				}
				this.GetTableReferences().Add(info);
				base.Visit(node);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			TableReferenceAspectHandles.NamedTableAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
				default:
					throw;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				case FlowBehavior.Return:
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
			}
		}
		finally
		{
			TableReferenceAspectHandles.NamedTableAspect.OnExit(methodExecutionArgs);
		}
	}

	public override void Visit(SchemaObjectFunctionTableReference node)
	{
		SchemaObjectName schemaObject = null;
		DerivedTableInfo info;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<SchemaObjectFunctionTableReference> { Arg0 = node });
		TableReferenceAspectHandles.FunctionTableAspect.OnEntry(methodExecutionArgs);
		try
		{
			if (!this.IsOrderedBefore(this.currentDerivedTable, node))
			{
				info = new DerivedTableInfo();
				// Function table sources are flagged IsFromDerivedTable and, unlike named tables,
				// also record their column list.
				info.IsFromDerivedTable = true;
				schemaObject = node.SchemaObject;
				info.ObjectName = this.WrapInQuotes(schemaObject.BaseIdentifier.Value, schemaObject.BaseIdentifier.QuoteType);
				info.SourceName = schemaObject.BaseIdentifier.Value;
				if (node.SchemaObject.ServerIdentifier != null)
				{
					string value = node.SchemaObject.ServerIdentifier.Value;
					info.Server = this.WrapInQuotes(value, node.SchemaObject.ServerIdentifier.QuoteType);
					info.InstanceName = value;
				}
				if (node.SchemaObject.DatabaseIdentifier != null)
				{
					info.DatabaseName = this.WrapInQuotes(schemaObject.DatabaseIdentifier.Value, schemaObject.DatabaseIdentifier.QuoteType);
					info.CatalogName = schemaObject.DatabaseIdentifier.Value;
				}
				if (schemaObject.SchemaIdentifier != null)
				{
					info.SchemaName = this.WrapInQuotes(schemaObject.SchemaIdentifier.Value, schemaObject.SchemaIdentifier.QuoteType);
					info.TableAlias = schemaObject.SchemaIdentifier.Value;
				}
				// Without an alias both prefixes stay empty instead of falling back to the
				// function name.
				info.QuotedAlias = (node.Alias == null ? "" : string.Concat(this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType), "."));
				info.RawAlias = (node.Alias == null ? "" : string.Concat(node.Alias.Value, "."));
				// Each column identifier is quoted with its own QuoteType; an empty Columns
				// collection gives an empty list.
				info.Columns = (from column in node.Columns select QuoteIdentifier(column)).ToList<string>();
				this.GetTableReferences().Add(info);
				base.Visit(node);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			TableReferenceAspectHandles.FunctionTableAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
				default:
					throw;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				case FlowBehavior.Return:
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
			}
		}
		finally
		{
			TableReferenceAspectHandles.FunctionTableAspect.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Used for the function column list.
	/// </summary>
	private string QuoteIdentifier(Identifier identifier)
	{
		return this.WrapInQuotes(identifier.Value, identifier.QuoteType);
	}

	/// <summary>
	/// Runs once, before the first instance is created, and calls
	/// TableReferenceAspectHandles.Placeholder.
	/// </summary>
	[DebuggerAspectGeneratedCode]
	static C12TableReferenceCollector()
	{
		TableReferenceAspectHandles.Placeholder();
	}
}
