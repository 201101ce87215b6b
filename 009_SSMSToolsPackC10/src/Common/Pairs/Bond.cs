/// <summary>
/// The display mode of a statistics chart: the column category (c) it belongs to.
/// </summary>
public class Bond
{
    public Link c;

    public Bond(Link category)
    {
        c = category;
    }
}
