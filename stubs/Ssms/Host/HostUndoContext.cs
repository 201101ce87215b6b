// Stand-in: the host's undo context (EnvDTE.UndoContext): one named undo unit open at a time; the units closed, in order.
using System;
using System.Collections.Generic;

namespace Ssms.StandIn
{
    [StandsFor(typeof(EnvDTE.UndoContext))]
    public class HostUndoContext
    {
        public bool IsOpen { get; private set; }

        public List<string> Units { get; } = new List<string>();

        private string name;

        public void Open(string Name, bool Strict = false)
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("An undo context is already open.");
            }
            name = Name;
            IsOpen = true;
        }

        public void Close()
        {
            Units.Add(name);
            IsOpen = false;
        }
    }
}
