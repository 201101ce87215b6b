using System;
using System.Reflection;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The command filter the host puts on every query window's text view: TAB and RETURN first close the notices
/// (countdown forms); TAB may expand a snippet's shortcut (SqlSnippetOptionsPage); both may expand the <c>*</c> before
/// the caret (EditorCommands); other commands pass on.
/// </summary>
internal sealed class EditorKeyFilter : IOleCommandTarget
{
    private static readonly MethodInfo CloseCountdownForms = typeof(EditorCommands).GetMethod("CloseCountdownForms", BindingFlags.Instance | BindingFlags.NonPublic);

    private static readonly MethodInfo TryExpandStar = typeof(EditorCommands).GetMethod("TryExpandStar", BindingFlags.Instance | BindingFlags.NonPublic);

    private readonly EditorCommands commands;

    private readonly IVsTextView view;

    public EditorKeyFilter(EditorCommands commands, IVsTextView view)
    {
        this.commands = commands;
        this.view = view;
    }

    public IOleCommandTarget Next { get; set; }

    public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
    {
        if (pguidCmdGroup == VSConstants.VSStd2K && (nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB || nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN))
        {
            object[] arguments = { (VSConstants.VSStd2KCmdID)nCmdID, view, pvaIn };
            CloseCountdownForms.Invoke(commands, arguments);
            if (nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB && C13Host.Current.Feature<SqlSnippetOptionsPage>().ExpandSnippet(view))
            {
                return VSConstants.S_OK;
            }
            if ((bool)TryExpandStar.Invoke(commands, arguments))
            {
                return VSConstants.S_OK;
            }
        }
        return Next.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
    }

    public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
    {
        return Next.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
    }
}
