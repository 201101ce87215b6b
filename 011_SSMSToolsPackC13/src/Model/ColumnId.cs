/// <summary>
/// The kind of statistic shown for a grid column, each with the colour (ARGB) of its strip: numbers, counts, dates and
/// times, text, other values. The filter's check boxes show or hide the panels of one kind.
/// </summary>
public enum ColumnId
{
    Null = unchecked((int)0xFF4682B4),
    Cell = unchecked((int)0xFF2E8B57),
    Flagged = unchecked((int)0xFFDAA520),
    Image = unchecked((int)0xFF8B008B),
    Variables = unchecked((int)0xFF696969)
}
