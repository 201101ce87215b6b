/*
 * Keeps one CommandFilter per text view in a dictionary keyed by the int from
 * AppHelpers.GetComPointer. RegisterView creates and stores a filter only for a view not yet
 * present. UnregisterView removes the entry and calls RemoveFilter on it. Both return false for a
 * null view or when nothing changes, and true otherwise.
 */
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;

public class ViewRegistry
    {
        private AddInConnector _SSMSdteInstance;
        private Dictionary<int, CommandFilter> _OpenScriptMonitors;

        public ViewRegistry(AddInConnector pSSMSdteInstance)
        {
            _SSMSdteInstance = pSSMSdteInstance;
            _OpenScriptMonitors = new Dictionary<int, CommandFilter>();
        }

        /// <summary>
        /// Registers a command filter on a view
        /// </summary>
        /// <param name="pView">TextView</param>
        public bool RegisterView(IVsTextView pView)
        {
            if (pView == null)
                return false;

            // Views are matched by this key, so a view counts as registered only if GetComPointer
            // returns the same int for it.
            var viewHashCode = AppHelpers.GetComPointer(pView);

            if (_OpenScriptMonitors.ContainsKey(viewHashCode))
                return false;

            var monitor = new CommandFilter(pView);
            _OpenScriptMonitors.Add(viewHashCode, monitor);

            return true;
        }

        /// <summary>
        /// Removes the command filter of a view
        /// </summary>
        /// <param name="pView">ActiveDocumentView / TextView</param>
        public bool UnregisterView(IVsTextView pView)
        {
            if (pView == null)
                return false;

            var viewHashCode = AppHelpers.GetComPointer(pView);

            if (!_OpenScriptMonitors.ContainsKey(viewHashCode))
                return false;

            var txtViewMoni = _OpenScriptMonitors[viewHashCode];
            // The entry is dropped before RemoveFilter runs, so an exception there still leaves
            // the view unregistered here.
            _OpenScriptMonitors.Remove(viewHashCode);
            txtViewMoni.RemoveFilter();

            return true;
        }
    }
