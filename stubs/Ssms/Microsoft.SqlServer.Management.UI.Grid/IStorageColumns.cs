// Stand-in helper: the column count of a grid storage stand-in (SSMS's storages know it; GridControl asks it).
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IStorageColumns
    {
        int NumColumns();
    }
}
