using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>Hears of the text views the text manager registers (query windows opening) and filters their keys.</summary>
internal sealed class TextViewWatcher : IVsTextManagerEvents
{
    private readonly EditorCommands commands;

    public TextViewWatcher(EditorCommands commands)
    {
        this.commands = commands;
    }

    public void OnRegisterView(IVsTextView pView)
    {
        EditorKeyFilter filter = new EditorKeyFilter(commands, pView);
        pView.AddCommandFilter(filter, out Microsoft.VisualStudio.OLE.Interop.IOleCommandTarget next);
        filter.Next = next;
    }

    public void OnUnregisterView(IVsTextView pView)
    {
    }

    public void OnUserPreferencesChanged(VIEWPREFERENCES[] pViewPrefs, FRAMEPREFERENCES[] pFramePrefs, LANGPREFERENCES[] pLangPrefs, FONTCOLORPREFERENCES[] pColorPrefs)
    {
    }

    public void OnRegisterMarkerType(int iMarkerType)
    {
    }
}
