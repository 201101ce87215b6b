/*
 * Reports whether the find action is available for the active window's connection or for the
 * selected node's target, returning false unless the EdPlus settings turn on both the master
 * switch and find-in-OE.
 */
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
        // If either switch is off, CanFind is never called, so turning off the settings hides the
        // action without looking up any window connection.
        if (!SelmeTroEdPlusSettings.GetInstance().Enabled || !SelmeTroEdPlusSettings.GetInstance().EnableFindInOE)
        {
            return false;
        }
        return this.CanFind(SettingsConnectionHost.GetWindowConnection(SelmeTroDteHost.Dte.ActiveWindow));
    }

    internal bool CanFindInSelectedNode()
    {
        if (!SelmeTroEdPlusSettings.GetInstance().Enabled || !SelmeTroEdPlusSettings.GetInstance().EnableFindInOE)
        {
            return false;
        }
        return this.CanFind(this.GetSelectedNodeTarget());
    }
}
