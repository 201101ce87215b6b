using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// Whether the Editor Plus text-view handlers run for a query view, and whether a copy there is processed.
/// </summary>
public sealed class LineNumbers
{
    public bool IsActiveVersion(IVsTextView view)
    {
        return view != null && SelmeTroEdPlusSettings.GetInstance().Enabled;
    }

    public bool ShouldProcessCopy(IVsTextView view)
    {
        return IsActiveVersion(view);
    }
}
