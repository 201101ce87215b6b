/*
 * Subclass of the SFC Urn type that adds only pass-through constructors.
 */
using Microsoft.SqlServer.Management.Sdk.Sfc;

public class ObjectUrn : Urn
{
	public ObjectUrn()
	{
	}

	public ObjectUrn(string urn) : base(urn)
	{
	}
}
