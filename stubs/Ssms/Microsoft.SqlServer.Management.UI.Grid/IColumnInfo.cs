// Stands in for SSMS's results column info (Microsoft.SqlServer.Management.UI.Grid.IColumnInfo).
using System;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IColumnInfo
    {
        Type FieldType { get; }

        string GetName();

        string GetDataTypeName();
    }
}
