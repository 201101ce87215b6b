/*
 * Disconnects the add-in held in addIn by calling OnDisconnection with a mode and an object array,
 * both sized or cast from IntegerSource.fg(0), then clears the field.
 */
using System;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.Shell;

namespace SSMSToolsPack
{
	public sealed partial class Connect : Package
	{
		private a addIn;

		private DTEEvents dteEvents;

		private void DisconnectAddIn()
		{
			Array custom = new object[IntegerSource.fg(0)];
			// OnDisconnection takes the array by ref, so it has to sit in a local variable first.
			addIn.OnDisconnection((ext_DisconnectMode)IntegerSource.fg(0), ref custom);
			addIn = null;
		}
	}
}
