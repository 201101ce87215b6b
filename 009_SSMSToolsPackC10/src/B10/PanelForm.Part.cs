using System;

/// <summary>The rest of PanelForm: the tab-sessions viewer, opened by the history add-in on the newest saved
/// session (double-click a window to open its text again).</summary>
internal sealed partial class PanelForm
{
    private readonly C10Host shell;

    public PanelForm(C10Host shell, Action<string> addAction)
    {
        this.shell = shell;
        InitializeComponent();
        this.C10PreferencesPanel.Attach(addAction);
        this.C10PreferencesPanel.ShowSessions(SqlHistoryAddIn.LastTabSession());
    }
}
