/// <summary>
/// Declares an internal sealed class that has no members.
/// </summary>
internal sealed class RuntimeMetadataProxy
{
}
