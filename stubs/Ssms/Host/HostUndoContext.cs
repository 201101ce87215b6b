// Stand-in: the host's undo context (EnvDTE.UndoContext): edits between Open and Close are one undo step; the
// names of the steps are kept.
using System.Collections.Generic;
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(UndoContext))]
    public class HostUndoContext
    {
        public bool IsOpen { get; private set; }

        public string Name { get; private set; }

        public List<string> Steps { get; } = new List<string>();

        /// <summary>The names of the undo units closed so far, in order.</summary>
        public List<string> Closed { get; } = new List<string>();

        public void Open(string name, bool strict = false)
        {
            Name = name;
            IsOpen = true;
            Steps.Add(name);
        }

        public void Close()
        {
            Closed.Add(Name);
            IsOpen = false;
        }

        public void SetAborted()
        {
            IsOpen = false;
        }
    }
}
