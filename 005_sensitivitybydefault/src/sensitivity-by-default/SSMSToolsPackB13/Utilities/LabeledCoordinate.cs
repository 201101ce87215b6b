/// <summary>
/// Extends ScaledPoint with Label, set from find, and Tag, set from matchBy.
/// </summary>
public class LabeledCoordinate : ScaledPoint
{
    public LabeledCoordinate(long count, double roundedPercentage, string find, string matchBy)
        : base(count, roundedPercentage)
    {
        Label = find;
        Tag = matchBy;
    }
    public string Label { get; private set; }
    public string Tag { get; private set; }
}
