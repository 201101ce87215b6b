/*
 * Holds the tree node subtype that adds title, owner, location and comment text, together with the
 * add-in's SSMS plumbing around an AddInConnector. CommandBarSet builds its command bars through a
 * CommandRegistry when it is constructed. CommandSubscriber looks up DTE commands and passes their
 * CommandEvents to a CommandEventRegistry. It also reads the first key binding of
 * Edit.ListMembers. TextManagerEventSink registers itself with the text manager's
 * IVsTextManagerEvents connection point as soon as it is constructed, then forwards view
 * registration and unregistration to handler lists that callers fill in afterwards.
 */
using System;

public class LocatedNode : TreeNode
{
    private String title;
    private String owner;
    private String location;
    private String comment;

    /// <summary>
    /// Level goes straight to the base constructor, so a located node can start below level 0. The
    /// four text values are stored as given and can only be set here.
    /// </summary>
    public LocatedNode(String name, Byte[] key, Int32 level, String title, String owner, String location, String comment) : base(name, key, level)
    {
        this.Title = title;
        this.Owner = owner;
        this.Location = location;
        this.Comment = comment;
    }

    public String Title { get { return this.title; } private set { this.title = value; } }
    public String Owner { get { return this.owner; } private set { this.owner = value; } }
    public String Location { get { return this.location; } private set { this.location = value; } }
    public String Comment { get { return this.comment; } private set { this.comment = value; } }
}

public class CommandBarSet
{
    private AddInConnector connector;
    private CommandRegistry factory;
    private Microsoft.VisualStudio.CommandBars.CommandBar mainBar;
    private Microsoft.VisualStudio.CommandBars.CommandBar contextBar;
    private Microsoft.VisualStudio.CommandBars.CommandBar toolBar;
    private Microsoft.VisualStudio.CommandBars.CommandBar solutionBar;
    private Microsoft.VisualStudio.CommandBars.CommandBar windowBar;

    /// <summary>
    /// Every bar is created in this constructor, so the properties below return the same bars for
    /// the object's whole lifetime.
    /// </summary>
    public CommandBarSet(AddInConnector addIn, bool insertAtIndex)
    {
        this.connector = addIn;
        this.factory = new CommandRegistry(this.connector);

        // When true, the "T&oolStrip" popup goes into the Tools menu at position 1. Otherwise it
        // goes into the main menu through the overload that takes an extra true argument.
        if (insertAtIndex == true)
            this.mainBar = this.factory.AddPopup(this.factory.ToolsMenu, "T&oolStrip", 1).CommandBar;
        else
            this.mainBar = this.factory.AddPopup(this.factory.MainMenu, "T&oolStrip", 1, true).CommandBar;

        // Unlike the other bars, this one comes from AddToolBar rather than from a popup's
        // CommandBar.
        this.contextBar = this.factory.AddToolBar("Context &Menu", 1);
        // The position is one past the menu's current control count, which appends the popup after
        // what is already there; a context menu with 5 controls gets position 6.
        this.toolBar = this.factory.AddPopup(this.factory.ContextMenu, "T&oolStrip", this.factory.ContextMenu.Controls.Count + 1, true).CommandBar;
        this.solutionBar = this.factory.AddPopup(this.factory.ToolsContextMenu, "T&oolStrip", this.factory.ToolsContextMenu.Controls.Count + 1, true).CommandBar;
        this.windowBar = this.factory.AddPopup(this.factory.EditorContextMenu, "C&hanges", this.factory.EditorContextMenu.Controls.Count + 1, true).CommandBar;
    }

    public Microsoft.VisualStudio.CommandBars.CommandBar MainBar { get { return this.mainBar; } }
    public Microsoft.VisualStudio.CommandBars.CommandBar ContextBar { get { return this.contextBar; } }
    public Microsoft.VisualStudio.CommandBars.CommandBar ToolBar { get { return this.toolBar; } }
    public Microsoft.VisualStudio.CommandBars.CommandBar SolutionBar { get { return this.solutionBar; } }
    public Microsoft.VisualStudio.CommandBars.CommandBar WindowBar { get { return this.windowBar; } }

