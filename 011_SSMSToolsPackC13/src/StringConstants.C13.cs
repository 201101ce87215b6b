/// <summary>The named string constants of the INSERT statement generators (SQL type names, literal parts, formats, messages).</summary>
internal static partial class StringConstants
{
    internal const string SingleQuote = "'";
    internal const string UnicodeSingleQuote = "N'";
    internal const string Hexadecimal = "0x";
    internal const string Hyphen = "-";
    internal const string ntext = "ntext";
    internal const string nchar = "nchar";
    internal const string nvarchar = "nvarchar";
    internal const string datetime = "datetime";
    internal const string smalldatetime = "smalldatetime";
    internal const string DateTimeStandardFormat = "yyyy-MM-ddTHH:mm:ss.fff";
    internal const string smalldatetimestandardformat = "yyyy-MM-ddTHH:mm:ss";
    internal const string datetime2standardformat = "yyyy-MM-ddTHH:mm:ss.fffffff";
    internal const string datetimeoffsetformat = "yyyy-MM-ddTHH:mm:ss.fffffffzzz";
    internal const string nBitValue1 = "1";
    internal const string nBitValue0 = "0";
    internal const string InsertStatementsCaption = "Generate Insert Statements";
    internal const string InsertStatementsDisabledMessage = "Insert statements generation is disabled. Enable it in the SSMS Tools Pack options.";
    internal const string InsertStatementsCopiedCaption = "Generate Insert Statements";
    internal const string InsertStatementsCopiedMessage = "The insert statements have been copied to the clipboard.";
    internal const string CopyStatementsCaption = "Copy Statements";
    internal const string CopyStatementsDisabledMessage = "Copying statements is disabled. Enable it in the SSMS Tools Pack options.";
    internal const string CopyStatementsCopiedCaption = "Copy Statements";
    internal const string CopyStatementsCopiedMessage = "The statements have been copied to the clipboard.";
}
