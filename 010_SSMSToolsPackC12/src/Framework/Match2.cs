using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// One add-in command: registered with the host's command table when it is made, run through
/// <see cref="C12Host.Exec"/>, which calls the click handler bound to it. Its controls go on command bars.
/// The packs name the same few operations under several names; each name below is one of them.
/// </summary>
public class Match2
{
    public delegate bool ClickHandler();

    private readonly List<ClickHandler> handlers = new List<ClickHandler>();
    private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

    public Match2(Command command, string name, string caption)
    {
        Command = command;
        Name = name;
        Caption = caption;
    }

    /// <summary>The host's command (its full name is the add-in's ProgID, a dot and <see cref="Name"/>).</summary>
    public Command Command { get; private set; }

    public string Name { get; private set; }

    public string Caption { get; private set; }

    public string FullName
    {
        get { return Command.Name; }
    }

    public bool Enabled
    {
        get { return controls.Count == 0 || controls[0].Enabled; }
        set
        {
            foreach (CommandBarControl control in controls)
            {
                control.Enabled = value;
            }
        }
    }

    /// <summary>Runs the bound handlers; false when none is bound or one says the command did not run.</summary>
    public bool Invoke()
    {
        bool done = handlers.Count > 0;
        foreach (ClickHandler handler in handlers.ToArray())
        {
            done &= handler();
        }
        return done;
    }

    public void Bind(ClickHandler handler)
    {
        handlers.Add(handler);
    }

    public void AddHandler(ClickHandler handler) { Bind(handler); }
    public void SetClickHandler(ClickHandler handler) { Bind(handler); }
    public void AddClickHandler(ClickHandler handler) { Bind(handler); }
    public void a(ClickHandler handler) { Bind(handler); }
    public void OnClick(ClickHandler handler) { Bind(handler); }
    public void BindToEvent(ClickHandler handler) { Bind(handler); }
    public void First(ClickHandler handler) { Bind(handler); }
    public void SetHandler(ClickHandler handler) { Bind(handler); }
    public void AddEventHandler(ClickHandler handler) { Bind(handler); }

    /// <summary>Puts a control for the command on a bar (at the end when no position is given).</summary>
    public CommandBarControl Place(CommandBar bar, int position, bool beginGroup)
    {
        if (bar == null)
        {
            return null;
        }
        if (position <= 0)
        {
            position = bar.Controls.Count + 1;
        }
        CommandBarControl control = (CommandBarControl)Command.AddControl(bar, position);
        control.BeginGroup = beginGroup;
        controls.Add(control);
        return control;
    }

    public CommandBarButton AddControl(CommandBar bar, int position = 0, bool begin = false) { return (CommandBarButton)Place(bar, position, begin); }
    public CommandBarControl AddTo(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl AddToCommandBar(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl AddToMenu(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl c(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl InsertIntoBar(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl d(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl Add(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl Renest(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl AddToBar(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl InsertInto(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl AttachTo(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }
    public CommandBarControl AddToToolbar(CommandBar bar, int position = 0, bool begin = false) { return Place(bar, position, begin); }

    /// <summary>Puts the control last on the bar, opening a group.</summary>
    public CommandBarControl AddBottomOf(CommandBar bar)
    {
        return Place(bar, 0, true);
    }
}
