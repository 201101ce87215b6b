/// <summary>
/// Holds six named scale factors as public static double fields that any code can reassign at run
/// time.
/// </summary>
public class ScaleFactors
{
	public static double Factor1 = 11.71;

	public static double Factor2 = 9.75;

	public static double Factor3 = 7.80;

	public static double Factor4 = 5.66;

	public static double Factor5 = 15.75;

	public static double Factor6 = 17.64;
}
