/*
 * Inserts itself into a text view's command chain so that commands from the VSStd2K group reach
 * registered handlers before the view's next command target sees them. The constructor registers
 * the filter and keeps the next target that AddCommandFilter returns. Exec looks up the handlers
 * by command id and lets their results decide whether the command stops here or is forwarded to
 * that next target. Disconnect takes the filter out of the chain again.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// Command filter that intercepts text view commands and allows for pre-processing of commands.
/// </summary>
public class TextViewCommandFilter : IOleCommandTarget {
	private IOleCommandTarget nextTarget;
	private IVsTextView textView;

	public TextViewCommandFilter( IVsTextView view ) {
		this.textView= view;
		// AddCommandFilter hands back the next target in the chain, and both Exec and QueryStatus
		// forward to it.
		this.textView.AddCommandFilter( this, out this.nextTarget );
	}

	/// <summary>
	/// Clearing nextTarget turns a second call into a no-op, and any exception from
	/// RemoveCommandFilter is swallowed.
	/// </summary>
	public void Disconnect() {
		try {
			if ( this.nextTarget != null ) {
				this.textView.RemoveCommandFilter( this );
				this.nextTarget= null;
			}
		}
		catch {
		}
	}

	public int Exec( ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut ) {
		if ( pguidCmdGroup == VSConstants.VSStd2K ) {
			VSConstants.VSStd2KCmdID commandId= ( VSConstants.VSStd2KCmdID ) nCmdID;
			IList<CommandRegistry.CommandHandler> handlers= CommandRegistry.d( commandId );
			if ( handlers.Count > ValueDecoder.fh( 0 ) ) {
				bool handled= ValueDecoder.fh( 0 ) != 0;
				foreach ( CommandRegistry.CommandHandler handler in handlers ) {
					// Every handler is invoked because nothing breaks out of the loop, and each
					// true return resets the flag from fh(1).
					if ( handler.Invoke( commandId, this.textView, pvaIn ) ) {
						handled= ValueDecoder.fh( 1 ) != 0;
					}
				}
				if ( handled ) {
					return ValueDecoder.fh( 0 );
				}
			}
		}
		int result;
		try {
			// An exception from the downstream Exec is swallowed and replaced by the fh(0) result.
			result= this.nextTarget.Exec( ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut );
		}
		catch {
			result= ValueDecoder.fh( 0 );
		}
		return result;
	}

	public int QueryStatus( ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText ) {
		return this.nextTarget.QueryStatus( ref pguidCmdGroup, cCmds, prgCmds, pCmdText );
	}
}
