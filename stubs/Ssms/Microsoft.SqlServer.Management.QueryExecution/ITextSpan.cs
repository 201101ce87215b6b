// Stand-in for SSMS's Microsoft.SqlServer.Management.QueryExecution.ITextSpan: a span of query text and its view.
namespace Microsoft.SqlServer.Management.QueryExecution
{
    public interface ITextSpan
    {
        object TextView { get; }
    }
}
