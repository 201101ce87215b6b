/// <summary>
/// One warning of the execution-plan analyzer: its score (0..1, how bad), its text and its label.
/// </summary>
public class Item
{
    private double score;
    private string text = "";
    private string label = "";

    public double GetScore()
    {
        return score;
    }

    public void SetScore(double value)
    {
        score = value;
    }

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }
}
