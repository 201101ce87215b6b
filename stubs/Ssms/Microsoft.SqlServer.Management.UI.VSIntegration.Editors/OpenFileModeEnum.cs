// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.OpenFileModeEnum.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public enum OpenFileModeEnum
    {
        Default = 0,
        ReuseExisting = 1
    }
}
