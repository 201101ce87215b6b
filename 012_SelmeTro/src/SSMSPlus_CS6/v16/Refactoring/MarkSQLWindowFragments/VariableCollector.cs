/*
 * Walks a T-SQL syntax tree, records the variables it declares and keeps one statement.
 * Table-variable declarations, and scalar variables whose type is a user-defined type, each add a
 * SelmeTroDerivedTableInfo to a list that the instance constructor creates; other declarations add
 * nothing. The mode decides which statement is kept. Built on demand, every visited statement
 * overwrites it, so the last one wins; otherwise only the first statement that passes the position
 * check is kept. Callers run the visitor over a fragment, then read GetStatement and GetVariables.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Collections.Generic;

#pragma warning disable
internal sealed class VariableCollector : PositionVisitor
{
	/// <summary>
	/// Latches once the first statement is accepted, so later statements cannot replace it. Nothing
	/// resets it, so one instance serves one walk.
	/// </summary>
	private bool statementFound;

	/// <summary>
	/// When true, the position test is skipped and the kept statement follows the most recently
	/// visited one.
	/// </summary>
	private bool buildOnlyOnDemand;

	private TSqlStatement statement;

	/// <summary>
	/// Only the two declaration visitors add to this list. It is never null after construction,
	/// since both instance constructors end up assigning an empty list.
	/// </summary>
	private List<SelmeTroDerivedTableInfo> variables;

	public TSqlStatement GetStatement()
	{
		// Stays null when the wrapped body throws and the exception callback chooses Continue or
		// Return.
		TSqlStatement result = null;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		MethodCacheHolder34.b.OnEntry(methodExecutionArgs);
		try
		{
			// Holds null until a statement has been chosen, for example when no statement contains
			// the fragment.
			result = this.statement;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.b.OnException(methodExecutionArgs);
			// Continue and Return swallow the exception and fall through to return the default
			// result. ThrowException throws whatever exception the args now hold, and any other
			// value rethrows the original with its stack trace.
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			// Clearing the exception means OnExit in the finally block runs with no exception
			// recorded on the args.
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.b.OnExit(methodExecutionArgs);
		}
		return result;
	}

	private void SetStatement(TSqlStatement value)
	{
		Arguments<TSqlStatement> arguments = new Arguments<TSqlStatement>();
		arguments.Arg0 = value;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		MethodCacheHolder34.d.OnEntry(methodExecutionArgs);
		try
		{
			// A null value is stored as is, which makes GetStatement return null again.
			this.statement = value;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.d.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.d.OnExit(methodExecutionArgs);
		}
	}

	public List<SelmeTroDerivedTableInfo> GetVariables()
	{
		List<SelmeTroDerivedTableInfo> result = null;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		MethodCacheHolder34.f.OnEntry(methodExecutionArgs);
		try
		{
			result = this.variables;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.f.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.f.OnExit(methodExecutionArgs);
		}
		return result;
	}

	private void SetVariables(List<SelmeTroDerivedTableInfo> value)
	{
		Arguments<List<SelmeTroDerivedTableInfo>> arguments = new Arguments<List<SelmeTroDerivedTableInfo>>();
		arguments.Arg0 = value;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		MethodCacheHolder34.h.OnEntry(methodExecutionArgs);
		try
		{
			this.variables = value;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.h.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.h.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// The offsets go to PositionVisitor for ContainsPosition. The list must exist before any Visit
	/// call adds to it.
	/// </summary>
	public VariableCollector(int startOffset, int fragmentLength) : base(startOffset, fragmentLength)
	{
		Arguments<int, int> arguments = new Arguments<int, int>();
		arguments.Arg0 = startOffset;
		arguments.Arg1 = fragmentLength;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		MethodCacheHolder34.j.OnEntry(methodExecutionArgs);
		try
		{
			this.SetVariables(new List<SelmeTroDerivedTableInfo>());
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.j.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.j.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Chains to the offset constructor with -1 for both, so the list is still created. When
	/// buildOnlyOnDemand is true, the statement visitor never consults those offsets because the
	/// first branch short-circuits ContainsPosition.
	/// </summary>
	public VariableCollector(bool buildOnlyOnDemand) : this(-1, -1)
	{
		MethodExecutionArgs methodExecutionArgs;
		{
			Arguments<bool> arguments = new Arguments<bool>();
			arguments.Arg0 = buildOnlyOnDemand;
			methodExecutionArgs = new MethodExecutionArgs(null, arguments);
			MethodCacheHolder34.l.OnEntry(methodExecutionArgs);
		}
		try
		{
			this.buildOnlyOnDemand = buildOnlyOnDemand;
			// Returning inside the try still runs the finally block, so OnExit fires on success
			// too.
			return;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.l.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.l.OnExit(methodExecutionArgs);
		}
	}

	public override void Visit(TSqlStatement node)
	{
		Arguments<TSqlStatement> arguments = new Arguments<TSqlStatement>();
		arguments.Arg0 = node;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		MethodCacheHolder34.n.OnEntry(methodExecutionArgs);
		try
		{
			// Example: in a three-statement script, on-demand mode ends holding the third
			// statement. In the other mode, with the fragment inside the second statement, the
			// second is kept and the latch stops the third from replacing it.
			if (this.buildOnlyOnDemand)
			{
				this.SetStatement(node);
			}
			else if (!this.statementFound && this.ContainsPosition(node))
			{
				this.SetStatement(node);
				this.statementFound = true;
			}
			// The base handling runs whether or not this node was kept.
			base.Visit(node);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.n.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.n.OnExit(methodExecutionArgs);
		}
	}

	public override void Visit(DeclareTableVariableBody node)
	{
		MethodExecutionArgs methodExecutionArgs;
		{
			Arguments<DeclareTableVariableBody> arguments = new Arguments<DeclareTableVariableBody>();
			arguments.Arg0 = node;
			methodExecutionArgs = new MethodExecutionArgs(null, arguments);
			MethodCacheHolder34.p.OnEntry(methodExecutionArgs);
		}
		try
		{
			// A table variable becomes one entry. SourceName and Suffix hold the raw variable
			// name, and SchemaName holds the form WrapWithQuotes builds from it.
			var em = new SelmeTroDerivedTableInfo();
			em.SourceName = node.VariableName.Value;
			em.SchemaName = base.WrapWithQuotes(node.VariableName.Value, node.VariableName.QuoteType);
			em.IsExplicit = false;
			// Column names are added in declaration order. For example, DECLARE @t TABLE (a int, b
			// int) yields the columns a and b.
			foreach (var columnDefinition in node.Definition.ColumnDefinitions)
			{
				em.Columns.Add(columnDefinition.ColumnIdentifier.Value);
			}
			em.Suffix = node.VariableName.Value;
			// Duplicate declarations are not checked, so the same name can be added more than
			// once.
			this.GetVariables().Add(em);
			return;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.p.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.p.OnExit(methodExecutionArgs);
		}
	}

	public override void Visit(DeclareVariableElement node)
	{
		MethodExecutionArgs methodExecutionArgs;
		{
			Arguments<DeclareVariableElement> arguments = new Arguments<DeclareVariableElement>();
			arguments.Arg0 = node;
			methodExecutionArgs = new MethodExecutionArgs(null, arguments);
			MethodCacheHolder34.r.OnEntry(methodExecutionArgs);
		}
		try
		{
			// Only a type parsed as a user-defined type reference is recorded, as in DECLARE @x
			// dbo.MyType. Built-in types such as int parse to a different reference class and add
			// nothing, though base.Visit still runs for them.
			if (node.DataType is UserDataTypeReference)
			{
				SelmeTroDerivedTableInfo em = new SelmeTroDerivedTableInfo();
				em.Suffix = node.VariableName.Value;
				// The last part of the type name is always present, so it is read without a null
				// check.
				em.SourceName = node.DataType.Name.BaseIdentifier.Value;
				em.SchemaName = base.WrapWithQuotes(node.DataType.Name.BaseIdentifier.Value, node.DataType.Name.BaseIdentifier.QuoteType);
				// The server, database and schema parts of the type name are optional, so each is
				// copied only when the parser filled it in. Each one stores a quoted form in one
				// field and the raw value in another.
				if (node.DataType.Name.ServerIdentifier != null)
				{
					string value = node.DataType.Name.ServerIdentifier.Value;
					em.ServerName = base.WrapWithQuotes(value, node.DataType.Name.ServerIdentifier.QuoteType);
					em.InstanceName = value;
				}
				if (node.DataType.Name.DatabaseIdentifier != null)
				{
					em.CatalogName = base.WrapWithQuotes(node.DataType.Name.DatabaseIdentifier.Value, node.DataType.Name.DatabaseIdentifier.QuoteType);
					em.LinkedServer = node.DataType.Name.DatabaseIdentifier.Value;
				}
				if (node.DataType.Name.SchemaIdentifier != null)
				{
					em.DatabaseName = base.WrapWithQuotes(node.DataType.Name.SchemaIdentifier.Value, node.DataType.Name.SchemaIdentifier.QuoteType);
					em.AliasName = node.DataType.Name.SchemaIdentifier.Value;
				}
				this.GetVariables().Add(em);
			}
			// Base handling runs for every declared variable, whether or not it was recorded.
			base.Visit(node);
			return;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			MethodCacheHolder34.r.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			}
			methodExecutionArgs.Exception = null;
		}
		finally
		{
			MethodCacheHolder34.r.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Runs MethodCacheHolder34.Initialize once, before any constructor or instance method of this
	/// class can run. Every wrapped body reads that holder's static members.
	/// </summary>
	static VariableCollector()
	{
		MethodCacheHolder34.Initialize();
	}
}
