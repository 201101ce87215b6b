using System;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.Shell;

namespace SSMSToolsPack
{
    [Guid("D5EDFDF5-D37B-49D9-88A1-34CDBD7BD991")]
	[PackageRegistration(UseManagedResourcesOnly = true)]
	[ProvideAutoLoad("{E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F}")]
	public sealed class Connect : Package
	{
		private a addIn;

		private DTEEvents dteEvents;

		private void DisconnectAddIn()
		{
			Array custom = new object[am.fh(1)];
			addIn.OnDisconnection((ext_DisconnectMode)am.fh(1), ref custom);
			addIn = null;
		}
	}
}
