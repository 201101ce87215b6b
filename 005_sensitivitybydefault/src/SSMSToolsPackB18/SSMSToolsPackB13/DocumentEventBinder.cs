/*
 * Keeps one DocumentSubscription per Subscribe call, each built from an EnvDTE DocumentEvents
 * source and four caller delegates. The binder holds every subscription in a list for its own
 * lifetime, so each one stays referenced after Subscribe returns. Inside a subscription, each
 * private method forwards its arguments to one stored delegate only when that delegate is
 * non-null, so any handler may be left out.
 */
using EnvDTE;
using System.Collections.Generic;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class DocumentEventBinder
{
   /// <summary>
   /// Only Subscribe adds to this list and no member here removes entries, so it grows by one per
   /// call.
   /// </summary>
   private List<DocumentSubscription> subscriptions = default;
    public DocumentEventBinder()
    {
        subscriptions = new List<DocumentSubscription>();
    }
    public void Subscribe(DocumentEvents documentEvents, DocumentOpeningHandler objectDocumentSaved, DocumentCheckHandler objectDocumentActivated, DocumentCheckHandler objectDocumentClosing, DocumentCheckHandler objectDocumentOpened)
    {
        // The handlers reach the DocumentSubscription constructor in the order they were received.
        DocumentSubscription subscription = new DocumentSubscription(documentEvents, objectDocumentSaved, objectDocumentActivated, objectDocumentClosing, objectDocumentOpened);
        this.subscriptions.Add(subscription);
    }

    /// <summary>
    /// The bool result is discarded by every invoker below.
    /// </summary>
    public delegate bool DocumentCheckHandler(Document document);

    public delegate bool DocumentOpeningHandler(string documentPath, bool readOnly);

    private partial class DocumentSubscription
    {
        private DocumentEvents documentEvents = default;

        private DocumentCheckHandler firstCheckHandler = default;

        private DocumentOpeningHandler openingHandler = default;

        private DocumentCheckHandler secondCheckHandler = default;

        private DocumentCheckHandler thirdCheckHandler = default;

        /// <summary>
        /// The null check lets a subscription have no opening handler; the handler's bool result is
        /// not used.
        /// </summary>
        private void OnDocumentOpening(string documentPath, bool readOnly)
        {
            if (this.openingHandler != null)
            {
                this.openingHandler(documentPath, readOnly);
            }
        }

        /// <summary>
        /// Same guard as the other invokers: a null handler makes the call a no-op.
        /// </summary>
        private void InvokeThirdCheck(Document document)
        {
            if (this.thirdCheckHandler != null)
            {
                this.thirdCheckHandler(document);
            }
        }

        private void InvokeSecondCheck(Document document)
        {
            if (this.secondCheckHandler != null)
            {
                this.secondCheckHandler(document);
            }
        }

        private void InvokeFirstCheck(Document document)
        {
            if (this.firstCheckHandler != null)
            {
                this.firstCheckHandler(document);
            }
        }
    }
}
