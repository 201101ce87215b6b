/*
 * Relays two events from the command pane of SQL script editor windows to registered callbacks.
 * The constructor resolves a method on SqlScriptEditorControl and passes AddEventOnExecutionStart
 * as the second argument to SolutionEvents.c. For each document it receives,
 * AddEventOnExecutionStart invokes that method on the window to get the pane and attaches handlers
 * to two of the pane's events found by reflection. The first event runs every ReadyHandler with no
 * arguments. The second reads a text span from its sender and runs every ViewHandler with the
 * span's IVsTextView.
 */
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Collections.Generic;
using System.Reflection;
using EnvDTE;
using System.Windows.Forms;

/// <summary>
/// Hooks the execution events of SQL script editor windows
/// </summary>
public class ScriptEditorHooks
    {
        private VisualStudioAddIn _SSMSdteInstance;
        private List<ReadyHandler> _ExecutionStartNotifiers;
        private List<ViewHandler> _ExecutionEndNotifiers;
        private MethodInfo QueryExecutionMethodInfo;

        public delegate void ReadyHandler();

        public delegate void ViewHandler(IVsTextView view);

        public ScriptEditorHooks(VisualStudioAddIn pSSMSdteInstance)
        {
            _SSMSdteInstance = pSSMSdteInstance;
            // Invoked later on the editor window with no arguments; its return value is the object
            // whose events are hooked.
            QueryExecutionMethodInfo = typeof(Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl).GetMethod(StringConstants.fe(21627), (BindingFlags)IntConstants.fi(25));
            _ExecutionStartNotifiers = new List<ReadyHandler>();
            _ExecutionEndNotifiers = new List<ViewHandler>();
            _SSMSdteInstance.SolutionEvents.c(null, (document) => AddEventOnExecutionStart(document), null, null);
        }

        private bool AddEventOnExecutionStart(Document pDocument)
        {
            var activeWindow = _SSMSdteInstance.SolutionEvents.o(pDocument);

            // Windows that are not SQL script editors get no handlers, and false is returned.
            if (!(activeWindow is Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl))
            {
                return false;
            }

            var commandsPane = QueryExecutionMethodInfo.Invoke(activeWindow, null);

            var beginEventInfo = commandsPane.GetType().GetEvent(StringConstants.fe(21504), (BindingFlags)IntConstants.fi(14));
            // If the pane's runtime type lacks the event, this hook is skipped without error and
            // the other is still tried.
            if (beginEventInfo != null)
            {
                // CreateDelegate binds this instance method to the event's own handler type, which
                // need not be EventHandler, as long as the signatures are compatible.
                var beginEvent = Delegate.CreateDelegate(beginEventInfo.EventHandlerType, this, new EventHandler(OnExecutionComplete).Method);
                beginEventInfo.AddEventHandler(commandsPane, beginEvent);
            }

            var endEventInfo = commandsPane.GetType().GetEvent(StringConstants.fe(21547), (BindingFlags)IntConstants.fi(14));
            if (endEventInfo != null)
            {
                var endEvent = Delegate.CreateDelegate(endEventInfo.EventHandlerType, this, new EventHandler(OnExecutionCompleteEvent).Method);
                endEventInfo.AddEventHandler(commandsPane, endEvent);
            }
            return true;
        }

        private void OnExecutionComplete(object sender, EventArgs e)
        {
            // Callbacks run in registration order; an exception from one stops the ones after it.
            foreach (var exNotifier in _ExecutionStartNotifiers)
            {
                exNotifier.Invoke();
            }
        }

private void OnExecutionCompleteEvent(object sender, EventArgs e)
        {
            // The span is read from a field of the sender located by reflection; the handler
            // returns quietly when the value is not an ITextSpan or its TextView is not an
            // IVsTextView.
            var spanInfo = sender.GetType().GetField(StringConstants.fe(21552), (BindingFlags)IntConstants.fi(25)).GetValue(sender) as Microsoft.SqlServer.Management.QueryExecution.ITextSpan;
            if (spanInfo == null)
                return;

            var view = spanInfo.TextView as IVsTextView;
            if (view == null)
                return;

            foreach(var exNotifier in _ExecutionEndNotifiers)
            {
                exNotifier.Invoke(view);
            }
        }

/// <summary>
/// Handlers that get notified with the text view of the script
/// </summary>
        public void AddViewHandler(ViewHandler pExecutionrNotifier)
        {
            // Contains compares delegates by method and target, so the same method on the same
            // object is registered only once.
            if(!_ExecutionEndNotifiers.Contains(pExecutionrNotifier))
            _ExecutionEndNotifiers.Add(pExecutionrNotifier);
        }
        /// <summary>
        /// Handlers that get notified without arguments
        /// </summary>
        public void AddReadyHandler(ReadyHandler pExecutionrNotifier)
        {
            if (!_ExecutionStartNotifiers.Contains(pExecutionrNotifier))
                _ExecutionStartNotifiers.Add(pExecutionrNotifier);
        }
    }
