// Stand-in for the column description a results storage gives (name and SQL type name).
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IColumnInfo
    {
        string GetName();

        string GetDataTypeName();
    }
}
