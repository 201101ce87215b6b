/*
 * Builds a tab title from a parsed T-SQL script by walking its syntax tree. Each statement visit
 * records the current statement, and the first schema object name that Encloses reports inside
 * that statement sets the text. Declare-variable statements clear the recorded statement.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class TabRenameVisitor : SpanVisitor
{
    private string text;

    private TSqlStatement statement;

    public string GetText()
    {
        return this.text;
    }

    private void SetText(string value)
    {
        this.text = value;
    }

    public TabRenameVisitor(int startOffset, int endOffset)
      :
      base(startOffset, endOffset)
    {
    }

    public override void Visit(TSqlStatement statement)
    {
        this.statement = statement;
    }

    public override void Visit(SchemaObjectName node)
    {
        if (this.Encloses(this.statement, node))
        {
            // Only the first qualifying name sets the text, and later names leave it unchanged.
            if (this.GetText() == null)
            {
                // The label joins the statement's first token text and the name with " - ". The
                // setting picks the base identifier alone over the full node text.
                if (EdPlusSettings.a().TabRenameShowOnlyObjectName)
                {
                    this.SetText(this.statement.ScriptTokenStream[this.statement.FirstTokenIndex].Text + " - " + FragmentTextHelper.GetFragmentText(node.BaseIdentifier));
                }
                else
                {
                    this.SetText(this.statement.ScriptTokenStream[this.statement.FirstTokenIndex].Text + " - " + FragmentTextHelper.GetFragmentText(node));
                }
            }
        }
        base.Visit(node);
    }

    public override void Visit(DeclareVariableStatement statement)
    {
        this.statement = null;
    }
}
