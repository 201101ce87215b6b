// Stand-in: the host's windows (EnvDTE.Windows / EnvDTE80.Windows2): the open windows, and the tool windows an
// add-in creates around a control of its own (CreateToolWindow2 makes the control from its assembly and class).
using System;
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

        public HostWindows(HostDte dte)
            : base(dte.WindowList, typeof(Window))
        {
            this.dte = dte;
        }

        public object CreateToolWindow2(AddIn addin, string assemblyLocation, string progID, string caption, string guidPosition, ref object controlObject)
        {
            Guid guid = new Guid(guidPosition);
            Type type = Assembly.LoadFrom(assemblyLocation).GetType(progID, true);
            controlObject = Activator.CreateInstance(type);
            HostWindow window = new HostWindow(dte, caption, null) { Object = controlObject, ObjectKind = guid.ToString("B") };
            dte.WindowList.Add(window);
            return ComProxy.Wrap(typeof(Window2), window);
        }
    }
}
