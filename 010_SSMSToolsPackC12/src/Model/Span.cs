/// <summary>
/// The category of a results-grid column; each value is the ARGB colour its panels are drawn in.
/// </summary>
public enum Span
{
    Select = unchecked((int)0xFF4F81BD),
    DeleteInsert = unchecked((int)0xFF9BBB59),
    AllStatements = unchecked((int)0xFFF79646),
    InsertUpdate = unchecked((int)0xFF8064A2),
    Other = unchecked((int)0xFF7F7F7F)
}
