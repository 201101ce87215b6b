using Microsoft.SqlServer.Management.Sdk.Sfc;

/// <summary>An Object Explorer path given as a URN text, read as the SMO URN it is.</summary>
internal sealed class GroupEntry : Urn
{
    public GroupEntry(string urn)
        : base(urn)
    {
    }
}
