/*
 * Wraps the SSMS and Visual Studio shell so the add-in can move between DTE windows and documents
 * and the shell's IVsWindowFrame objects. A document's frame is found through the running document
 * table, and its DocView control is the source for text views, WPF views and connection data.
 * Connection data comes from SqlScriptEditorControl directly or, for other controls, through
 * reflection. New script windows are opened through IScriptFactory. The constructor hooks window
 * activation so that context command bar items follow whether the focused window has a document.
 * CommandEventRegistry pairs DTE command events with before/after delegates and holds each pairing
 * in a list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using EnvDTE;
using System.Data.SqlClient;
#endregion


/// <summary>
/// Needs an AddInConnector whose Dte2, CommandBridge and LogWriter are usable, because the
/// constructor and the activation handler use them directly.
/// </summary>
public class ScriptWindowManager
{
    private DocumentEventBroker documentEventWatcher;
    private WindowEventBroker windowEventWatcher;
    private AddInConnector connector;
    /// <summary>
    /// Static, so every constructor call overwrites it and the most recently constructed instance
    /// decides what MainWindow returns.
    /// </summary>
    private static Window mainWindow;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="connector"></param>
    public ScriptWindowManager(AddInConnector connector)
    {
        this.connector = connector;

        // The document broker is created here but only gets subscriptions when
        // SubscribeDocumentEvents is called later.
        this.documentEventWatcher = new DocumentEventBroker();
        mainWindow = connector.Dte2.MainWindow;

        // Must be assigned before the SubscribeWindowEvents call below, which forwards to this
        // broker. Both predicates are passed as null, so OnWindowActivated receives every
        // activation.
        this.windowEventWatcher = new WindowEventBroker();

        //関数呼び出し
        this.SubscribeWindowEvents(null, null, this.OnWindowActivated);
    }


    /// <summary>
    /// 必要に応じてエディタに合わせてコマンドバーの項目を有効化・無効化する
    /// </summary>
    /// <param name="newWindow"></param>
    /// <param name="lastWindow"></param>
    private void OnWindowActivated(Window newWindow, Window lastWindow)
    {
        // CommandBar control collections are COM collections indexed from 1, so the loop below
        // runs from 1 through Count inclusive.
        bool hasDocument = newWindow.Document != null;

        // ウィンドウ内のすべてコントロールに対して
        for (int i = 1; i <= connector.CommandBridge.ContextBar.Controls.Count; i++)
        {
            // コマンドコントロールを取得
            var c = connector.CommandBridge.ContextBar.Controls[i];

            // The control captioned "A" stays enabled in every window. All other context bar items
            // are usable only when the activated window holds a document, so tool windows disable
            // them.
            if (c.Caption == "A")
            {
                c.Enabled = true;
            }
            else
            {
                c.Enabled = hasDocument;
            }
        }
        if (hasDocument)
        {
            // GetDocumentTextView yields null when the document's view is not an IVsCodeWindow,
            // and in that case null is what gets registered.
            IVsTextView ivstv = this.GetDocumentTextView(newWindow.Document);
            connector.LogWriter.RegisterView(ivstv);
        }
    }


    /// <summary>
    /// VS全般的なイベント時に呼び出される
    /// </summary>
    /// <param name="firstCallback"></param>
    /// <param name="secondCallback"></param>
    /// <param name="sink"></param>
    public void SubscribeWindowEvents(WindowEventBroker.WindowPredicate firstCallback, WindowEventBroker.WindowPredicate secondCallback, WindowEventBroker.WindowFocusHandler sink)
    {
        // Passing null to get_WindowEvents asks DTE for events from all windows rather than from
        // one window.
        WindowEvents events = connector.Dte2.Events.get_WindowEvents(null);
        this.windowEventWatcher.Subscribe(events, firstCallback, secondCallback, sink);
    }


    /// <summary>
    /// Same pattern as SubscribeWindowEvents, but here the sink comes first and the three
    /// predicates follow. They are forwarded to the broker in that same order.
    /// </summary>
    public void SubscribeDocumentEvents(DocumentEventBroker.DocumentStateHandler sink, DocumentEventBroker.DocumentPredicate firstCallback, DocumentEventBroker.DocumentPredicate secondCallback, DocumentEventBroker.DocumentPredicate thirdCallback)
    {
        // A null filter gives document events for every document.
        EnvDTE.DocumentEvents events = connector.Dte2.Events.get_DocumentEvents(null);
        this.documentEventWatcher.Subscribe(events, sink, firstCallback, secondCallback, thirdCallback);
    }


    /// <summary>
    /// Null until the first ScriptWindowManager has been constructed.
    /// </summary>
    public static Window MainWindow
    {
        get { return ScriptWindowManager.mainWindow; }
    }


    /// <summary>
    /// A window with no Document yields null, because GetDocumentFrame returns null for a null
    /// document.
    /// </summary>
    public IVsWindowFrame GetWindowFrame(Window window)
    {
        return this.GetDocumentFrame(window.Document);
    }



    /// <summary>
    /// VSシェルを使ってドキュメントのフレームを取得する
    /// </summary>
    /// <param name="document"></param>
    public IVsWindowFrame GetDocumentFrame(Document document)
    {
        IVsWindowFrame ivswf = null;

        try
        {
            // Checked inside the try so that every exit path still goes through the single return
            // below.
            if (document == null) return null;

            // The frame lookup needs the full moniker. Document.Path holds the folder and Name
            // holds the file name, so a Path of "q\" and a Name of "a.sql" give "q\a.sql".
            string fileName = Path.Combine(document.Path, document.Name);

            IVsUIHierarchy hier;
            uint itemId;


            // IsDocumentOpen fills ivswf only when the file is open in its primary logical view.
            // Otherwise the frame stays null, so callers must treat null as "not open".
            bool isOpen = VsShellUtilities.IsDocumentOpen(
                (System.IServiceProvider)ServiceCache.ServiceProvider,
                fileName,
                VSConstants.LOGVIEWID_Primary,
                out hier, out itemId, out ivswf);

        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed, so callers only ever see a frame or null.
            TraceLogger.LogException("IDEWrapper.GetFrameFromDocument:", ex.Message, ex);
        }

        return ivswf;
    }


    /// <summary>
    /// VSが「ドキュメント付きウィンドウ」(VS言語用エディタの時)
    /// のプロパティを持つかどうかを判別
    /// </summary>
    /// <param name="window"></param>
    public bool IsWindowFlagSet(Window window)
    {
        object obj = null;
        // If the window has no frame, obj stays null and Convert.ToBoolean(null) returns false.
        // The result is therefore the frame's pinned state, or false.
        this.GetWindowFrame(window)?.GetProperty((int)__VSFPROPID5.VSFPROPID_IsPinned, out obj);

        return Convert.ToBoolean(obj);
    }

    public int SetWindowFlag(Window window)
    {
        // Pins the window's frame and returns the HRESULT from SetProperty. It expects a window
        // whose document is open in a frame.
        return this.GetWindowFrame(window).SetProperty((int)__VSFPROPID5.VSFPROPID_IsPinned, true);
    }

    /// <summary>
    /// オブジェクトエクスプローラのコネクション情報を取得する
    /// </summary>
    /// <param name="frame"></param>
    /// <returns></returns>
    public UIConnectionInfo ReadConnectionInfo(IVsWindowFrame frame)
    {
        // Each step of the chain frame → DocView control → SelectedNodeConnectionInfo property
        // returns null as soon as one link is missing.
        switch (frame != null)
        {
            case false: return null;
            default:

                object obj;
                frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out obj);

                Control control = obj as Control;
                switch (control)
                {
                    case null:
                        return null;
                    default:
                        // The property is looked up by name on the control's runtime type, so any
                        // control type that exposes a public SelectedNodeConnectionInfo works. A
                        // value that is not a UIConnectionInfo becomes null through the "as" cast.
                        PropertyInfo prop = control.GetType().GetProperty("SelectedNodeConnectionInfo");
                        switch (prop)
                        {
                            case null: return null;
                            default: return prop.GetValue(control, null) as UIConnectionInfo;
                        }
                }
        }
    }


    /// <summary>
    /// オブジェクトエクスプローラのコネクション情報を取得する
    /// </summary>
    /// <param name="window"></param>
    /// <returns></returns>
    public UIConnectionInfo GetWindowConnectionInfo(Window window)
    {
        return this.ReadConnectionInfo(this.GetWindowFrame(window));
    }



    /// <summary>
    /// アクティブなウィンドウに対して使用可能なクエリウィンドウならその情報を取得する
    /// </summary>
    /// <returns></returns>
    public UIConnectionInfo CurrentConnectionInfo
    {
        get
        {
            // Uses the control of the current document frame (selection element 2), not the frame
            // of a specific window.
            Control obj = this.FrameControl;

            switch (obj)
            {
                case null: return null;
            }

            // The typed path applies only to SSMS's own SQL editor control. Any other control
            // falls through to the reflection path below, which applies the same rule.
            SqlScriptEditorControl editor = obj as SqlScriptEditorControl;

            switch (editor != null)
            {
                case true:
                    // create new connections are stored in the ConnectionInfoList
                    // for only one (original) connection we keep existing behavior and use the Connection object for backward compatibility
                    // otherwise using Connection property requires authentication of all connections in the ConnectionInfoList
                    switch (editor.ConnectionInfoList != null && editor.ConnectionInfoList.Count > 1)
                    {
                        case true: return null;
                        default: return editor.Connection;
                    }
            }

            // Without a public Connection property the control is not treated as a query window.
            PropertyInfo connectionProp = obj.GetType().GetProperty("Connection");
            switch (connectionProp)
            {
                case null: return null;
            }

            // ConnectionInfoList is optional. When it is absent, or its value is not a
            // List<UIConnectionInfo>, the count check is skipped and Connection is returned.
            PropertyInfo listProp = obj.GetType().GetProperty("ConnectionInfoList");
            switch (listProp != null)
            {
                case true:
                    var list = listProp.GetValue(obj, null) as List<UIConnectionInfo>;
                    // With 2 entries the result is null. With 0 or 1 entries, or a null list,
                    // execution continues to read Connection.
                    switch (list != null && list.Count > 1)
                    {
                        case true: return null;
                    }
                    break;
            }

            return connectionProp.GetValue(obj, null) as UIConnectionInfo;
        }
    }


    /// <summary>
    /// アクティブなウィンドウに対して使用可能なクエリウィンドウならその情報を取得する
    /// </summary>
    /// <returns></returns>
    public UIConnectionGroupInfo ConnectionGroup
    {
        get
        {
            // Unlike CurrentConnectionInfo, this has no reflection fallback and returns the whole
            // group even when it holds a single connection.
            SqlScriptEditorControl editor = this.FrameControl as SqlScriptEditorControl;
            switch (editor)
            {
                case null:
                    return null;
                default:
                    return editor.ConnectionInfoList;
            }
        }
    }



    /// <summary>
    /// アクティブなウィンドウに対して使用可能なクエリウィンドウならその情報を取得する
    /// </summary>
    /// <param name="window"></param>
    /// <returns></returns>
    public IDbConnection GetWindowConnection(Window window)
    {
        // Reads the given window's document control rather than the active frame, so it works for
        // windows that are not focused.
        Control ctrl = this.GetDocumentControl(window.Document);

        switch (ctrl)
        {
            case null: return null;
        }

        // Reads the non-public instance field connectionInfo on the control's runtime type.
        FieldInfo fi = ctrl.GetType().GetField("connectionInfo",
            BindingFlags.NonPublic | BindingFlags.Instance);

        switch (fi)
        {
            case null:
                return null;
            default:

                // The field's value must implement ICloneable to be used. Any other value gives
                // null.
                ICloneable obj = fi.GetValue(ctrl) as ICloneable;

                switch (obj != null)
                {
                    case true:
                        // The connection string is read from a non-public ConnectionString field
                        // of the stored object. Connect Timeout=0 makes SqlConnection wait without
                        // limit when opening. The connection is returned unopened.
                        return new SqlConnection(
                            obj.GetType().GetField("ConnectionString",
                                BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj).ToString() +
                                    ";Connect Timeout=0");

                    default:
                        return null;
                }
        }
    }

    /// <summary>
    /// "GUIで行われるであろう"新しいウィンドウの作成処理
    /// 引数のログイン情報でログインを試みる
    /// 新規に開くクエリウィンドウがもし既存のものと重複しているなら、
    /// それをそのままアクティベートする
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="connectionInfo"></param>
    public Window OpenScriptWindow(string filePath, UIConnectionInfo connectionInfo)
    {
        // Matches an already open document by FullName with an exact, case-sensitive string
        // comparison. A match is activated and returned without creating anything.
        foreach (Document doc in connector.Dte2.Documents)
        {
            switch (doc.FullName == filePath)
            {
                case true:
                    doc.ActiveWindow.Activate();
                    return doc.ActiveWindow;
            }
        }

        IScriptFactory factory = VsServices.ScriptFactory;
        switch (factory != null)
        {
            case false: return null;
        }

        // 再利用できるExplorerWindowを積極的に再利用する
        OpenFileModeEnum backup = factory.OpenFileMode;
        // Only a call without connection info switches the factory to ReuseExisting. With
        // connection info, the factory's current mode is used unchanged.
        switch (connectionInfo == null)
        {
            case true:
                factory.OpenFileMode = OpenFileModeEnum.ReuseExisting;
                break;
        }

        try
        {
            // ここで初めてウィンドウが開く
            factory.CreateNewScript(filePath, connectionInfo, null);
        }
        catch
        {
            // Rethrows the original exception. The catch adds nothing, and the finally still runs.
            throw;
        }
        finally
        {
            // Restores the factory mode even when CreateNewScript throws, so the shared factory
            // setting does not leak into later opens.
            factory.OpenFileMode = backup;
        }

        // The new window is taken to be the active document's window once CreateNewScript returns.
        // With no active document the result is null.
        switch (connector.Dte2.ActiveDocument != null)
        {
            case false:
                return null;
            default:

                var active = connector.Dte2.ActiveDocument.ActiveWindow;

                switch (active != null)
                {
                    case true:
                        active.Activate();
                        break;
                }

                return active;
        }

    }


    /// <summary>
    /// コネクション情報をもとに、"GUIで行われるであろう"新しいウィンドウの作成処理
    /// </summary>
    /// <param name="connectionInfo"></param>
    public Window CreateBlankScriptWindow(UIConnectionInfo connectionInfo)
    {
        IScriptFactory factory = VsServices.ScriptFactory;
        switch (factory)
        {
            case null:
                return null;
            default:
                // The returned editor is not used. The window is again taken from whatever
                // document is active afterwards.
                var editor = factory.CreateNewBlankScript(ScriptType.Sql, connectionInfo, null);
                switch (connector.Dte2.ActiveDocument != null)
                {
                    case true:
                        var window = connector.Dte2.ActiveDocument.ActiveWindow;

                        switch (window != null)
                        {
                            case true:
                                window.Activate();
                                break;
                        }

                        return window;
                    default: return null;
                }
        }
    }


    /// <summary>
    /// アクティブなウィンドウのコネクション情報で
    /// "GUIで行われるであろう"新しいファイルの作成処理を行う
    /// </summary>
    public Window GetCurrentScriptWindow()
    {
        // Does not return an existing window. It always opens a new blank SQL script, carrying
        // over the active window's connection when the factory reports one. A null factory gives
        // null.
        IScriptFactory factory = VsServices.ScriptFactory;

        switch (factory != null)
        {
            case false: return default;
            default:
                switch (factory.CurrentlyActiveWndConnectionInfo != null)
                {
                    case false:
                        return this.CreateBlankScriptWindow(null);
                    default:
                        return this.CreateBlankScriptWindow(factory.CurrentlyActiveWndConnectionInfo.UIConnectionInfo);
                }
        }

    }


    /// <summary>
    /// ツールウィンドウフレームのIVsWindowFrame取得用
    /// </summary>
    public IVsWindowFrame CurrentWindowFrame
    {
        get
        {
            switch (VsServices.MonitorSelection != null)
            {
                case true:
                    object obj;
                    // Element 2 is SEID_DocumentFrame in VSSELELEMID, so this is the active
                    // document frame even while a tool window has focus.
                    VsServices.MonitorSelection.GetCurrentElementValue(2, out obj);
                    return obj as IVsWindowFrame;

                default: return null;
            }
        }
    }


    /// <summary>
    /// ツールウィンドウフレームのIVsWindowFrame取得用
    /// </summary>
    public IVsWindowFrame ActiveWindowFrame
    {
        get
        {
            switch (VsServices.MonitorSelection != null)
            {
                case true:
                    object obj;
                    // Element 1 is SEID_WindowFrame, the frame with focus, which may be a tool
                    // window such as Object Explorer.
                    VsServices.MonitorSelection.GetCurrentElementValue(1, out obj);
                    return obj as IVsWindowFrame;

                default: return null;
            }
        }
    }

    /// <summary>
    /// 現在処理中のドキュメントフレームを取得する
    /// </summary>
    public Control FrameControl
    {
        get
        {
            switch (this.CurrentWindowFrame)
            {
                // The frame is fetched a second time for GetProperty, so the selection service is
                // queried twice. A DocView that is not a WinForms Control yields null.
                case var prop when prop != null:
                    object obj;
                    this.CurrentWindowFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out obj);
                    return obj as Control;
                default: return null;
            }
        }
    }


    /// <summary>
    /// 現在処理中のドキュメントフレームをテキストビューで取得する
    /// </summary>
    public IVsTextView ActiveTextView
    {
        get
        {
            var control = this.FrameControl;

            IVsTextView textView = null;

            switch (control)
            {
                // Returns a view only when the DocView control is also an IVsCodeWindow.
                // GetLastActiveView picks the pane used most recently when the editor is split.
                case var _ when control is IVsCodeWindow:
                    (control as IVsCodeWindow).GetLastActiveView(out textView);
                    break;

            }

            return textView;
        }
    }


    /// <summary>
    /// 現在処理中のドキュメントフレームからStatusStripコントロールを取得する (VSはUserControlを使ってMDIを展開するので必須っぽい)
    /// </summary>
    public StatusStrip StatusBar
    {
        // Only direct children of the frame control are searched, and the first StatusStrip is
        // returned. Nested strips are not found, and a missing frame or strip gives null.
        get { return this.FrameControl is Control frame ? Enumerable.FirstOrDefault(Enumerable.OfType<StatusStrip>(frame.Controls)) : null; }
    }


    /// <summary>
    /// テキストビューからドキュメントを取得する
    /// </summary>
    public Document FindDocumentByTextView(IVsTextView textView)
    {
        // Walks every open document and compares, by reference, each code window's last active
        // view with the given view. A view that is not its window's last active pane is therefore
        // not matched.
        var view = textView;
        object obj = null;

        switch (view != null)
        {
            case false: break;
            default:
                try
                {
                    foreach (Document doc in connector.Dte2.Documents)
                    {

                        // Documents without a frame are skipped rather than stopping the search.
                        var frame = this.GetDocumentFrame(doc);

                        switch (frame != null)
                        {
                            case true:
                                frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out obj);

                                switch (obj is IVsCodeWindow)
                                {
                                    case true:

                                        IVsTextView dview;
                                        (obj as IVsCodeWindow).GetLastActiveView(out dview);

                                        switch (view == dview)
                                        {
                                            case true:
                                                return doc;
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                }
                catch
                {
                    // COM特有の例外を拾う 
                }
                // An exception during the walk ends the search, and the method returns null.
                break;
        }

        return null;
    }


    /// <summary>
    /// ドキュメントからコントロールを取得する
    /// </summary>
    /// <param name="document"></param>
    public Control GetDocumentControl(Document document)
    {
        // The frame must be the concrete WindowFrame class from the window management assembly.
        // Other IVsWindowFrame implementations give null here.
        WindowFrame frame = this.GetDocumentFrame(document) as WindowFrame;
        switch (frame)
        {
            case null:
                return null;

            default:
                Object obj;
                frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out obj);

                return obj as Control;
        }
    }


    /// <summary>
    /// ドキュメントからテキストビューを取得する
    /// </summary>
    /// <param name="document"></param>
    public IVsTextView GetDocumentTextView(Document document)
    {
        var control = this.GetDocumentControl(document);
        IVsTextView textView = null;

        switch (control)
        {
            // Mirrors ActiveTextView but starts from a given document instead of the current
            // document frame.
            case var _ when control is IVsCodeWindow:
                (control as IVsCodeWindow).GetLastActiveView(out textView);
                break;

        }

        return textView;
    }


    /// <summary>
    /// カスタムエディタのコントロールからドキュメントを取得する
    /// </summary>
    /// <param name="control"></param>
    public Document FindDocumentByControl(Control control)
    {
        switch (control == null)
        {
            case true:
                return default;
            default:

                try
                {
                    foreach (Document doc in connector.Dte2.Documents)
                    {
                        var frame = this.GetDocumentFrame(doc);

                        switch (frame != null)
                        {
                            case true:

                                object ctrl;
                                frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out ctrl);

                                // ctrl is typed as object, so == compares references. Only the
                                // identical control instance matches.
                                switch (ctrl == control)
                                {
                                    case true:
                                        return doc;
                                }
                                break;
                        }
                    }
                }
                catch
                {
                }

                // Reached when no document's DocView is the given control, or when the loop threw.
                // Both cases return null.
                break;
        }

        return default;
    }



    /// <summary>
    /// テキストビューからWPFテキストビューを取得する
    /// </summary>
    /// <param name="textView"></param>
    public IWpfTextView GetWpfTextView2(IVsTextView textView)
    {
        // Goes through the MEF component model to the editor adapters service, which maps the
        // legacy IVsTextView to its WPF view.
        return (ServiceCache.ServiceProvider.GetService(
                typeof(SComponentModel)) as IComponentModel).GetService<IVsEditorAdaptersFactoryService>().GetWpfTextView(textView);
    }
}



[ComVisible(false)]
public partial class CommandEventRegistry
{
    /// <summary>
    /// The ref parameters let a subscriber replace the command's in and out arguments and set
    /// cancelDefault.
    /// </summary>
    public delegate void CommandBeforeExecuteHandler(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault);
    public delegate void CommandAfterExecuteHandler(string guid, int id, ref object customIn, ref object customOut);
    /// <summary>
    /// Each adapter stays referenced here, together with the CommandEvents object it holds, for as
    /// long as the registry lives.
    /// </summary>
    private List<CommandEventRegistry.CommandEventHandler> handlers;

    public CommandEventRegistry()
    {
        this.handlers = new List<CommandEventRegistry.CommandEventHandler>();
    }



    /// <summary>
    /// Every call adds a new adapter, and duplicates are not checked, so registering the same
    /// delegates twice makes them run twice per command.
    /// </summary>
    public void AddSubscription(CommandEvents commandEvents, CommandEventRegistry.CommandBeforeExecuteHandler beforeExecute, CommandEventRegistry.CommandAfterExecuteHandler afterExecute)
    {
        var adapter = new CommandEventRegistry.CommandEventHandler(commandEvents, beforeExecute, afterExecute);
        this.handlers.Add(adapter);
    }



    private partial class CommandEventHandler
    {
        private CommandEvents commandEvents;
        private CommandEventRegistry.CommandBeforeExecuteHandler beforeExecuteHandler;
        private CommandEventRegistry.CommandAfterExecuteHandler afterExecuteHandler;



        /// <summary>
        /// Matches the shape of the DTE BeforeExecute event. customIn and customOut are passed by
        /// ref as local copies, so only cancelDefault reaches the caller, and setting it to true
        /// suppresses the command's default action.
        /// </summary>
        private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
        {
            switch (this.beforeExecuteHandler != null)
            {
                case true:
                    this.beforeExecuteHandler(guid, id, ref customIn, ref customOut, ref cancelDefault);
                    break;
            }
        }


        /// <summary>
        /// Same forwarding as OnBeforeExecute, minus cancellation. A null handler makes the event a
        /// no-op.
        /// </summary>
        private void OnAfterExecute(string guid, int id, object customIn, object customOut)
        {
            switch (this.afterExecuteHandler != null)
            {
                case true:
                    this.afterExecuteHandler(guid, id, ref customIn, ref customOut);
                    break;
            }
        }
    }
}