    /// <summary>
    /// Exposes the registry that created the bars, so callers can add further controls through the
    /// same connector.
    /// </summary>
    public CommandRegistry Factory { get { return this.factory; } }
}

/// <summary>
/// Class for watching commands in SSMS.
/// </summary>
public class CommandSubscriber
{
    private CommandEventRegistry registry;
    private AddInConnector connector;
    private String bindingName;

    public CommandSubscriber(AddInConnector addIn)
    {
        connector = addIn;
        // Runs before the registry is created and reads DTE commands through the connector, so the
        // connector has to be usable while this object is being constructed.
        this.LoadBindingName();
        registry = new CommandEventRegistry();
    }

    /// <summary>
    /// Adds a handler for a certain command.
    /// 
    /// When the command is activated, the handler will run.
    /// 
    /// Can only be used once for each command.
    /// </summary>
    public void SubscribeByName(String commandName, CommandEventRegistry.CommandBeforeExecuteHandler beforeExecute, CommandEventRegistry.CommandAfterExecuteHandler afterExecute)
    {
        EnvDTE.Command command = null;
        // Lookup failures are swallowed, so an unknown command name leaves command null and
        // nothing is subscribed, without any error.
        try
        {
            command = connector.Dte2.Commands.Item(commandName, -1);
        }
        catch
        {
        }
        if (!(command == null))
            this.Subscribe(command, beforeExecute, afterExecute);
    }

    /// <summary>
    /// Adds a handler for a certain command.
    /// 
    /// When the command is activated, the handler will run.
    /// 
    /// Can only be used once for each command.
    /// </summary>
    public void Subscribe(EnvDTE.Command command, CommandEventRegistry.CommandBeforeExecuteHandler beforeExecute, CommandEventRegistry.CommandAfterExecuteHandler afterExecute)
    {
        try
        {
            // The event source is obtained by the command's Guid and ID rather than by its name.
            EnvDTE.CommandEvents commandEvents = connector.Dte2.Events.get_CommandEvents(command.Guid, command.ID);
            registry.AddSubscription(commandEvents, beforeExecute, afterExecute);
        }
        catch (Exception error)
        {
            // The command's Guid and ID, plus its Name when it is not empty, go into the inner
            // exception's Data so the wrapping exception shows which command failed.
            if (!(command == null))
            {
                error.Data.Add("commandGuid", command.Guid);
                error.Data.Add("commandID", command.ID);
                if (!string.IsNullOrEmpty(command.Name))
                    error.Data.Add("commandName", command.Name);
            }
            throw new Exception("Couldn't watch events for command.", error);
        }
    }

    private void LoadBindingName()
    {
        // Default kept when Edit.ListMembers is missing or has no bindings.
        this.bindingName = "ShortcutKey";
        EnvDTE.Command command = connector.Dte2.Commands.Item("Edit.ListMembers", 0);
        if (command == null)
            return;
        object[] bindings = (object[])command.Bindings;
        if (bindings == null)
            return;
        if (bindings.Length == 0)
            return;

        // Only the first binding is used. The text before its first comma is kept and a comma is
        // added back, so a binding "A,B" gives "A,". A binding with no comma is kept whole, with a
        // comma added.
        string firstBinding = bindings[0].ToString();
        string[] separators = new string[1];
        separators[0] = ",";
        string[] parts = firstBinding.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        bindingName = parts[0] + ",";
    }
    /// <summary>
    /// Returns a string with the shortcut keys needed to trigger the Edit.ListMembers command
    /// </summary>
    public string BindingName
    {
        get { return this.bindingName; }
    }
}

/// <summary>
/// Class for watching global Visual Studio events.
/// </summary>
public class TextManagerEventSink : Microsoft.VisualStudio.TextManager.Interop.IVsTextManagerEvents
{
    private AddInConnector connector;
    private Int32 cookie;
    private System.Collections.Generic.List<TextManagerEventSink.ViewHandler> registerHandlers;
    private System.Collections.Generic.List<TextManagerEventSink.ViewHandler> unregisterHandlers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;

