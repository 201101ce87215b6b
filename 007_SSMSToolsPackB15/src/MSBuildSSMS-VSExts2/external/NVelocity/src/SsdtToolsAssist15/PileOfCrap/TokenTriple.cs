/// <summary>
/// Holds three immutable Tokens and derives an Outcome from them. The constructor takes its
/// arguments as first, third, second, so callers must pass them in that order. Outcome reads only
/// the e members of third and second: both nonzero gives fi(4), only third nonzero gives fi(1),
/// only second nonzero gives fi(5), neither gives fi(0), each cast to an. Equals, == and != defer
/// to IsEqualTo, which compares each pair with Token's ==; Equals rejects null and other types.
/// GetHashCode multiplies by fi(167) and XORs each hash in turn, unchecked so overflow wraps.
/// </summary>
public struct TokenTriple
{
    public TokenTriple(Token first, Token third, Token second)
    {
        this.first = first;
        this.second = second;
        this.third = third;
    }

    public an Outcome
    {
        get
        {
            var result = this.third;
            if (result.e != 0)
            {
                result = this.second;
                if (result.e != 0)
                    return (an)IntConstants.fi(4);
                return (an)IntConstants.fi(1);
            }
            result = this.second;
            if (result.e != 0)
                return (an)IntConstants.fi(5);
            return (an)IntConstants.fi(0);
        }
    }

    public Token Second
    {
        get { return this.second; }
    }

    public Token Third
    {
        get { return this.third; }
    }

    public Token First
    {
        get { return this.first; }
    }

    public bool IsEqualTo(TokenTriple other)
    {
        return this.first == other.first && this.second == other.second && this.third == other.third;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        return obj is TokenTriple && IsEqualTo((TokenTriple)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int result = this.first.GetHashCode();
            result = (result * IntConstants.fi(167)) ^ this.second.GetHashCode();
            result = (result * IntConstants.fi(167)) ^ this.third.GetHashCode();
            return result;
        }
    }

    public static bool operator ==(TokenTriple left, TokenTriple right)
    {
        return left.IsEqualTo(right);
    }

    public static bool operator !=(TokenTriple left, TokenTriple right)
    {
        return !(left == right);
    }

    private readonly Token first;
    private readonly Token second;
    private readonly Token third;
}
