/// <summary>
/// Holds six public static mutable doubles, each set once by the static constructor from
/// ValueDecoder.fk with indexes one through six.
/// </summary>
public class RatioTable
{
    public static double Scale;
    public static double Offset;
    public static double Gain;
    public static double Margin;
    public static double Rate;
    public static double Threshold;

    static RatioTable()
    {
        Scale = ValueDecoder.fk(1);
        Offset = ValueDecoder.fk(2);
        Gain = ValueDecoder.fk(3);
        Margin = ValueDecoder.fk(4);
        Rate = ValueDecoder.fk(5);
        Threshold = ValueDecoder.fk(6);
    }
}
