using EnvDTE;

public partial class WindowEventBroker
{
	private partial class WindowEventSubscription
	{
		public WindowEventSubscription(WindowEvents events, WindowPredicate first, WindowPredicate second, WindowFocusHandler activatedHandler)
		{
			windowEvents = events;
			firstWindowHandler = first;
			secondWindowHandler = second;
			windowActivatedHandler = activatedHandler;
			windowEvents.WindowCreated += OnFirstWindowEvent;
			windowEvents.WindowClosing += OnSecondWindowEvent;
			windowEvents.WindowActivated += OnWindowActivated;
		}
	}
}
