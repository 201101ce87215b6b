/// <summary>
/// Holds one rule result: a message label, an action text kept as code, and a numeric weight;
/// setters are internal to this assembly, while getters are public.
/// </summary>
internal sealed class LabeledSample
{
    public string GetLabel()
    {
        return this.label;
    }

    internal void SetLabel(string value)
    {
        this.label = value;
    }

    public string GetCode()
    {
        return this.code;
    }

    internal void SetCode(string value)
    {
        this.code = value;
    }

    public double GetWeight()
    {
        return this.weight;
    }

    internal void SetWeight(double value)
    {
        this.weight = value;
    }

    private string label;

    private string code;

    private double weight;
}
