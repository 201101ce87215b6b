/// <summary>
/// Declares an empty sealed class with no fields, methods or behavior.
/// </summary>
internal sealed class Module1
{
}
