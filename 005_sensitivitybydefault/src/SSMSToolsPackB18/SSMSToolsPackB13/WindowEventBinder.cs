/*
 * Keeps one WindowSubscription per Subscribe call, pairing an EnvDTE WindowEvents source with two
 * WindowHandler delegates and one focus delegate. The binder's list keeps each subscription
 * referenced for as long as the binder lives. Each private method in a subscription calls its
 * stored delegate only when that delegate is non-null.
 */
using EnvDTE;
using System.Collections.Generic;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class WindowEventBinder
{
    /// <summary>
    /// Grows by one per Subscribe call; no member here removes entries.
    /// </summary>
    private List<WindowSubscription> subscriptions = default;

    public WindowEventBinder()
    {
        subscriptions = new List<WindowSubscription>();
    }
    public void Subscribe(WindowEvents windowEvents, WindowHandler objectWindowActivated, WindowHandler objectWindowClosing, WindowFocusHandler objectWindowCreated)
    {
        // The three handlers reach the WindowSubscription constructor in the order they were
        // received.
        WindowSubscription subscription = new WindowSubscription(windowEvents, objectWindowActivated, objectWindowClosing, objectWindowCreated);
        this.subscriptions.Add(subscription);
    }

    public delegate bool WindowHandler(Window window);

    public delegate void WindowFocusHandler(Window gotFocus, Window lostFocus);

    private partial class WindowSubscription
    {
        private WindowEvents windowEvents;

        private WindowHandler firstWindowHandler;

        private WindowHandler secondWindowHandler;

        private WindowFocusHandler focusHandler;

        /// <summary>
        /// Passes both windows through unchanged; does nothing when no focus handler is set.
        /// </summary>
        private void OnWindowFocus(Window gotFocus, Window lostFocus)
        {
            if (this.focusHandler != null)
            {
                this.focusHandler(gotFocus, lostFocus);
            }
        }

        /// <summary>
        /// The handler's bool result is discarded.
        /// </summary>
        private void InvokeFirstWindowHandler(Window window)
        {
            if (this.firstWindowHandler != null)
            {
                this.firstWindowHandler(window);
            }
        }

        private void InvokeSecondWindowHandler(Window window)
        {
            if (this.secondWindowHandler != null)
            {
                this.secondWindowHandler(window);
            }
        }
    }

}
