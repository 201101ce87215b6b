/// <summary>
/// Holds a client's label, host and scale. Any caller can read them, but only code in this assembly
/// can set them, and the setters store values unchecked.
/// </summary>
internal sealed class ClientProfile
{
    private string label;
    private string host;
    private double scale;

    internal ClientProfile()
    {
    }

    public string GetLabel()
    {
        return label;
    }

    internal void SetLabel(string value)
    {
        label = value;
    }

    public string GetHost()
    {
        return host;
    }

    internal void SetHost(string value)
    {
        host = value;
    }

    public double GetScale()
    {
        return scale;
    }

    internal void SetScale(double value)
    {
        scale = value;
    }
}
