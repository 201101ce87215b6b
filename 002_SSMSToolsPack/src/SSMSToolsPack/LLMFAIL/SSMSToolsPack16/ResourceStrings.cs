namespace SSMSToolsPack
{
    /// <summary>
    /// The package's string table: only the keys that occur.
    /// </summary>
    internal static class ResourceStrings
    {
        /// <summary>Key 34558: the simple name of the add-in's assembly, which the package loads on demand.</summary>
        internal static string GetString(int key)
        {
            switch (key)
            {
                case 34558:
                    return "SSMSToolsPack";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(key), key, null);
            }
        }
    }
}
