using System;

/// <summary>The smart search's filters (the check boxes of the search form; C13ScriptGenerator maps column types onto them).</summary>
[Flags]
internal enum SearchFilterFlags
{
    CaseSensitive = 1,
    NotEqual = 2,
    Contains = 4,
    Equals = 8,
    RegEx = 16,
    StartsWith = 32,
    All = 63
}
