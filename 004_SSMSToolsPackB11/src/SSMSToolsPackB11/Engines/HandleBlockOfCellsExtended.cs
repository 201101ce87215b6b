/// <summary>
/// Adds a read-only label and description to MeasuredValue's position and five-decimal rounded
/// weight.
/// </summary>
public class LabeledValue : MeasuredValue
{
    public LabeledValue(long x, double y, string op, string logicIO) : base(x, y)
    {
        this.Label = op;
        this.Description = logicIO;
    }

    public string Label { get; private set; }

    public string Description { get; private set; }
}
