/// <summary>
/// The kinds of text match: where a quote or wildcard goes, how a search text matches, and how the grid search compares.
/// </summary>
public enum Knot
{
    Both,
    End,
    Start,
    Where,
    Everywhere,
    Contains,
    RegularExpression,
    eNameOnly,
    eDecent,
    eDecentPlus,
    eText,
    eExact
}
