// Stand-in: part of the SSMS host stand-in (HostDte): the DTE's undo context.
namespace Ssms.StandIn
{
    public partial class HostDte
    {
        public HostUndoContext UndoContextHost { get; } = new HostUndoContext();

        public object UndoContext => ComProxy.Wrap(typeof(EnvDTE.UndoContext), UndoContextHost);
    }
}
