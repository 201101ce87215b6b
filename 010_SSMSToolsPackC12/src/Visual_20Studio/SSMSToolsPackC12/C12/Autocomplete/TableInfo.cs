using System.Collections.Generic;

using PostSharp.Aspects.Dependencies;
using PostSharp.Patterns.Diagnostics;

using SSMSToolsPack12;

[NLog, PerformanceAspect]
internal sealed class DerivedTableInfo
{
    public string Server;
    public string InstanceName;
    public string DatabaseName;
    public string CatalogName;
    public string SchemaName;

    public string TableAlias;
    public string ObjectName;
    public string SourceName;

    public string QuotedAlias;
    public string RawAlias;

    public IList<string> Columns;

    public bool IsFromDerivedTable;

    public bool Matches(string tableAlias, string sourceName)
    {
        if (TableAlias == tableAlias)
        {
            return SourceName == sourceName;
        }
        else
        {
            return false;
        }
    }

    public override string ToString()
    {
        return DatabaseName + "." + SchemaName + "." + ObjectName + " " + QuotedAlias + ": " + string.Join(", ", Columns);
    }

    public DerivedTableInfo()
    {
        this.Server = "";
        this.InstanceName = "";
        this.DatabaseName = "";
        this.CatalogName = "";
        this.SchemaName = "";

        this.TableAlias = "";
        this.ObjectName = "";
        this.SourceName = "";

        this.QuotedAlias = "";
        this.RawAlias = "";

        this.Columns = new List<string>();
        this.IsFromDerivedTable = true;
    }
}
