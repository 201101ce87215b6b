namespace SSMSToolsPackB12
{
    /// <summary>
    /// Options of the logging aspects.
    /// </summary>
    public static class Enums
    {
        public enum AspectOptionEnum
        {
            Ignore,
            Log,
            Throw
        }
    }
}
