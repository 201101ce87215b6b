/*
 * Inserts this object into an editor text view's command chain so that handlers returned by bl.d
 * can claim commands of the standard editor group first; other commands and all status queries go
 * on to the next target.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

public class CommandFilter : IOleCommandTarget
{
	private IOleCommandTarget nextCommand;

	private IVsTextView _textView;

	public CommandFilter(IVsTextView wpfTextView)
	{
		_textView = wpfTextView;
	    // Registration fills nextCommand, which Exec and QueryStatus call without a null check.
	    _textView.AddCommandFilter(this, out nextCommand);
	}

	public void Disconnect()
	{
		try
		{
			IOleCommandTarget oleCommandTarget = nextCommand;
			if (oleCommandTarget != null)
			{
				_textView.RemoveCommandFilter(this);
				// Clearing the field makes a second Disconnect do nothing.
				nextCommand = null;
			}
		}
		catch
		{
		}
	}

	public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
    {
		if (pguidCmdGroup == VSConstants.VSStd2K)
		{
			VSConstants.VSStd2KCmdID vSStd2KCmdID = (VSConstants.VSStd2KCmdID)nCmdID;
			System.Collections.Generic.IList<bl.je> list = bl.d(vSStd2KCmdID);
			bool flag = false;
			if (list.Count > 0)
			{
				// Every handler runs, even after an earlier one has claimed the command.
				foreach (bl.je item in list)
				{
					if (item(vSStd2KCmdID, _textView, pvaIn))
					{
						flag = true;
					}
				}
				if (flag)
				{
					// Returning 0 here keeps a claimed command from reaching the next target.
					return 0;
				}
			}
		}
		try
		{
			return nextCommand.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
		}
		catch
		{
			return 0;
		}
	}

	public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
    {
        return nextCommand.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
    }
}
