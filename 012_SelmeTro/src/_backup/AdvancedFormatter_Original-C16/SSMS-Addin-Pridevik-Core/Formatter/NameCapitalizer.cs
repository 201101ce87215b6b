/*
 * Builds a tab title from the first schema object name inside the statement being visited. It
 * joins the statement's first token text, the literal "<Name>", and either just the base
 * identifier or the whole name, depending on the TabRenameShowOnlyObjectName user setting.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class SelmeTroTabNameVisitor : PositionVisitor
{
    /// <summary>
    /// Stays null until a matching name is found; the null check in Visit(SchemaObjectName) means
    /// only the first match is kept.
    /// </summary>
    private string _tabName;

    private TSqlStatement _statement;

    public string GetTabName()
    {
        return this._tabName;
    }

    private void SetTabName(string tabName)
    {
        this._tabName = tabName;
    }

    public SelmeTroTabNameVisitor(int firstTokenIndex, int lastTokenIndex) : base(firstTokenIndex, lastTokenIndex)
    {
    }

    public override void Visit(TSqlStatement node)
    {
        this._statement = node;
    }

    public override void Visit(SchemaObjectName node)
    {
        if (this.Encloses(this._statement, node) && this.GetTabName() == null)
        {
            if (SelmeTroEdPlusSettings.GetInstance().TabRenameShowOnlyObjectName)
            {
                this.SetTabName(string.Concat(new string[]
                {
                    this._statement.ScriptTokenStream[this._statement.FirstTokenIndex].Text,
                    "<Name>",
                    FragmentText.GetFragmentText(node.BaseIdentifier)
                }));
            }
            else
            {
                this.SetTabName(string.Concat(new string[]
                {
                    this._statement.ScriptTokenStream[this._statement.FirstTokenIndex].Text,
                    "<Name>",
                    FragmentText.GetFragmentText(node)
                }));
            }
        }
        // Calling the base visitor keeps any traversal behaviour defined by PositionVisitor.
        base.Visit(node);
    }

    public override void Visit(DeclareVariableStatement node)
    {
        // After a variable declaration, no statement is current.
        this._statement = null;
    }
}
