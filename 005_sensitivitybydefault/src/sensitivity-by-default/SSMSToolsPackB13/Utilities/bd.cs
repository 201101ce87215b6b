public class EmptyHost
{
}
