/// <summary>
/// The column category of a statistics chart (which of the five colour groups of the filter panel it belongs to).
/// </summary>
public enum Link
{
    FirstColumn,
    SecondColumn,
    ThirdColumn,
    FourthColumn,
    FifthColumn
}
