using System;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.Shell.Interop;

namespace SSMSToolsPack
{
    public sealed partial class Connect
    {
        /// <summary>
        /// Creates the add-in, connects it with the DTE as SSMS connected add-ins, and disconnects it when the
        /// shell begins to shut down.
        /// </summary>
        private void SetupCommandBars()
        {
            DTE2 dte = (DTE2)GetService(typeof(SDTE));
            VsAddIn addInInst = new VsAddIn((DTE)dte, typeof(a));
            addIn = new a();
            _instance = addIn;
            addInInst.Object = _instance;
            addIn.ShellPackage = this;
            Array custom = new object[IntegerSource.fg(0)];
            _instance.OnConnection(dte, ext_ConnectMode.ext_cm_Startup, addInInst, ref custom);
            _dteEvents = dteEvents = dte.Events.DTEEvents;
            _dteEvents.OnBeginShutdown += Connect_OnBeginShutdown;
        }
    }
}
