using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using System.Runtime.CompilerServices;
using PostSharp.Extensibility;
using PostSharp.Reflection;
using PostSharp.Serialization;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class FindInObjectExplorerGate
{
    internal bool CanFindInActiveWindow()
    {
        if (!EdPlusSettings.GetInstance().Enabled || !EdPlusSettings.GetInstance().EnableFindInOE)
        {
            return false;
        }
        return this.CanFind(SettingsConnectionHost.GetWindowConnection(DteHost.Dte.ActiveWindow));
    }

    internal bool CanFindInSelectedNode()
    {
        if (!EdPlusSettings.GetInstance().Enabled || !EdPlusSettings.GetInstance().EnableFindInOE)
        {
            return false;
        }
        return this.CanFind(this.GetSelectedNodeTarget());
    }
}
