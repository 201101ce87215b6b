using System;
using System.Linq;

/// <summary>
/// Convert select TSQL statements back to code text.
/// </summary>
public class FragmentTextHelper
{
    /// <summary>
    /// Convert a select TSQL object to string code.
    /// </summary>
    public static string GetFragmentText(Microsoft.SqlServer.TransactSql.ScriptDom.TSqlFragment fragment)
    {
		// Returns an empty string for a null fragment.
		if (fragment == null)
			return "";
		// The last index is inclusive, hence the +1: tokens 3 to 5 give three tokens.
		return string.Join("", fragment.ScriptTokenStream.Skip(fragment.FirstTokenIndex).Take(fragment.LastTokenIndex - fragment.FirstTokenIndex + 1).Select(l => l.Text).ToList());
    }
}
