/// <summary>
/// Plain holder of three public string fields, each null until assigned.
/// </summary>
internal sealed class TraceableRecord
{
    public string Key;
    public string Value;
    public string Tag;
}
