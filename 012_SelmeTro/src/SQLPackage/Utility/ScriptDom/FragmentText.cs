/*
 * Recovers a parsed fragment's source text by joining its tokens' text in stream order.
 */
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

public class FragmentText
{
	public static string GetFragmentText(TSqlFragment fragment)
	{
		// A -1 index means the fragment has no tokens, so the text is empty.
		if (fragment == null || fragment.FirstTokenIndex == -1 || fragment.LastTokenIndex == -1)
			return "";

		var tokens = fragment.ScriptTokenStream
			.Skip(fragment.FirstTokenIndex)
			.Take(fragment.LastTokenIndex - fragment.FirstTokenIndex + 1);

		return string.Join("", tokens.Select(t => t.Text).ToList());
	}

	public FragmentText()
	{}
}
