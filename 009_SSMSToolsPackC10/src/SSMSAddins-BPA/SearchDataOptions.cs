/// <summary>
/// What the search in all tables looks for: the text (and, for the replace script, its replacement), whether all
/// objects are searched and whether only the objects selected in the dialog are.
/// </summary>
internal sealed class SearchDataOptions
{
    public string SearchText;
    public string ReplaceText;
    public bool GenerateReplace;
    public bool SearchAllObjects;
    public bool FilterSelection;
}
