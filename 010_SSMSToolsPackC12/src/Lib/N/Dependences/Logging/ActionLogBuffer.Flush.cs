using System;
using System.Collections.Generic;

/// <summary>
/// Hands the buffered history entries to the sink the history pack gives it (no database of the maker's is known
/// here; the pack writes them to its output pane).
/// </summary>
internal sealed partial class ActionLogBuffer
{
    public Action<IList<FolderEntry>> Sink { get; set; }

    private void Flush()
    {
        List<FolderEntry> entries = new List<FolderEntry>();
        lock (syncRoot)
        {
            while (pending.Count > 0)
            {
                entries.Add(pending.Dequeue());
            }
        }
        if (entries.Count > 0 && Sink != null)
        {
            Sink(entries);
        }
    }
}
