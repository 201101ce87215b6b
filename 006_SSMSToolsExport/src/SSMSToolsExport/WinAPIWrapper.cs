/// <summary>
/// Six public static doubles are set by the static constructor to values from 1.0 to 2.5. Because
/// they are writable fields, any code can change them for the whole process.
/// </summary>
public class DefaultMetrics
{
	public static double BaseScale;

	public static double MarginWidth;

	public static double Spacing;

	public static double PaddingHeight;

	public static double BorderWidth;

	public static double ItemHeight;


	static DefaultMetrics()
	{
		BaseScale = 1.0D;

		MarginWidth = 1.25D;

		Spacing = 1.5D;

		PaddingHeight = 1.8D;

		BorderWidth = 2.0D;

		ItemHeight = 2.5D;
	}
}
