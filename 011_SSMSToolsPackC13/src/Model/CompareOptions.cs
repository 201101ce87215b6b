/// <summary>
/// The smart search options of a server group: <c>a</c> the master table, <c>b</c> its alias, <c>c</c> compare against
/// a fixed value, <c>e</c> the filters in force, <c>f</c> filter the rows, <c>g</c> include system objects.
/// </summary>
internal sealed class CompareOptions
{
    public string a;

    public string b;

    public bool c;

    public SearchFilterFlags e = SearchFilterFlags.All;

    public bool f;

    public bool g;
}
