/*
 * Connects the add-in to the SQL script editor through the shared AddInContext and its
 * SQLScriptEditorControlManager. PropertyAccessor builds compiled getter delegates for a type's
 * properties once and caches them, so later reads skip reflection. ScriptEditorHooks listens for
 * new documents, attaches by reflection to two events on each editor's text view manager, and
 * passes each firing to the callbacks registered with it. SelectionEventSink registers with the
 * shell's selection monitor as soon as it is built and hands the active code window's last view to
 * its handlers. TabControlLocator finds tab controls under editor controls, and TextViewTracker
 * keeps one command filter per view key until that view is untracked.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.QueryExecution;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

public class PropertyAccessor
{
    public String Name { get; set; }
    public Func<Object, Object> Getter { get; set; }

    /// <summary>
    /// The array is built on the first call for a type and stored in TypeMap. Under a race,
    /// GetOrAdd may run the factory more than once, but only one array is stored and returned.
    /// </summary>
    public static PropertyAccessor[] GetCachedProperties(Type type)
    {
        // GetProperties() without flags returns only public properties. Indexers are dropped
        // because their getters take extra arguments that a Func<Object, Object> cannot pass.
        return TypeMap.GetOrAdd(type, st => st.GetProperties()
                    .Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod(nonPublic: true) != null)
                    .Select(p =>
                    {
                        var propertyType = p.PropertyType;
                        var declaringType = p.DeclaringType;
                        var getGetMethod = p.GetGetMethod(nonPublic: true);

                        // For a property Foo.Bar of type int this builds Func<Foo,int>. Binding
                        // the getter with no target makes it an open instance delegate, whose
                        // argument becomes the instance the property is read from.
                        var funcType = typeof(Func<,>).MakeGenericType(declaringType, propertyType);
                        var deleg = Delegate.CreateDelegate(funcType, getGetMethod); // Being getGetMethod a MethodInfo which is a kind of runtime representation of the method to call

                        // The two type arguments are known only at run time, so the generic helper
                        // has to be closed through reflection rather than called directly.
                        var constructedHelperType = CallInnerDelegateMethodInfo
                            // Now we have a closed-type of the generic Helper-Method
                            .MakeGenericMethod(declaringType, propertyType);

                        // The Helper-method will build us a Func<Object,Object> around our closed Func<Foo,Bar>
                        var func = (Func<Object, Object>)constructedHelperType.Invoke(null, new object[] { deleg });

                        return new PropertyAccessor { Name = p.Name, Getter = func };
                    })
                    .ToArray()
                );
    }

    /// <summary>
    /// The returned lambda casts its argument to TClass, so passing an object of another type
    /// throws InvalidCastException. Value-type results come back boxed.
    /// </summary>
    private static Func<Object, Object> CallInnerDelegate<TClass, TResult>(Func<TClass, TResult> deleg)
    {
        return o => deleg((TClass)o);
    }
    // Keep out from the loop the ConcurrentDictionary and the reflected Static MethodInfo
    private static readonly ConcurrentDictionary<Type, PropertyAccessor[]> TypeMap = new ConcurrentDictionary<Type, PropertyAccessor[]>();
    /// <summary>
    /// The helper is found by its name string, so renaming CallInnerDelegate would leave this null.
    /// </summary>
    private static readonly MethodInfo CallInnerDelegateMethodInfo = typeof(PropertyAccessor).GetMethod("CallInnerDelegate", BindingFlags.Static | BindingFlags.NonPublic);
}

public class ScriptEditorHooks
{
    private AddInContext _page;

    /// <summary>
    /// Callbacks run from OnEditorEvent, in the order they were added.
    /// </summary>
    private List<EditorAction> _documentCreated;

    private List<TextViewAction> _textViewSetFocused;

    /// <summary>
    /// Resolved once here so each new document only pays for the Invoke call.
    /// </summary>
    private MethodInfo _textViewManagerMethod;

    public delegate void EditorAction();
    public delegate void TextViewAction(IVsTextView view);

    public ScriptEditorHooks(AddInContext page)
    {
        _page = page;
        _documentCreated = new List<EditorAction>();
        _textViewSetFocused = new List<TextViewAction>();
        _textViewManagerMethod = typeof(SqlScriptEditorControl).GetMethod("GetTextViewManagerProvider", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        // Only the document-created callback is supplied. The other three slots are passed as
        // null.
        _page.SQLScriptEditorControlManager.Subscribe(null, new DocumentEventSink.DocumentEventArgs(OnDocumentCreated), null, null);
    }

    /// <summary>
    /// Returns false and attaches nothing when the document's control is not a
    /// SqlScriptEditorControl.
    /// </summary>
    private bool OnDocumentCreated(EnvDTE.Document doc)
    {
        Control control = _page.SQLScriptEditorControlManager.GetScriptControl(doc);
        var scriptEditorControl = control as SqlScriptEditorControl;

        if (scriptEditorControl == null)
        {
            return false;
        }

        object textViewManager = _textViewManagerMethod.Invoke(control, null);

        // The event name comes from a resource lookup. When no event of that name exists, this
        // hook is skipped and the other one is still tried.
        EventInfo editorEvent = textViewManager.GetType().GetEvent(ResourceStringLoader.LookupString(37506), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (editorEvent != null)
        {
            // The handler is built for the event's own delegate type, with OnEditorEvent bound to
            // this instance. Binding succeeds only if that delegate's parameters are compatible
            // with (object, EventArgs).
            Delegate handler = Delegate.CreateDelegate(editorEvent.EventHandlerType, this, new EventHandler(OnEditorEvent).Method);
            editorEvent.AddEventHandler(textViewManager, handler);
        }

        EventInfo textViewEvent = textViewManager.GetType().GetEvent(ResourceStringLoader.LookupString(37493), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (textViewEvent != null)
        {
            Delegate handler = Delegate.CreateDelegate(textViewEvent.EventHandlerType, this, new EventHandler(OnTextViewEvent).Method);
            textViewEvent.AddEventHandler(textViewManager, handler);
        }

        return true;
    }

    /// <summary>
    /// An exception thrown by one action stops the actions after it from running.
    /// </summary>
    private void OnEditorEvent(object sender, EventArgs e)
    {
        foreach (EditorAction action in _documentCreated)
        {
            action();
        }
    }

    private void OnTextViewEvent(object sender, EventArgs e)
    {
        // Reads a named field of the sender and expects an ITextSpan. If the value is anything
        // else, or its TextView is not an IVsTextView, the method returns without calling any
        // action.
        var textSpan = sender.GetType().GetField(ResourceStringLoader.LookupString(37458), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sender) as ITextSpan;

        if (textSpan == null)
        {
            return;
        }

        var view = textSpan.TextView as IVsTextView;

        if (view == null)
        {
            return;
        }

        foreach (TextViewAction action in _textViewSetFocused)
        {
            action(view);
        }
    }

    /// <summary>
    /// Duplicates are detected by delegate equality, meaning the same method on the same target, so
    /// adding one delegate twice registers it once.
    /// </summary>
    public void AddAction(EditorAction action)
    {
        if (!_documentCreated.Contains(action))
        {
            _documentCreated.Add(action);
        }
    }

    public void AddTextViewAction(TextViewAction action)
    {
        if (!_textViewSetFocused.Contains(action))
        {
            _textViewSetFocused.Add(action);
        }
    }
}

public class TabControlLocator
{
    private AddInContext _page;

    public TabControlLocator(AddInContext page)
    {
        _page = page;
    }

    public TabPageLocator ActiveTab { get; private set; }

    /// <summary>
    /// Sets ActiveTab to the first TabControl found in ControlTree2.Descendants order. ActiveTab
    /// becomes null when there is no active control or no TabControl beneath it.
    /// </summary>
    public void FindTabControl()
    {
        Control root = _page.SQLScriptEditorControlManager.ActiveControl;

        if (root == null)
        {
            ActiveTab = null;
            return;
        }

        ActiveTab = ControlTree2.Descendants(root)
            .Where(c => c is TabControl)
            .Select(c => new TabPageLocator(c as TabControl))
            .FirstOrDefault();
    }

    public TabPageLocator GetTabForWindow(EnvDTE.Window window)
    {
        if (window == null)
        {
            return null;
        }

        return GetTabForDocument(window.Document);
    }

    /// <summary>
    /// Returns null when the document is null, when it has no script control, or when no TabControl
    /// lies beneath that control.
    /// </summary>
    public TabPageLocator GetTabForDocument(EnvDTE.Document doc)
    {
        if (doc == null)
        {
            return null;
        }

        Control control = _page.SQLScriptEditorControlManager.GetScriptControl(doc);

        if (control == null)
        {
            return null;
        }

        return ControlTree2.Descendants(control)
            .Where(c => c is TabControl)
            .Select(c => new TabPageLocator(c as TabControl))
            .FirstOrDefault();
    }
}

public class ServiceHost
{
    private AddInContext _page;

    public ServiceHost(AddInContext page)
    {
        _page = page;
    }
}

public class SelectionEventSink : IVsSelectionEvents
{
    private AddInContext _page;
    private List<TextViewPredicate> _handlers;
    /// <summary>
    /// This is the cookie the shell returns from AdviseSelectionEvents. It is the value needed to
    /// unadvise this sink later.
    /// </summary>
    public uint AdviseCookie;

    public delegate bool TextViewPredicate(IVsTextView view);

    public SelectionEventSink(AddInContext page)
    {
        _page = page;
        _handlers = new List<TextViewPredicate>();
        AdviseCookie = ShellServices.MonitorSelection.AdviseSelectionEvents(this);
    }

    /// <summary>
    /// Command UI context changes are acknowledged with S_OK and otherwise ignored.
    /// </summary>
    public int OnCmdUIContextChanged(uint dwCmdUICookie, int fActive)
    {
        return VSConstants.S_OK;
    }

    public int OnElementValueChanged(uint elementid, object varValueOld, object varValueNew)
    {
        return VSConstants.S_OK;
    }

    /// <summary>
    /// Acts only when a new selection container exists and the active control is an IVsCodeWindow
    /// with a last active view. The handlers' boolean results are not used.
    /// </summary>
    public int OnSelectionChanged(IVsHierarchy pHierOld, uint itemidOld, IVsMultiItemSelect pMISOld, ISelectionContainer pSCOld, IVsHierarchy pHierNew, uint itemidNew, IVsMultiItemSelect pMISNew, ISelectionContainer pSCNew)
    {
        if (pSCNew == null)
        {
            return VSConstants.S_OK;
        }

        Control control = _page.SQLScriptEditorControlManager.ActiveControl;

        if (control is IVsCodeWindow)
        {
            IVsTextView view;
            (control as IVsCodeWindow).GetLastActiveView(out view);

            if (view != null)
            {
                foreach (TextViewPredicate handler in _handlers)
                {
                    handler(view);
                }
            }
        }

        return VSConstants.S_OK;
    }

    /// <summary>
    /// Unlike ScriptEditorHooks, this does not check for duplicates, so a handler added twice runs
    /// twice per selection change.
    /// </summary>
    public void AddHandler(TextViewPredicate handler)
    {
        _handlers.Add(handler);
    }
}

public class TextViewTracker
{
    private AddInContext _page;
    /// <summary>
    /// Holds at most one filter per key returned by ArgumentFormatter.GetViewKey.
    /// </summary>
    private Dictionary<int, TextViewCommandFilter> _textViewThreadSafeDictionary;

    public TextViewTracker(AddInContext page)
    {
        _page = page;
        _textViewThreadSafeDictionary = new Dictionary<int, TextViewCommandFilter>();
    }

    /// <summary>
    /// Returns true only when a new TextViewCommandFilter was created. It returns false for a null
    /// view or a key that is already tracked.
    /// </summary>
    public bool TrackView(IVsTextView view)
    {
        if (view == null)
        {
            return false;
        }

        int keyCode = ArgumentFormatter.GetViewKey(view);

        if (_textViewThreadSafeDictionary.ContainsKey(keyCode))
        {
            return false;
        }

        var newTextView = new TextViewCommandFilter(view);
        _textViewThreadSafeDictionary.Add(keyCode, newTextView);
        return true;
    }

    public bool UntrackView(IVsTextView view)
    {
        if (view == null)
        {
            return false;
        }

        int keyCode = ArgumentFormatter.GetViewKey(view);

        if (!_textViewThreadSafeDictionary.ContainsKey(keyCode))
        {
            return false;
        }

        // The filter is fetched before removal so it can still be disconnected after it leaves the
        // dictionary.
        TextViewCommandFilter removedTextView = _textViewThreadSafeDictionary[keyCode];
        _textViewThreadSafeDictionary.Remove(keyCode);
        removedTextView.Disconnect();
        return true;
    }
}
