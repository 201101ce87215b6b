/*
 * Intercepts editor commands on a text view by inserting itself into the view's command chain. The
 * constructor registers the filter and stores the next target in the chain. Exec offers standard
 * editor (VSStd2K) commands to the handlers that CommandRegistry2 returns for that command ID, and
 * passes anything no handler claimed down the chain. QueryStatus always delegates. RemoveFilter
 * detaches the filter from the view.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16
{
    public class CommandFilter : IOleCommandTarget
    {
        private IOleCommandTarget nextTarget;
        private IVsTextView textView;

        public CommandFilter(IVsTextView view)
        {
            this.textView = view;
            // AddCommandFilter hands back the next target through the out argument, and Exec and
            // QueryStatus both forward to it, so it must be captured here.
            this.textView.AddCommandFilter(this, out this.nextTarget);
        }

        public void RemoveFilter()
        {
            try
            {
                // The view is unregistered only while a next target is held, and nextTarget is
                // cleared below, so a second call does nothing; any exception is swallowed.
                if (this.nextTarget != null)
                {
                    this.textView.RemoveCommandFilter(this);
                }
                this.nextTarget = null;
            }
            catch
            {
            }
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            IList<CommandRegistry2.CommandHandler> list;
            bool handled;

            if (pguidCmdGroup == VSConstants.VSStd2K)
            {
                var cmdId = (VSConstants.VSStd2KCmdID) nCmdID;
                list = CommandRegistry2.GetHandlers(cmdId);
                if (list.Count > 0)
                {
                    handled = false;
                    // Every handler runs even after one has returned true, and a single true marks
                    // the command as handled.
                    foreach (CommandRegistry2.CommandHandler handler in list)
                    {
                        if (handler(
                            cmdId,
                            this.textView,
                            pvaIn))
                        {
                            handled = true;
                        }
                    }
                    // When no handler returned true, control falls through and the command goes
                    // down the chain as if it had no handlers.
                    if (handled)
                    {
                        return VSConstants.S_OK;
                    }
                }
            }
            // Exceptions thrown further down the chain are swallowed and reported to the caller as
            // S_OK.
            try
            {
                return this.nextTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
            }
            catch
            {
                return VSConstants.S_OK;
            }
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            return this.nextTarget.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }
    }
}
