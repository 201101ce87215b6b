/*
 * Keeps one CommandFilter per text view, keyed by Formatter.Id. Attach creates the filter once.
 * Detach drops the entry and disconnects the filter.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.TextManager.Interop;

public class TextViewTracker
{
    private readonly Dictionary<int, CommandFilter> _dictionary;
    readonly DteHost _package;

    public TextViewTracker(DteHost package)
    {
        _package = package;
        _dictionary = new Dictionary<int, CommandFilter>();
    }

    /// <summary>
    /// Returns false for a null view or one whose key is already tracked, so attaching the same
    /// view again never creates a second filter.
    /// </summary>
    public bool Attach(IVsTextView view)
    {
        if (view == null)
            return false;

        int key = Formatter.Id(view);

        if (_dictionary.ContainsKey(key))
            return false;

        var tabEvent = new CommandFilter(view);
        _dictionary.Add(key, tabEvent);

        return true;
    }

    public bool Detach(IVsTextView view)
    {
        if (view == null)
            return false;

        int key = Formatter.Id(view);

        // Views never attached, or already detached, return false without any side effect.
        if (_dictionary.ContainsKey(key) == false)
            return false;

        var tabEvent = _dictionary[key];
        _dictionary.Remove(key);
        tabEvent.Disconnect();

        return true;
    }
}
