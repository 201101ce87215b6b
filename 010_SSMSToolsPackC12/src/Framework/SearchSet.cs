/// <summary>
/// The results-grid search the "Search Multi" form runs: the open search form and its highlighter.
/// </summary>
internal class SearchSet
{
    public SearchForm2 ActiveForm { get; set; }
}
