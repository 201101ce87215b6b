/*
 * Holds six static scale levels that the static constructor fills from IntConstants.fl before the
 * class is first used.
 */
using Microsoft.SqlServer.Management.UI.Grid;


public class ScaleLevels
{
    /// <summary>
    /// The fields are public and not readonly, so any code can change them after they are set.
    /// </summary>
    public static double Level1;
    public static double Level2;
    public static double Level3;
    public static double Level4;
    public static double Level5;
    public static double Level6;

    static ScaleLevels()
    {
        Level1 = IntConstants.fl(1);
        Level2 = IntConstants.fl(2);
        Level3 = IntConstants.fl(3);
        Level4 = IntConstants.fl(4);
        Level5 = IntConstants.fl(5);
        Level6 = IntConstants.fl(6);
    }
}
