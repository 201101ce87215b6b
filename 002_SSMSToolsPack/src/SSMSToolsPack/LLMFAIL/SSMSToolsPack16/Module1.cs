/*
 * A Visual Studio package that loads automatically for the UI context named in ProvideAutoLoad.
 * The constructor hooks assembly resolution, Initialize sets up the command bars after the base
 * package initializes, and Connect_OnBeginShutdown disconnects the held IDTExtensibility2 instance
 * and then drops the reference.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.Shell;

namespace SSMSToolsPack
{
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [Guid("D5EDFDF5-D37B-49D9-88A1-34CDBD7BD991")]
    [ProvideAutoLoad("{E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F}")]
    public sealed partial class Connect : Package
    {
        public Connect()
            : base()
        {
            // The handler is registered in the constructor, so it is already active when
            // Initialize runs.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver);
        }

        private DTEEvents _dteEvents;
        private IDTExtensibility2 _instance;
        readonly string SSMSToolsAssemblyName = ResourceStrings.GetString(34558);

        private Assembly AssemblyResolver(object sender, ResolveEventArgs args)
        {
            // This is a substring match, so a full name that includes version details still
            // matches. Returning null lets other handlers or normal probing take over.
            if (args.Name.Contains(SSMSToolsAssemblyName))
            {
                return Assembly.Load(SSMSToolsAssemblyName);
            }
            return null;
        }

        protected override void Initialize()
        {
            base.Initialize();

            SetupCommandBars();
        }

        private void Connect_OnBeginShutdown()
        {
            Array custom = new object[IntegerSource.fg(0)];
            // This calls through _instance without a null check, so _instance must be set before
            // shutdown.
            _instance.OnDisconnection((ext_DisconnectMode)IntegerSource.fg(0), ref custom);
            _instance = null;
        }
    }
}
