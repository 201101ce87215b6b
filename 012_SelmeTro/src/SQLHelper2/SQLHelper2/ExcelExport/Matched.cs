/// <summary>
/// One selected grid cell: its row and its grid column (column 0 is the row-number column).
/// </summary>
public class Matched
{
    public long First;

    public int Second;

    public Matched(long row, int column)
    {
        First = row;
        Second = column;
    }
}
