/*
 * Adds no behavior to Urn; both constructors just pass straight through to the base.
 */
using Microsoft.SqlServer.Management.Sdk.Sfc;

public class NamedUrn : Urn
{
    public NamedUrn()
    { }

    public NamedUrn(string value) :
        base(value)
    { }
}
