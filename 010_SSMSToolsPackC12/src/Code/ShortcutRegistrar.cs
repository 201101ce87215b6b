/*
 * Registers two editor commands, one that runs the statement at the cursor and one that runs
 * statements up to the cursor. Each is bound to a keyboard shortcut read from settings, wired to a
 * click handler and appended to the end of the toolbar.
 */
using EnvDTE80;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class ShortcutRegistrar
{
    private void AddCommandsToMenu()
    {
		// The binding string is the shortcut scope prefix followed by the configured key
		// combination, and the command name also serves as its button text and tooltip.
		var cmdRunAtCursor = VsShell.CommandBarSet.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "SsmsToolsPack_DbCompareCommandRunCursor",
                                                                  "SsmsToolsPack_DbCompareCommandRunCursor", "SsmsToolsPack_DbCompareCommandRunCursor", 0,
                                                                  string.Concat(VsShell.ShortcutConstants.Scope, C12EdPlusSettings.Instance().RunStatementAtCursorShortcut), vsCommandStyle.vsCommandStylePictAndText);
	    cmdRunAtCursor.SetHandler(new Match2.ClickHandler(this.RunStatementAtCursor));
        // Passing Controls.Count + 1 places the button after every existing control.
        cmdRunAtCursor.AddToBar(VsShell.CommandBarSet.Toolbar, VsShell.CommandBarSet.Toolbar.Controls.Count + 1, true);


		var cmdRunUpTo = VsShell.CommandBarSet.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "SsmsToolsPack_DbCompareCommandRunUpToCursor",
															 "SsmsToolsPack_DbCompareCommandRunUpToCursor", "SsmsToolsPack_DbCompareCommandRunUpToCursor", 0,
                                                              string.Concat(VsShell.ShortcutConstants.Scope, C12EdPlusSettings.Instance().RunStatementUpToCursorShortcut), vsCommandStyle.vsCommandStylePictAndText);
        cmdRunUpTo.SetHandler(new Match2.ClickHandler(this.RunStatementUpToCursor));
		cmdRunUpTo.AddToBar(VsShell.CommandBarSet.Toolbar, VsShell.CommandBarSet.Toolbar.Controls.Count + 1, false);
	}
}
