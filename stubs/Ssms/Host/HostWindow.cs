// Stand-in: a host window (EnvDTE.Window): the main window, a query window holding a document, or a tool window.
using System;
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(Window), typeof(EnvDTE80.Window2))]
    public class HostWindow
    {
        private static int nextHandle = 0x1000;
        private readonly HostDte dte;

        public HostWindow(HostDte dte, string caption, HostDocument document)
        {
            this.dte = dte;
            Caption = caption;
            DocumentHost = document;
            if (document != null)
            {
                document.Window = this;
            }
            HWnd = new IntPtr(nextHandle++);
        }

        public string Caption { get; set; }

        /// <summary>The window's connection (server and database), as SSMS keeps it for a query window; a query
        /// window's editor control holds it as its UIConnectionInfo.</summary>
        public string Server
        {
            get => server;
            set { server = value; QueryControl.ConnectTo(server, database); }
        }

        public string Database
        {
            get => database;
            set { database = value; QueryControl.ConnectTo(server, database); }
        }

        /// <summary>The first results grid of a query window: the first row holds the column names; the editor
        /// control shows it as its first results grid.</summary>
        public System.Collections.Generic.List<string[]> Grid
        {
            get => grid;
            set { grid = value; QueryControl.ShowGrid(grid); }
        }

        private string server;
        private string database;
        private System.Collections.Generic.List<string[]> grid;

        private QueryControlSetup QueryControl => new QueryControlSetup(Object as Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl);

        public HostDocument DocumentHost { get; }

        public object Document => DocumentHost == null ? null : ComProxy.Wrap(typeof(Document), DocumentHost);

        public object Object { get; set; }

        /// <summary>The shell's frame of the window: its document view is the query editor control.</summary>
        public Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame Frame { get; } = new Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame();

        public string Kind => DocumentHost == null ? "Tool" : "Document";

        public string ObjectKind { get; set; } = Guid.Empty.ToString("B");

        public vsWindowType Type => DocumentHost == null ? vsWindowType.vsWindowTypeToolWindow : vsWindowType.vsWindowTypeDocument;

        public IntPtr HWnd { get; }

        public bool Visible { get; set; } = true;

        public object DTE => dte.Dte;

        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; } = 800;

        public int Height { get; set; } = 600;

        public void Activate()
        {
            Window lost = (Window)dte.ActiveWindow;
            dte.ActiveWindowHost = this;
            dte.Events.WindowEventsHost.RaiseActivated(ComProxy.As<Window>(this), lost);
        }

        public void Close(vsSaveChanges saveChanges = vsSaveChanges.vsSaveChangesNo)
        {
            dte.Events.WindowEventsHost.RaiseClosing(ComProxy.As<Window>(this));
            if (DocumentHost != null)
            {
                dte.Events.DocumentEventsHost.RaiseClosing(ComProxy.As<Document>(DocumentHost));
            }
            dte.WindowList.Remove(this);
            if (dte.ActiveWindowHost == this)
            {
                dte.ActiveWindowHost = dte.WindowList.Count > 0 ? dte.WindowList[dte.WindowList.Count - 1] : null;
            }
        }
    }
}
