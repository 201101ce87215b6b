// Stand-in: the host's undo context (EnvDTE.UndoContext): an edit made between Open and Close is undone as one.
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(UndoContext))]
    public class HostUndoContext
    {
        public bool IsOpen { get; private set; }

        public string Name { get; private set; }

        /// <summary>The names of the undo units closed so far, in order.</summary>
        public System.Collections.Generic.List<string> Closed { get; } = new System.Collections.Generic.List<string>();

        public void Open(string name, bool strict = false)
        {
            Name = name;
            IsOpen = true;
        }

        public void Close()
        {
            Closed.Add(Name);
            IsOpen = false;
        }
    }
}
