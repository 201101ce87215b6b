using EnvDTE;

public partial class CommandEventRegistry
{
    private partial class CommandEventHandler
    {
        public CommandEventHandler(CommandEvents commandEvents, CommandEventRegistry.CommandBeforeExecuteHandler beforeExecute, CommandEventRegistry.CommandAfterExecuteHandler afterExecute)
        {
            this.commandEvents = commandEvents;
            this.beforeExecuteHandler = beforeExecute;
            this.afterExecuteHandler = afterExecute;
            this.commandEvents.BeforeExecute += this.OnBeforeExecute;
            this.commandEvents.AfterExecute += this.OnAfterExecute;
        }
    }
}