    public TextManagerEventSink(AddInConnector addIn)
    {
        connector = addIn;
        registerHandlers = new System.Collections.Generic.List<TextManagerEventSink.ViewHandler>();
        this.unregisterHandlers = new System.Collections.Generic.List<TextManagerEventSink.ViewHandler>();
        // The field is always null at this point, so the connection point is always looked up once
        // here.
        if (!!(null == this.connectionPoint)) this.connectionPoint = this.GetConnectionPoint();
        if (!((null != this.connectionPoint)))
            throw new Exception("Couldn't get connection point in _TextEditorEvents().");
        // Advise hooks this object into the text manager's events and stores the returned cookie.
        // From then on the IVsTextManagerEvents methods below can be called.
        this.connectionPoint.Advise(this, out this.cookie);
    }

    private System.Runtime.InteropServices.ComTypes.IConnectionPoint GetConnectionPoint()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint point = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
        System.Guid interfaceId = default(System.Guid);
        // Returns null when the service is unavailable or does not expose
        // IConnectionPointContainer, and the constructor then throws.
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer service =
          connector.GetService2<Microsoft.VisualStudio.TextManager.Interop.IVsTextManager>(
            typeof(Microsoft.VisualStudio.TextManager.Interop.SVsTextManager),
            typeof(Microsoft.VisualStudio.TextManager.Interop.IVsTextManager)
          ) as System.Runtime.InteropServices.ComTypes.IConnectionPointContainer;
        if (null == service)
            return null;

        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container = service;
        System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints points;
        container.EnumConnectionPoints(out points);
        // The connection point is chosen by the GUID of the IVsTextManagerEvents interface that
        // this class implements.
        interfaceId = typeof(Microsoft.VisualStudio.TextManager.Interop.IVsTextManagerEvents).GUID;
        container.FindConnectionPoint(ref interfaceId, out point);
        return point;
    }

    /// <summary>
    /// Handlers go into a plain list and are called in the order they were added. Adding the same
    /// handler twice makes it run twice.
    /// </summary>
    public void AddOnViewRegistered(TextManagerEventSink.ViewHandler handler)
    {
        registerHandlers.Add(handler);
    }

    public void AddOnViewUnregistered(TextManagerEventSink.ViewHandler handler)
    {
        this.unregisterHandlers.Add(handler);
    }

    #region IVsTextManagerEvents Members
    public void OnRegisterMarkerType(Int32 markerType)
    {
    }
    /// <summary>
    /// Null views are dropped before any handler sees them. Each registered handler is then called
    /// with the view in turn.
    /// </summary>
    public void OnRegisterView(Microsoft.VisualStudio.TextManager.Interop.IVsTextView view)
    {
        if (((object)view == null))
            return;
        foreach (TextManagerEventSink.ViewHandler handler in registerHandlers)
            handler(view);
    }
    /// <summary>
    /// Same flow as OnRegisterView, but it uses the unregistration list.
    /// </summary>
    public void OnUnregisterView(Microsoft.VisualStudio.TextManager.Interop.IVsTextView view)
    {
        if (((object)view == null))
            return;
        foreach (TextManagerEventSink.ViewHandler handler in this.unregisterHandlers)
            handler(view);
    }
    public void OnUserPreferencesChanged(Microsoft.VisualStudio.TextManager.Interop.VIEWPREFERENCES[] viewPrefs, Microsoft.VisualStudio.TextManager.Interop.FRAMEPREFERENCES[] framePrefs, Microsoft.VisualStudio.TextManager.Interop.LANGPREFERENCES[] langPrefs, Microsoft.VisualStudio.TextManager.Interop.FONTCOLORPREFERENCES[] colorPrefs)
    {
    }
    #endregion IVsTextManagerEvents Members

    /// <summary>
    /// Signature shared by both handler lists; it receives the view being registered or
    /// unregistered.
    /// </summary>
    public delegate bool ViewHandler(Microsoft.VisualStudio.TextManager.Interop.IVsTextView view);
}
