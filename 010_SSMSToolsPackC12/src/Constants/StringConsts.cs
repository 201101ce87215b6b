namespace SSMSToolsPackB12.Source
{
    /// <summary>
    /// The column names of the history file list and its messages.
    /// </summary>
    internal static class StringConsts
    {
        public const string ColumnNameFileList = "FileList";
        public const string ColumnNameFile = "File";
        public const string ColumnNameFileDate = "Date";
        public const string ColumnNameFileSize = "Size";
        public const string ColumnNameFileType = "Type";
        public const string ColumnNameFileCreated = "Created";
        public const string ColumnNameSpecialLevel = "Level";
        public const string ErrorMessageIncludeFilesMoreThanRequestExpand = "The search found more files than can be shown. Narrow the date range or the search text.";
    }

    /// <summary>
    /// Texts of the history search's message boxes.
    /// </summary>
    internal static class Config
    {
        public const string UserMessageHeader = "SSMS Tools Pack - SQL History";
    }
}
