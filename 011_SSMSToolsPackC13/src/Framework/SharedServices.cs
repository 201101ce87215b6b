using EnvDTE;
using EnvDTE80;

/// <summary>The services shared by all features (<c>base.Shared</c>): the IDE.</summary>
internal sealed class SharedServices
{
    public SharedServices(DTE2 dte)
    {
        Ide = new IdeAccess(dte);
    }

    public IdeAccess Ide { get; }

    internal sealed class IdeAccess
    {
        private readonly DTE2 dte;

        public IdeAccess(DTE2 dte)
        {
            this.dte = dte;
        }

        public Window GetActiveWindow()
        {
            return dte.ActiveWindow;
        }
    }
}
