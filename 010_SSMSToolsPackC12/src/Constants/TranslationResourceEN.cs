namespace SSMSToolsPackLocalization
{
    /// <summary>
    /// The English texts of the SQL formatter: its menu commands, its messages, its settings context.
    /// Only the indices the formatter reads hold a text.
    /// </summary>
    internal static class TranslationResourceEN
    {
        public static readonly string[] resourceStringsPopupMenuEvent = Texts(35,
            9, "SSMSToolsPack.FormatSqlSettings",
            14, "Format SQL",
            18, "Settings of the SQL formatter (keyword casing, qualification, semicolons)",
            30, "Format &SQL",
            34, "Formats the selected text or the whole document");

        public static readonly string[] resourceStringsPopupFormatMode = Texts(43,
            16, "Do you want to go on?",
            17, "SSMS Tools Pack - Format SQL",
            26, "Do you want to format the text anyway?",
            38, "The text to format is long. ",
            39, "Formatting it may take a while. ",
            41, "Format SQL",
            42, "The text has syntax errors. ");

        public static readonly string[] resourceStringsTextFormatSettingsOnPopup = Texts(5,
            4, "SSMSToolsPack.TextFormat");

        private static string[] Texts(int size, params object[] pairs)
        {
            string[] texts = new string[size];
            for (int i = 0; i < pairs.Length; i += 2)
            {
                texts[(int)pairs[i]] = (string)pairs[i + 1];
            }
            return texts;
        }
    }
}
