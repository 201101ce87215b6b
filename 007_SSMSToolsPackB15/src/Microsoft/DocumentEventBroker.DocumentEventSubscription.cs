using EnvDTE;

public partial class DocumentEventBroker
{
	private partial class DocumentEventSubscription
	{
		public DocumentEventSubscription(DocumentEvents events, DocumentStateHandler openingHandler, DocumentPredicate first, DocumentPredicate second, DocumentPredicate third)
		{
			documentEvents = events;
			documentOpeningHandler = openingHandler;
			firstDocumentHandler = first;
			secondDocumentHandler = second;
			thirdDocumentHandler = third;
			documentEvents.DocumentOpening += OnDocumentOpening;
			documentEvents.DocumentOpened += OnFirstDocumentEvent;
			documentEvents.DocumentClosing += OnSecondDocumentEvent;
			documentEvents.DocumentSaved += OnThirdDocumentEvent;
		}
	}
}
