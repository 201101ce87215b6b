/*
 * Stores window subscriptions, each made from a DTE WindowEvents source and optional activated,
 * closing and created handlers. ScriptWindowManager adds one subscription per
 * SubscribeWindowEvents call, including the one its constructor makes. Each Call method invokes
 * its handler only when one is set.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using EnvDTE;

[ComVisible(false)]
public partial class WindowEventRegistry
{
    private List<WindowSubscription> _rawEventHooks;

    public WindowEventRegistry()
    {
        _rawEventHooks = new List<WindowSubscription>();
    }

    public delegate bool WindowQueryHandler (Window theWindow);
    /// <summary>
    /// Receives the new window first and the old one second. ScriptWindowManager's UpdateButtons
    /// reads only the first.
    /// </summary>
    public delegate void WindowChangedHandler(Window newWindow, Window oldWindow);

    public void AddWindowSubscription(WindowEvents eventProvider, WindowQueryHandler windowActivatedHandler, WindowQueryHandler windowClosingHandler, WindowChangedHandler windowCreatedHandler)
    {
        var hook = new WindowSubscription(eventProvider, windowActivatedHandler, windowClosingHandler, 
            windowCreatedHandler);
        _rawEventHooks.Add(hook);
    }

    private partial class WindowSubscription
    {
        private WindowEvents _myEvents;
        private WindowQueryHandler _activatedHandler;
        private WindowQueryHandler _closingHandler;
        private WindowChangedHandler _windowCreatedHandler;

        /// <summary>
        /// Arguments are passed through in the same new-then-old order the delegate declares.
        /// </summary>
        private void WindowCreatedHandler(Window theWindow, Window oldWindow)
        {
            if (_windowCreatedHandler != null)
                _windowCreatedHandler(theWindow, oldWindow);
        }

        /// <summary>
        /// The bool returned by the activated handler is discarded.
        /// </summary>
        private void CallActivatedHandler(Window inputWindow)
        {
            if (_activatedHandler != null)
            {
                _activatedHandler(inputWindow);
            }
        }

        private void CallClosingHandler(Window inputWindow)
        {
            // The bool returned by the closing handler is discarded, so it cannot stop the window
            // from closing.
            if (_closingHandler != null)
            {
                _closingHandler(inputWindow);
            }
        }
    }
}
