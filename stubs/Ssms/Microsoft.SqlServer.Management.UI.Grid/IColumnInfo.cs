// Stands in for SSMS's IColumnInfo (Microsoft.SqlServer.Management.UI.Grid): a result column's name and SQL type.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IColumnInfo
    {
        string GetName();

        string GetDataTypeName();
    }
}
