using System.Collections.Generic;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// Keeps a copy of a query window's text before and after a change (the editor's query backup), so that a text lost by
/// a failed change can be restored.
/// </summary>
internal sealed class QueryBackup
{
    public Dictionary<IVsTextView, string> Before { get; } = new Dictionary<IVsTextView, string>();

    public Dictionary<IVsTextView, string> After { get; } = new Dictionary<IVsTextView, string>();

    public bool _PreBackupTextView(IVsTextView view)
    {
        Before[view] = TextOf(view);
        return true;
    }

    public bool _PostBackupTextView(IVsTextView view)
    {
        After[view] = TextOf(view);
        return true;
    }

    private static string TextOf(IVsTextView view)
    {
        view.GetBuffer(out IVsTextLines lines);
        lines.GetLineCount(out int count);
        lines.GetLengthOfLine(count - 1, out int length);
        lines.GetLineText(0, 0, count - 1, length, out string text);
        return text;
    }
}
