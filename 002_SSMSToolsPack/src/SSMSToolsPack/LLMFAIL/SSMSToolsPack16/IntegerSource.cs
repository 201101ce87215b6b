namespace SSMSToolsPack
{
    /// <summary>
    /// The obfuscator's number table of the package: only the keys that occur.
    /// </summary>
    internal static class IntegerSource
    {
        /// <summary>Key 0: the size of the empty "custom" array and <c>ext_dm_HostShutdown</c> (0).</summary>
        internal static int fg(int key)
        {
            switch (key)
            {
                case 0:
                    return 0;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(key), key, null);
            }
        }
    }
}
