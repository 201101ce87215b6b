namespace SSMSToolsPackB16
{
    /// <summary>
    /// The INSERT statements output modes: <see cref="j"/> into the editor, <see cref="i"/> to the clipboard
    /// (the values the commands pass).
    /// </summary>
    internal static class ai
    {
        public const int j = 3;

        public const int i = 4;
    }
}
