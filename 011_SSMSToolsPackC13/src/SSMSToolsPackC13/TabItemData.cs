/*
 * Holds one tab's title, connection info and view element as public fields, with no logic of its
 * own.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.Shell;

internal sealed class TabItemData
{
    public string Title;

    public UIConnectionInfo ConnectionInfo;

    public ViewElement Element;

    public TabItemData()
    {
    }
}
