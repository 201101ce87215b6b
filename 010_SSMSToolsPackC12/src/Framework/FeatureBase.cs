/// <summary>
/// The base of the Object Explorer packs (a pack like the others).
/// </summary>
public abstract class FeatureBase : Quad
{
}
