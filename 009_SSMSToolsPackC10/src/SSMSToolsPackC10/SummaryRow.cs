/// <summary>
/// Holds one summary row: a text, a detail and a numeric amount, filled by internal setters and
/// read through public getters.
/// </summary>
internal sealed class SummaryRow
{
    private string text;
    private string detail;
    private double amount;

    /// <summary>
    /// Leaves text and detail null and amount zero until the setters run.
    /// </summary>
    internal SummaryRow()
    {
    }

    public string GetText()
    {
        return this.text;
    }

    internal void SetText(string value)
    {
        this.text = value;
    }

    public string GetDetail()
    {
        return this.detail;
    }

    internal void SetDetail(string value)
    {
        this.detail = value;
    }

    public double GetAmount()
    {
        return this.amount;
    }

    internal void SetAmount(double value)
    {
        this.amount = value;
    }
}
