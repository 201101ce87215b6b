/// <summary>
/// An empty sealed class whose private constructor blocks creation from outside.
/// </summary>
internal sealed class Module1
{
    private Module1()
    {
    }
}
