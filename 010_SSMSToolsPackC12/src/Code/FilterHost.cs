internal sealed partial class FilterHost
{
}
