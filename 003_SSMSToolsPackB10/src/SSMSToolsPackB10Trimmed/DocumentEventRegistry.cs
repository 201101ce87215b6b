/*
 * Stores document subscriptions, each pairing a DTE DocumentEvents source with up to four optional
 * handlers for closing, opening, saving and saved notifications. ScriptWindowManager adds one
 * subscription per SubscribeDocumentEvents call. The Call methods forward a notification to the
 * matching handler only when one is set, and discard the bool it returns.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EnvDTE;

[ComVisible(false)]
public partial class DocumentEventRegistry
{
    private List<DocumentSubscription> _commandHooks;

    public DocumentEventRegistry()
    {
        _commandHooks = new List<DocumentSubscription>();
    }

    // Event handling delegates
    public delegate bool DocumentBeforeSaveHandler(string guid, bool cancelDefault);
    /// <summary>
    /// The bool result is never read by the Call methods below, so returning false cannot veto
    /// anything.
    /// </summary>
    public delegate bool DocumentQueryHandler(Document theDocument);

    /// <summary>
    /// Parameters are taken in the order before, open, save, saveAs. ScriptWindowManager passes its
    /// closing, opened, saving and saved handlers in that same order.
    /// </summary>
    public void AddDocumentSubscription(DocumentEvents eventProvider, DocumentBeforeSaveHandler beforeHandler, DocumentQueryHandler openHandler, DocumentQueryHandler saveHandler, DocumentQueryHandler saveAsHandler)
    {
        var hook = new DocumentSubscription(eventProvider, beforeHandler, openHandler, saveHandler, saveAsHandler);
        _commandHooks.Add(hook);
    }

    private partial class DocumentSubscription
    {
        private EnvDTE.DocumentEvents _sourceEvents;
        private DocumentQueryHandler _openHandler;
        private DocumentBeforeSaveHandler _closingHandler;
        private DocumentQueryHandler _savingHandler;
        private DocumentQueryHandler _savedHandler;

        /// <summary>
        /// cancelDefault is passed by value and the handler's result is ignored, so nothing the
        /// handler decides reaches the caller.
        /// </summary>
        private void CallClosingHandler(string guid, bool cancelDefault)
        {
            if (_closingHandler != null)
                _closingHandler(guid, cancelDefault);
        }

        /// <summary>
        /// Forwards to the saved handler, not to a separate save-as handler.
        /// </summary>
        private void CallSaveAsHandler(Document inputDocument)
        {
            if (_savedHandler != null)
                _savedHandler(inputDocument);
        }

        private void CallSavingHandler(Document inputDocument)
        {
            if (_savingHandler != null)
                _savingHandler(inputDocument);
        }

        private void CallOpenHandler(Document inputDocument)
        {
            if (_openHandler != null)
                _openHandler(inputDocument);
        }
    }
}
