// Stand-in: a host window (EnvDTE.Window): the main window, a query window holding a document, or a tool window.
using System;
using System.Linq;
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

        /// <summary>The window's connection (server and database), as SSMS keeps it for a query window.</summary>
        public string Server { get => server; set { server = value; UpdateEditor(); } }

        public string Database { get => database; set { database = value; UpdateEditor(); } }

        /// <summary>The first results grid of a query window: the first row holds the column names.</summary>
        public System.Collections.Generic.List<string[]> Grid { get => grid; set { grid = value; UpdateEditor(); } }

        private string server;

        private string database;

        private System.Collections.Generic.List<string[]> grid;

        /// <summary>A query window's editor control shows its first results grid (cells that read as numbers are
        /// numbers, NULL is a null cell), focused, nothing selected; its connection comes from Server and Database.</summary>
        private void UpdateEditor()
        {
            if (!(Object is Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl editor))
            {
                return;
            }
            if (grid != null && grid.Count > 0 && editor.Grids.Count == 0)
            {
                var rows = grid.Skip(1).Select(r => r.Select(c => c == "NULL" ? null : long.TryParse(c, out long n) ? n : decimal.TryParse(c, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal d) ? d : (object)c).ToArray()).ToList();
                editor.AddGrid(new Microsoft.SqlServer.Management.UI.Grid.GridControl(grid[0], rows) { Focused = true });
            }
        }

        public HostDocument DocumentHost { get; }

        public object Document => DocumentHost == null ? null : ComProxy.Wrap(typeof(Document), DocumentHost);

        public object Object { get; set; }

        /// <summary>The text view of a query window.</summary>
        public HostTextView TextView { get; set; }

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
            ShowTab();
            dte.Events.WindowEventsHost.RaiseActivated(ComProxy.As<Window>(this), lost);
            dte.MonitorSelection?.RaiseSelectionChanged();
        }

        /// <summary>The shell's document well: one tab group of the document windows' views.</summary>
        public static Microsoft.VisualStudio.PlatformUI.Shell.ViewGroup DocumentWell { get; } = new Microsoft.VisualStudio.PlatformUI.Shell.ViewGroup();

        /// <summary>A document window's tab (its frame's view) is in the document well and is the active view.</summary>
        private void ShowTab()
        {
            if (DocumentHost == null)
            {
                return;
            }
            if (Frame.FrameView == null)
            {
                Frame.FrameView = new Microsoft.VisualStudio.PlatformUI.Shell.View { Title = new Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle(Caption), Content = Object };
                DocumentWell.Add(Frame.FrameView);
            }
            DocumentWell.SelectedElement = Frame.FrameView;
            Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView = Frame.FrameView;
        }

        public void Close(vsSaveChanges saveChanges = vsSaveChanges.vsSaveChangesNo)
        {
            dte.Events.WindowEventsHost.RaiseClosing(ComProxy.As<Window>(this));
            if (DocumentHost != null)
            {
                dte.Events.DocumentEventsHost.RaiseClosing(ComProxy.As<Document>(DocumentHost));
            }
            if (TextView != null)
            {
                dte.TextManager.RaiseUnregisterView(ComProxy.As<Microsoft.VisualStudio.TextManager.Interop.IVsTextView>(TextView));
            }
            dte.WindowList.Remove(this);
            if (dte.ActiveWindowHost == this)
            {
                dte.ActiveWindowHost = dte.WindowList.Count > 0 ? dte.WindowList[dte.WindowList.Count - 1] : null;
            }
        }
    }
}
