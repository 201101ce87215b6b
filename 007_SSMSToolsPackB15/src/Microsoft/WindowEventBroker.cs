/*
 * Does the same for EnvDTE window events: Subscribe wraps one WindowEvents source with two window
 * handlers and a focus handler in a WindowEventSubscription, kept in the broker's list. Each
 * forwarding method invokes its handler only when the handler is non-null.
 */
using System.Runtime.InteropServices;
using EnvDTE;

[ComVisible(false)]
public partial class WindowEventBroker
{
	public delegate bool WindowPredicate(Window window);

	public delegate void WindowFocusHandler(Window gotFocus, Window lostFocus);

	private partial class WindowEventSubscription
	{
		private WindowEvents windowEvents;

		private WindowFocusHandler windowActivatedHandler;

		private WindowPredicate firstWindowHandler;

		private WindowPredicate secondWindowHandler;

		/// <summary>
		/// Receives the window gaining focus and the one losing it, and passes both on in that
		/// order.
		/// </summary>
		private void OnWindowActivated(Window gotFocus, Window lostFocus)
		{
			if (windowActivatedHandler != null)
			{
				windowActivatedHandler.Invoke(gotFocus, lostFocus);
			}
		}

		/// <summary>
		/// The handler's bool result is ignored.
		/// </summary>
		private void OnFirstWindowEvent(Window window)
		{
			if (firstWindowHandler != null)
			{
				firstWindowHandler.Invoke(window);
			}
		}

		private void OnSecondWindowEvent(Window window)
		{
			if (secondWindowHandler != null)
			{
				secondWindowHandler.Invoke(window);
			}
		}
	}

	private System.Collections.Generic.List<WindowEventSubscription> subscriptions;

	public WindowEventBroker()
	{
		subscriptions = new System.Collections.Generic.List<WindowEventSubscription>();
	}

	public void Subscribe(WindowEvents a, WindowPredicate d, WindowPredicate i, WindowFocusHandler j)
	{
		subscriptions.Add(new WindowEventSubscription(a, d, i, j));
	}
}
