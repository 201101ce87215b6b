// Stand-in: the host's window collection (EnvDTE.Windows / EnvDTE80.Windows2): the windows, and the tool windows an
// add-in creates (CreateToolWindow2 makes an instance of the add-in's control class and shows it in a new tool window).
using System.Collections.Generic;
using System.Reflection;
using EnvDTE;
using EnvDTE80;

namespace Ssms.StandIn
{
    [StandsFor(typeof(EnvDTE.Windows), typeof(Windows2))]
    public class HostWindows : HostCollection<HostWindow>
    {
        private readonly HostDte dte;

        public HostWindows(HostDte dte, IList<HostWindow> windows)
            : base(windows, typeof(Window))
        {
            this.dte = dte;
        }

        public object CreateToolWindow2(AddIn addin, string assemblyLocation, string className, string caption, string guidPosition, ref object controlObject)
        {
            controlObject = Assembly.LoadFrom(assemblyLocation).CreateInstance(className);
            HostWindow window = new HostWindow(dte, caption, null) { Object = controlObject, ObjectKind = guidPosition, Visible = false };
            dte.WindowList.Add(window);
            return ComProxy.Wrap(typeof(Window), window);
        }
    }
}
