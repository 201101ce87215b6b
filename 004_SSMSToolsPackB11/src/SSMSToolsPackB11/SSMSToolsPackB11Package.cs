/// <summary>
/// Declares an empty class with only the implicit parameterless constructor.
/// </summary>
public class EmptyHost
{
}
