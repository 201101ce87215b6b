/// <summary>A selected grid cell as (row, UI column).</summary>
internal sealed class ColumnInfo2
{
    public ColumnInfo2(long first, int second)
    {
        First = first;
        Second = second;
    }

    public long First { get; }

    public int Second { get; }
}
