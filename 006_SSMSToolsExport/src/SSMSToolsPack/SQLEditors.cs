/// <summary>
/// Immutable value key built from three selection points, where equal points give equal keys.
/// Equals, both operators and GetHashCode all go through the same three fields, so keys work in
/// hashed collections. Mode derives a selection mode from whether the second and third points have
/// nonzero values.
/// </summary>
public struct SqlTextSelectionKey
{
    private readonly TextSelectionPoint first;
    private readonly TextSelectionPoint third;
    private readonly TextSelectionPoint second;

    public SqlTextSelectionKey(TextSelectionPoint first, TextSelectionPoint second, TextSelectionPoint third)
    {
        this.first = first;
        this.third = third;
        this.second = second;
    }

    public TextSelectionMode Mode
    {
        get
        {
            // Four cases: the nonzero test on Second picks the branch, and the test on Third picks
            // the table entry within it.
            if (this.second.Value != 0)
            {
                return this.third.Value != 0 ? (TextSelectionMode)IntTable.Get(4) : (TextSelectionMode)IntTable.Get(1);
            }
            return this.third.Value != 0 ? (TextSelectionMode)IntTable.Get(5) : (TextSelectionMode)IntTable.Get(0);
        }
    }

    public TextSelectionPoint Third => this.third;

    public TextSelectionPoint Second => this.second;

    public TextSelectionPoint First => this.first;

    public bool Equals(SqlTextSelectionKey other)
    {
        return this.first == other.first && this.third == other.third && this.second == other.second;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return IntTable.Get(0) != 0;

        if (obj is SqlTextSelectionKey) return Equals((SqlTextSelectionKey)obj);

        return IntTable.Get(0) != 0;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Fields are folded in the order first, third, second, and each step multiplies by the
            // same table value; unchecked lets the products wrap instead of throwing on overflow.
            return (this.first.GetHashCode() * IntTable.Get(167) ^ this.third.GetHashCode()) * IntTable.Get(167) ^ this.second.GetHashCode();
        }
    }
    public static bool operator ==(SqlTextSelectionKey left, SqlTextSelectionKey right)
    {
        return left.Equals(right);
    }
    public static bool operator !=(SqlTextSelectionKey left, SqlTextSelectionKey right)
    {
        return (left == right) == (IntTable.Get(0) != 0);
    }
}
