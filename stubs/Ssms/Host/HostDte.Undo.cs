// Stand-in: part of the host's root object (EnvDTE80.DTE2): its undo context.
namespace Ssms.StandIn
{
    public partial class HostDte
    {
        public HostUndoContext UndoContextHost { get; } = new HostUndoContext();

        public object UndoContext => ComProxy.Wrap(typeof(EnvDTE.UndoContext), UndoContextHost);
    }
}
