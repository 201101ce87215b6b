/// <summary>
/// How a search text is matched. One name for the three sets the callers use: the grid search's kinds (phrase, all
/// words, object, regular expression, any word), the script generator's quoting (both, trailing, leading) and the smart
/// search's comparisons (equal, not equal, starts with, contains).
/// </summary>
public enum QuoteStyle
{
    PhraseOrWordSearch,
    AllWords,
    Objects,
    RegularExpression,
    All,
    Both,
    Trailing,
    Leading,
    Equal,
    NotEqual,
    StartsWith,
    Contains
}
