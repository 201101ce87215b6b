/*
 * Subclasses the SMO Urn with pass-through constructors and adds a fixed integer lookup.
 * ResolveConstant maps seven specific inputs to negative values; 70 and every unmatched input
 * return -1.
 */
using Microsoft.SqlServer.Management.Sdk.Sfc;

public class ExtendedUrn : Urn
{
    public ExtendedUrn()
        : base()
    {
    }
    public ExtendedUrn(string value)
        : base(value)
    {
    }


    internal static int ResolveConstant(int i)
    {
        if (62 == i)
        {
            return -123;
        }
        else if (63 == i)
        {
            return -7;
        }
        else if (65 == i)
        {
            return -10;
        }
        else if (67 == i)
        {
            return -125;
        }
        else if (68 == i)
        {
            return -6;
        }
        else if (70 == i)
        {
            return -1;
        }
        else if (71 == i)
        {
            return -2;
        }
        else
        {
            return -1;
        }
    }
}
