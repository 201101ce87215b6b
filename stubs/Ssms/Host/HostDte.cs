// Stand-in: the SSMS host's root object (EnvDTE80.DTE2), with the members the program calls. It also answers the
// OLE IServiceProvider.QueryService that add-ins use to reach shell services (services registered by GUID).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;

namespace Ssms.StandIn
{
    [StandsFor(typeof(DTE2), typeof(_DTE), typeof(DTE), typeof(Microsoft.VisualStudio.OLE.Interop.IServiceProvider), typeof(System.IServiceProvider))]
    public partial class HostDte
    {
        private readonly Dictionary<Guid, object> services = new Dictionary<Guid, object>();

        public HostDte()
        {
            Current = this;
            Commands = new HostCommands(this);
            CommandBarsHost = new HostCommandBars();
            Events = new HostEvents();
            MainWindow = new HostWindow(this, "Microsoft SQL Server Management Studio", null);
            StatusBar = new HostStatusBar();
            InitSsms();
        }

        /// <summary>The last host created (the one SSMS process of this run).</summary>
        public static HostDte Current { get; private set; }

        public DTE2 Dte => ComProxy.As<DTE2>(this);

        public object DTE => ComProxy.As<DTE>(this);

        public string FullName => Assembly.GetEntryAssembly()?.Location ?? typeof(HostDte).Assembly.Location;

        public string Name => "Microsoft SQL Server Management Studio";

        public string Version => "13.0";

        public int LocaleID => 1033;

        public HostCommands Commands { get; }

        public object CommandBars => ComProxy.Wrap(typeof(Microsoft.VisualStudio.CommandBars.CommandBars), CommandBarsHost);

        public HostCommandBars CommandBarsHost { get; }

        public HostEvents Events { get; }

        public HostWindow MainWindow { get; }

        public HostStatusBar StatusBar { get; }

        /// <summary>The undo context edits are grouped in (one undo step).</summary>
        public object UndoContext => ComProxy.Wrap(typeof(UndoContext), UndoContextHost);

        public HostUndoContext UndoContextHost { get; } = new HostUndoContext();

        public List<object> AddInList { get; } = new List<object>();

        public object AddIns => ComProxy.Wrap(typeof(AddIns), new HostCollection<object>(AddInList, typeof(AddIn)));

        public List<HostWindow> WindowList { get; } = new List<HostWindow>();

        public HostWindow ActiveWindowHost { get; set; }

        public object ActiveWindow => ComProxy.Wrap(typeof(Window), ActiveWindowHost ?? MainWindow);

        public object ActiveDocument => ActiveWindowHost?.DocumentHost == null ? null : ComProxy.Wrap(typeof(Document), ActiveWindowHost.DocumentHost);

        public object Windows => ComProxy.Wrap(typeof(EnvDTE.Windows), new HostWindows(this));

        public object Documents => ComProxy.Wrap(typeof(Documents), new HostCollection<HostDocument>(WindowList.ConvertAll(w => w.DocumentHost).FindAll(d => d != null), typeof(Document)));

        /// <summary>Commands run through ExecuteCommand, in order.</summary>
        public List<string> ExecutedCommands { get; } = new List<string>();

        public void ExecuteCommand(string commandName, string commandArgs)
        {
            ExecutedCommands.Add(commandName);
            Commands.Run(commandName);
        }

        public void Quit()
        {
            Events.DTEEventsHost.RaiseBeginShutdown();
        }

        /// <summary>Registers a shell service that QueryService hands out.</summary>
        public void AddService(Guid service, object implementation)
        {
            services[service] = implementation;
        }

        public object GetService(Type serviceType)
        {
            return services.TryGetValue(serviceType.GUID, out object s) ? s : null;
        }

        public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            if (!services.TryGetValue(guidService, out object service))
            {
                return unchecked((int)0x80004002);
            }
            ppvObject = Marshal.GetIUnknownForObject(service);
            return 0;
        }

        /// <summary>Opens a query window with the given text and makes it the active window.</summary>
        public HostWindow OpenQueryWindow(string caption, string text)
        {
            return OpenWindow(new HostWindow(this, caption, new HostDocument(caption, text)));
        }

        /// <summary>Shows a query window: its editor is set up and it becomes the active window.</summary>
        public HostWindow OpenWindow(HostWindow window)
        {
            WindowList.Add(window);
            InitQueryWindow(window);
            window.Activate();
            return window;
        }
    }
}
