/// <summary>
/// The slider's starting value: the plan analyzer's starting percentage.
/// </summary>
internal sealed partial class ValueSlider
{
    private void h()
    {
        SetValue(SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().SliderStartingPercentage / ConstantLookup.GetDouble(8));
        UpdateToolTip();
    }
}
