/*
 * Hooks into SQL script editor controls through reflection and forwards two of their internal
 * events to registered callbacks; it also finds the first TabControl under an editor control.
 * ScriptEditorEvents resolves one method of SqlScriptEditorControl up front and registers
 * SubscribeDocumentOpened with the host's document events. For each opened script editor, that
 * method yields an event source, and two events on it, looked up by name, are bound to private
 * raisers. One raiser calls every load handler. The other pulls a text view out of its sender and
 * hands it to every text view handler. TabControlLocator wraps the first TabControl found in a
 * control's descendants in a TabPageLocator2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.QueryExecution;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.TextManager.Interop;

public class ScriptEditorEvents
{
    public delegate void LoadHandler();
    /// <summary>
    /// Receives the text view pulled from the activation event; AddTextViewHandler keeps duplicates
    /// out.
    /// </summary>
    private List<TextViewHandler> _activatedSubscriberList = new List<TextViewHandler>();
    public delegate void TextViewHandler(IVsTextView view);

    private readonly DteHost _package;
    private List<LoadHandler> _openedSubscriberList = new List<LoadHandler>();
    /// <summary>
    /// Resolved once in the constructor and invoked on every opened editor control to obtain the
    /// object that exposes the events.
    /// </summary>
    private MethodInfo _eventSourceMethod;

    public ScriptEditorEvents(DteHost package)
    {
        _package = package;
        _eventSourceMethod = typeof(SqlScriptEditorControl).GetMethod(ResourceDecryptor.LookupString(19154), (BindingFlags) IntConstants.Get(25));
        // Only the second handler slot of the subscription is filled; the others are passed as
        // null.
        _package.VsEnvironment.SubscribeDocumentEvents(null, new DocumentEventBinder.DocumentCheckHandler(SubscribeDocumentOpened), null, null);
    }

    /// <summary>
    /// Returns false when the document's control is not a SqlScriptEditorControl and true once it
    /// is hooked. Each event is attached only if the event source's runtime type actually declares
    /// it.
    /// </summary>
    private bool SubscribeDocumentOpened(EnvDTE.Document document)
    {
        var control = _package.VsEnvironment.GetDocumentControl(document);
        var realControl = control as SqlScriptEditorControl;
        if (realControl == null)
            return false;

        var eventSource = _eventSourceMethod.Invoke(control, null);

        var sinkAddedEvent = eventSource.GetType().GetEvent(ResourceDecryptor.LookupString(19195), (BindingFlags) IntConstants.Get(14));
        if (sinkAddedEvent != null)
        {
            // CreateDelegate converts the (object, EventArgs) method into the event's own handler
            // type, bound to this instance, so the event's signature must be compatible with that
            // shape.
            var sinkAddedHandler = Delegate.CreateDelegate(sinkAddedEvent.EventHandlerType, this, new EventHandler(RaiseAddSinkEvent).Method);
            sinkAddedEvent.AddEventHandler(eventSource, sinkAddedHandler);
        }

        var activatedEvent = eventSource.GetType().GetEvent(ResourceDecryptor.LookupString(19170), (BindingFlags) IntConstants.Get(14));
        if (activatedEvent != null)
        {
            var activatedHandler = Delegate.CreateDelegate(activatedEvent.EventHandlerType, this, new EventHandler(RaiseActivatedEvent).Method);
            activatedEvent.AddEventHandler(eventSource, activatedHandler);
        }

        return true;
    }

    /// <summary>
    /// Sender and arguments are ignored; load handlers run in the order they were added.
    /// </summary>
    private void RaiseAddSinkEvent(object sender, EventArgs e)
    {
        foreach (var handler in _openedSubscriberList)
        {
            handler();
        }
    }

    private void RaiseActivatedEvent(object sender, EventArgs e)
    {
        // Reads a field, chosen by name, from the sender through reflection; the handlers run only
        // when that value is an ITextSpan whose TextView is an IVsTextView.
        var output = sender.GetType().GetField(ResourceDecryptor.LookupString(18955), (BindingFlags) IntConstants.Get(25)).GetValue(sender) as ITextSpan;
        if (output == null)
            return;

        var data = output.TextView as IVsTextView;
        if (data == null)
            return;
        
        foreach (var handler in _activatedSubscriberList)
        {
            handler(data);
        }
    }

    /// <summary>
    /// Contains compares delegates by target and method, so registering the same method on the same
    /// object twice has no effect.
    /// </summary>
    public void AddLoadHandler(LoadHandler subscription)
    {
        if (_openedSubscriberList.Contains(subscription) == false)
            _openedSubscriberList.Add(subscription);
    }

    public void AddTextViewHandler(TextViewHandler subscription)
    {
        if (_activatedSubscriberList.Contains(subscription) == false)
            _activatedSubscriberList.Add(subscription);
    }
}


public class TabControlLocator
{
    private readonly DteHost _package;
    private TabPageLocator2 _currentTab;

    public TabControlLocator(DteHost package)
    {
        _package = package;
    }

    public TabPageLocator2 CurrentTab
    {
        get
        {
            return _currentTab;
        }
        private set
        {
            _currentTab = value;
        }
    }


    /// <summary>
    /// Sets CurrentTab to a wrapper around the first TabControl under the active control, or null
    /// when there is no active control or no TabControl.
    /// </summary>
    public void UpdateCurrentTab()
    {
        var control = _package.VsEnvironment.ActiveControl;
        if (control == null)
        {
            CurrentTab = null;
            return;
        }

        var descendants = ControlCollector.GetDescendents(control);
        CurrentTab = (from chCtrl in descendants where (chCtrl is TabControl) select new TabPageLocator2(chCtrl as TabControl)).FirstOrDefault();
        return;
    }

    public TabPageLocator2 GetTabForWindow(EnvDTE.Window window)
    {
        // A null window gives null; otherwise the lookup goes by the window's document.
        return (window == null) ? null : GetTabForDocument(window.Document);
    }

    /// <summary>
    /// Builds a new TabPageLocator2 on every call and does not touch CurrentTab.
    /// </summary>
    public TabPageLocator2 GetTabForDocument(EnvDTE.Document document)
    {
        if (document == null)
            return null;

        var controlObject = _package.VsEnvironment.GetDocumentControl(document);
        if (controlObject == null)
            return null;

        var descendants = ControlCollector.GetDescendents(controlObject);
        return (from chCtrl in descendants where (chCtrl is TabControl) select new TabPageLocator2(chCtrl as TabControl)).FirstOrDefault();
    }
}
