/*
 * Inserts itself into a text view's command chain so that registered handlers see standard editor
 * (VSStd2K) commands before they are passed on. The constructor adds the filter and stores the
 * next target. RemoveFilter detaches it once; after that, Exec and QueryStatus have no next target
 * to call.
 */
using System;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;
using Microsoft.VisualStudio;

public class CommandFilter : IOleCommandTarget
{
	private IOleCommandTarget nextTarget;

	private IVsTextView textView;

	public CommandFilter(IVsTextView view)
	{
		textView = view;
		textView.AddCommandFilter((IOleCommandTarget)(object)this, out nextTarget);
	}

	public void RemoveFilter()
	{
		try
		{
			if (nextTarget != null)
			{
				textView.RemoveCommandFilter((IOleCommandTarget)(object)this);
				nextTarget = null;
			}
		}
		catch
		{
		}
	}

	public int Exec(ref Guid commandGroup, uint commandId, uint executeOptions, IntPtr input, IntPtr output)
	{
		IList<CommandHandlerRegistry.CommandHandler> list = null;
		bool flag = false;
		if (commandGroup == VSConstants.VSStd2K)
		{
			VSConstants.VSStd2KCmdID command = (VSConstants.VSStd2KCmdID)commandId;
			flag = false;
			list = CommandHandlerRegistry.GetHandlers(command);
			if (list.Count > 0)
			{
				// Every handler runs even after one has returned false. Any false result marks the
				// command as handled, so it is not forwarded and 0 is returned.
				foreach (CommandHandlerRegistry.CommandHandler item in list)
				{
					if (!item(command, textView, input))
					{
						flag = true;
					}
				}
				if (flag)
				{
					return 0;
				}
			}
		}
		// Errors from the downstream chain are swallowed and reported as 0. This includes a null
		// next target after RemoveFilter.
		try
		{
			return nextTarget.Exec(ref commandGroup, commandId, executeOptions, input, output);
		}
		catch
		{
			return 0;
		}
	}

	public int QueryStatus(ref Guid commandGroup, uint commandCount, OLECMD[] commands, IntPtr commandText)
	{
		return nextTarget.QueryStatus(ref commandGroup, commandCount, commands, commandText);
	}
}
