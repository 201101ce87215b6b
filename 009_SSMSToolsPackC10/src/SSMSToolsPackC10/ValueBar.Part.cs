using System.Collections.Generic;

/// <summary>The rest of ValueBar: the preset values a click steps through (left: next, right: previous).</summary>
internal sealed partial class ValueBar
{
    private void InitializePresets()
    {
        this.presetValues = new List<double> { 0.0, 0.25, 0.5, 0.75, 1.0 };
        this.presetIndex = 0;
    }
}
