internal sealed class FilterHost
{
}
