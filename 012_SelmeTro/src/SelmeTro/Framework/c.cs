/// <summary>
/// The feature base under the short name the Object Explorer custom folders page derives from.
/// </summary>
public abstract class c : Quadruple
{
}
