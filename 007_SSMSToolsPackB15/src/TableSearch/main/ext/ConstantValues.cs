/// <summary>
/// Holds six public static double fields, each set once at type initialization from IntConstants.fl
/// called with 1 to 6 in turn.
/// </summary>
public class ConstantValues {

	public static double Alpha = IntConstants.fl(1);

	public static double Beta = IntConstants.fl(2);

	public static double Gamma = IntConstants.fl(3);

	public static double Delta = IntConstants.fl(4);

	public static double Epsilon = IntConstants.fl(5);

	public static double Zeta = IntConstants.fl(6);
}
