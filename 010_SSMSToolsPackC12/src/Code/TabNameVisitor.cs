/*
 * Builds a tab name by pairing the first token of the most recently visited statement with the
 * first schema object name that IsOrderedBefore accepts. For a statement whose first token is
 * SELECT and an object dbo.Orders, the name is "SELECT \ dbo.Orders", or "SELECT \ Orders" when
 * settings ask for the object name only.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class TabNameVisitor : FragmentVisitorBase
{
    private string _name;
    private TSqlStatement _tSqlStatement;

    public string GetTabName()
    {
        return _name;
    }

    private void SetName(string newName)
	{
		_name = newName;
	}	


	public TabNameVisitor(int line, int column) : base(line, column)
	{
	}

    public override void Visit(TSqlStatement node)
    {
        _tSqlStatement = node;
    }


    public override void Visit(SchemaObjectName node)
	{
	    if (IsOrderedBefore(_tSqlStatement, node))
	    {
            // Only the first match sets the name, and later object names are still visited but
            // ignored.
            if (GetTabName() == null)
            {
                if (C12EdPlusSettings.Instance().TabRenameShowOnlyObjectName)
                {
                    SetName(string.Concat(_tSqlStatement.ScriptTokenStream[_tSqlStatement.FirstTokenIndex].Text, @" \ ",
					                      FragmentHost.GetFragmentText(node.BaseIdentifier)));
				} 
				else
				{
					SetName(string.Concat(_tSqlStatement.ScriptTokenStream[_tSqlStatement.FirstTokenIndex].Text, @" \ ",
					                      FragmentHost.GetFragmentText(node)));
				}
			}
		}

		base.Visit(node);
	}

    public override void Visit(DeclareVariableStatement node)
    {
        _tSqlStatement = null;
    }

}
