/*
 * Builds the name list a derived table exposes. A visitor walks the derived table's query and uses
 * only the first query specification it reaches. It records that specification's alias and column
 * names as one SelmeTroDerivedTableInfo in a result list. Columns come first from the derived
 * table's own column list, then from each select element: its alias, the last part of a column
 * reference, a star, or its source text in brackets. The info class holds a source's name parts
 * with empty-string defaults, alias matching and a copy that gets its own column list.
 */
using System.Linq;
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class DerivedTableCollector : PositionVisitor
{
    #region Fields

    /// <summary>
    /// The derived table whose alias and column list seed the single result entry.
    /// </summary>
    private QueryDerivedTable _table;
    /// <summary>
    /// Set once a binary query expression's left branch has been visited, so later query
    /// specifications, such as the right branch of a UNION, add nothing.
    /// </summary>
    private bool _secondQueryExists;
    /// <summary>
    /// True once a query specification has produced its entry; with the flag above it limits the
    /// output to one entry.
    /// </summary>
    private bool _first;

    //Results
    private List<SelmeTroDerivedTableInfo> _tmpRes;
    /// <summary>
    /// Created in the constructor; after a walk it holds at most one entry, because only the first
    /// qualifying query specification adds to it.
    /// </summary>
    public List<SelmeTroDerivedTableInfo> GetSources() { return this._tmpRes; }
    private void SetSources(List<SelmeTroDerivedTableInfo> value) { this._tmpRes = value; }

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Analyzer is going to find all source tables of a derived table
    /// </summary>
    public DerivedTableCollector(QueryDerivedTable table, int start, int end)
        : base(start, end)
    {
        this.SetSources(new List<SelmeTroDerivedTableInfo>());
        this._table = table;
        this._first = false;
    }

    #endregion Constructors

    public override void Visit(BinaryQueryExpression node)
    {
        // The left branch is visited directly before the flag is set, so it counts as the first
        // specification; the right branch then finds the flag set and is skipped.
        if (node.FirstQueryExpression is QuerySpecification)
        {
            this.Visit(node.FirstQueryExpression as QuerySpecification);
            this._secondQueryExists = true;
        }

        //Need to go further
        base.Visit(node);
    }

    public override void Visit(QuerySpecification node)
    {
        if (!this._secondQueryExists && !this._first)
        {
            SelmeTroDerivedTableInfo result = new SelmeTroDerivedTableInfo();
            // Overrides the constructor default of true for entries built from a derived table.
            result.IsExplicit = false;

            // With no alias both alias strings stay empty; otherwise each ends in a dot, so alias
            // t gives a RawAlias of t. with the dot.
            if (this._table.Alias == null)
            {
                result.QuotedAlias = string.Empty;
                result.RawAlias = string.Empty;
            }
            else
            {
                result.QuotedAlias = this.WrapWithQuotes(this._table.Alias.Value, this._table.Alias.QuoteType) + ".";
                result.RawAlias = this._table.Alias.Value + ".";
            }
            // Starts from the derived table's declared column list, if any; select element names
            // are appended after it.
            result.Columns = this._table.Columns.Select(this.WrapWithQuotes).ToList();

            // The entry is added before its columns are filled in; the list holds the same object,
            // so later additions still show up.
            this.GetSources().Add(result);

            foreach (SelectElement selement in node.SelectElements)
            {
                if (selement is SelectScalarExpression)
                {
                    var ssexpr = selement as SelectScalarExpression;
                    if (ssexpr.ColumnName != null)
                    {
                        if (ssexpr.ColumnName.Identifier != null)
                        {
                            var identif = ssexpr.ColumnName.Identifier;
                            result.Columns.Add(this.WrapWithQuotes(identif.Value, identif.QuoteType));
                        }
                        else if (ssexpr.ColumnName.ValueExpression is StringLiteral)
                        {
                            var chrs = FragmentText.GetFragmentText(ssexpr.ColumnName);
                            // A quoted string alias such as 'Total' is put into square brackets
                            // using its value; any other literal text is kept as written.
                            if (chrs.First() == '\'' && chrs.Last() == '\'')
                            {
                                result.Columns.Add(this.WrapWithQuotes(ssexpr.ColumnName.Value, QuoteType.SquareBracket));
                                continue;
                            }
                            result.Columns.Add(chrs);
                        }
                        else
                        {
                            result.Columns.Add("[" + FragmentText.GetFragmentText(ssexpr.ColumnName) + "]");
                        }
                    }
                    else if (ssexpr.Expression is ColumnReferenceExpression)
                    {
                        // Without an alias a column reference keeps only its last part, so t.Price
                        // gives Price.
                        var identif = (ssexpr.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers.Last();
                        result.Columns.Add(this.WrapWithQuotes(identif.Value, identif.QuoteType));
                    }
                    else
                    {
                        // An unnamed expression uses its whole source text in brackets, e.g. [a +
                        // b].
                        result.Columns.Add("[" + FragmentText.GetFragmentText(selement) + "]");
                    }
                }
                else if (selement is SelectStarExpression)
                {
                    result.Columns.Add("*");
                }
                else
                {
                    result.Columns.Add("[" + FragmentText.GetFragmentText(selement) + "]");
                }
            }

            // Set after the entry is built, so no later query specification in this walk adds
            // another.
            this._first = true;

            //Going next
            base.Visit(node);
        }
    }

    /// <summary>
    /// Adapter that lets the Identifier list be mapped with a method group in Select.
    /// </summary>
    private string WrapWithQuotes(Identifier ids)
    {
        return this.WrapWithQuotes(ids.Value, ids.QuoteType);
    }
}

internal sealed class SelmeTroDerivedTableInfo
{
    public string ServerName;
    public string InstanceName;
    public string CatalogName;
    public string LinkedServer;
    public string DatabaseName;
    public string AliasName;
    public string SchemaName;
    public string SourceName;
    public string QuotedAlias;
    public string RawAlias;
    public string Suffix;
    public List<string> Columns;
    public bool IsExplicit;

    /// <summary>
    /// Every string starts empty and Columns starts as an empty list, so comparisons and joins need
    /// no null checks; IsExplicit defaults to true.
    /// </summary>
    public SelmeTroDerivedTableInfo()
    {
        this.ServerName = "";
        this.InstanceName = "";
        this.CatalogName = "";
        this.LinkedServer = "";
        this.DatabaseName = "";
        this.AliasName = "";
        this.SchemaName = "";
        this.SourceName = "";
        this.QuotedAlias = "";
        this.RawAlias = "";
        this.Suffix = "";
        this.Columns = new List<string>();
        this.IsExplicit = true;
    }

    /// <summary>
    /// Both the alias and the source name must equal the arguments; the comparison is ordinal and
    /// case-sensitive.
    /// </summary>
    public bool MatchesAlias(string alias, string source)
    {
        if (this.AliasName != alias) return false;
        return this.SourceName == source;
    }

    /// <summary>
    /// Joins catalog, database, schema, quoted alias, every column and suffix with commas; server,
    /// instance, linked server and raw alias are left out.
    /// </summary>
    public override string ToString()
    {
        return this.CatalogName
            + ", "
            + this.DatabaseName
            + ", "
            + this.SchemaName
            + ", "
            + this.QuotedAlias
            + ", "
            + string.Join(", ", this.Columns)
            + ", "
            + this.Suffix;
    }

    /// <summary>
    /// Columns is copied with ToList, so adding to the clone's list leaves the original unchanged.
    /// </summary>
    public SelmeTroDerivedTableInfo Clone()
    {
        return new SelmeTroDerivedTableInfo()
        {
            ServerName = this.ServerName,
            InstanceName = this.InstanceName,
            CatalogName = this.CatalogName,
            LinkedServer = this.LinkedServer,
            DatabaseName = this.DatabaseName,
            AliasName = this.AliasName,
            SchemaName = this.SchemaName,
            SourceName = this.SourceName,
            QuotedAlias = this.QuotedAlias,
            RawAlias = this.RawAlias,
            Suffix = this.Suffix,
            IsExplicit = this.IsExplicit,
            Columns = this.Columns.ToList()
        };
    }
}
