/*
 * Routes EnvDTE document events to caller-supplied delegates: each Subscribe call wraps one
 * DocumentEvents source and four handlers in a DocumentEventSubscription and stores it in a list
 * that the broker owns. Each private forwarding method checks its delegate for null before
 * invoking it, so a handler passed as null makes that event do nothing.
 */
using System.Runtime.InteropServices;
using EnvDTE;

[ComVisible(false)]
public partial class DocumentEventBroker
{
	public delegate bool DocumentPredicate(Document document);

	public delegate bool DocumentStateHandler(string path, bool readOnly);

	private partial class DocumentEventSubscription
	{
		private DocumentEvents documentEvents;

		private DocumentPredicate firstDocumentHandler;

		private DocumentStateHandler documentOpeningHandler;

		private DocumentPredicate secondDocumentHandler;

		private DocumentPredicate thirdDocumentHandler;

		private void OnDocumentOpening(string path, bool readOnly)
		{
			// The handler's bool result is discarded, since the forwarder returns void.
			if (documentOpeningHandler != null)
			{
				documentOpeningHandler.Invoke(path, readOnly);
			}
		}

		private void OnFirstDocumentEvent(Document document)
		{
			if (firstDocumentHandler != null)
			{
				firstDocumentHandler.Invoke(document);
			}
		}

		private void OnSecondDocumentEvent(Document document)
		{
			if (secondDocumentHandler != null)
			{
				secondDocumentHandler.Invoke(document);
			}
		}

		private void OnThirdDocumentEvent(Document document)
		{
			if (thirdDocumentHandler != null)
			{
				thirdDocumentHandler.Invoke(document);
			}
		}
	}

	/// <summary>
	/// Keeps one entry per Subscribe call, even when the same DocumentEvents source is passed
	/// twice.
	/// </summary>
	private System.Collections.Generic.List<DocumentEventSubscription> subscriptions;

	public DocumentEventBroker()
	{
		subscriptions = new System.Collections.Generic.List<DocumentEventSubscription>();
	}

	public void Subscribe(DocumentEvents a, DocumentStateHandler d, DocumentPredicate i, DocumentPredicate j, DocumentPredicate k)
	{
		subscriptions.Add(new DocumentEventSubscription(a, d, i, j, k));
	}
}
