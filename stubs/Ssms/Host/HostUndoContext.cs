// Stand-in: the DTE's undo context (EnvDTE.UndoContext): one named undo unit open at a time.
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(UndoContext))]
    public class HostUndoContext
    {
        public bool IsOpen { get; private set; }

        public bool IsAborted { get; private set; }

        /// <summary>The names of the undo units closed so far.</summary>
        public System.Collections.Generic.List<string> Units { get; } = new System.Collections.Generic.List<string>();

        private string name;

        public void Open(string name, bool strict = false)
        {
            this.name = name;
            IsOpen = true;
            IsAborted = false;
        }

        public void Close()
        {
            Units.Add(name);
            IsOpen = false;
        }

        public void SetAborted()
        {
            IsAborted = true;
            IsOpen = false;
        }
    }
}
