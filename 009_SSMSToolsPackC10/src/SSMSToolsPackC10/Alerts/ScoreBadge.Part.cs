/// <summary>The rest of ScoreBadge: its rank among the analysed plans (shown in its tooltip).</summary>
internal sealed partial class ScoreBadge
{
    private int rank;

    private void SetRank(int value)
    {
        this.rank = value;
        this.toolTip.SetToolTip(this, "#" + value + " " + this.tooltipText);
    }
}
