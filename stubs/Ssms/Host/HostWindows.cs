// Stand-in: the host's windows (EnvDTE.Windows / EnvDTE80.Windows2): the open windows, and the tool windows an
// add-in creates to host a control of its own (CreateToolWindow2 creates the control from its assembly).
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

        public object CreateToolWindow2(AddIn addInInst, string assembly, string className, string caption, string guidPosition, ref object controlObject)
        {
            controlObject = Assembly.LoadFrom(assembly).CreateInstance(className, false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null, null);
            HostWindow window = new HostWindow(dte, caption, null) { Object = controlObject, ObjectKind = guidPosition, Visible = false };
            dte.WindowList.Add(window);
            return ComProxy.Wrap(typeof(Window), window);
        }
    }
}
