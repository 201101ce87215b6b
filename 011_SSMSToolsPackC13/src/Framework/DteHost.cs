using System.Linq;
using EnvDTE;
using EnvDTE80;

/// <summary>Static access to the DTE and to the window the text-insert menu writes to (the last other query window).</summary>
internal static class DteHost
{
    public static DTE2 Dte => C13Host.Current.DTE2;

    public static TargetWindows WindowManager { get; } = new TargetWindows();

    internal sealed class TargetWindows
    {
        public Window GetTargetWindow()
        {
            Window active = Dte.ActiveWindow;
            return Dte.Windows.OfType<Window>().LastOrDefault(w => w.Document != null && w.Caption != active?.Caption);
        }
    }
}
