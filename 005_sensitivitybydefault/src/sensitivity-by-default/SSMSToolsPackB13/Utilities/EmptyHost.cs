/// <summary>
/// Defines an empty public class with only the implicit parameterless constructor.
/// </summary>
public class EmptyHost
{
}
