// Stand-in: the host's event sources (EnvDTE.Events): DTE, window, document and command events, raised by the
// host stand-in as SSMS raises them.
using System;
using System.Collections.Generic;
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(Events), typeof(EnvDTE80.Events2))]
    public class HostEvents
    {
        private readonly List<HostCommandEvents> commandEvents = new List<HostCommandEvents>();

        public HostDteEvents DTEEventsHost { get; } = new HostDteEvents();

        public HostWindowEvents WindowEventsHost { get; } = new HostWindowEvents();

        public HostDocumentEvents DocumentEventsHost { get; } = new HostDocumentEvents();

        public object DTEEvents => ComProxy.Wrap(typeof(DTEEvents), DTEEventsHost);

        public object get_WindowEvents(object filter)
        {
            return ComProxy.Wrap(typeof(WindowEvents), WindowEventsHost);
        }

        public object get_DocumentEvents(object filter)
        {
            return ComProxy.Wrap(typeof(DocumentEvents), DocumentEventsHost);
        }

        public object get_CommandEvents(string guid, int id)
        {
            HostCommandEvents events = new HostCommandEvents(guid, id);
            commandEvents.Add(events);
            return ComProxy.Wrap(typeof(CommandEvents), events);
        }

        public void RaiseBeforeExecute(string guid, int id, ref bool cancel)
        {
            foreach (HostCommandEvents e in commandEvents.ToArray())
            {
                e.RaiseBefore(guid, id, ref cancel);
            }
        }

        public void RaiseAfterExecute(string guid, int id)
        {
            foreach (HostCommandEvents e in commandEvents.ToArray())
            {
                e.RaiseAfter(guid, id);
            }
        }
    }

    [StandsFor(typeof(DTEEvents), typeof(_dispDTEEvents_Event))]
    public class HostDteEvents
    {
        public event _dispDTEEvents_OnBeginShutdownEventHandler OnBeginShutdown;

        public event _dispDTEEvents_OnStartupCompleteEventHandler OnStartupComplete;

        public void RaiseBeginShutdown() => OnBeginShutdown?.Invoke();

        public void RaiseStartupComplete() => OnStartupComplete?.Invoke();
    }

    [StandsFor(typeof(WindowEvents), typeof(_dispWindowEvents_Event))]
    public class HostWindowEvents
    {
        public event _dispWindowEvents_WindowActivatedEventHandler WindowActivated;

        public event _dispWindowEvents_WindowCreatedEventHandler WindowCreated;

        public event _dispWindowEvents_WindowClosingEventHandler WindowClosing;

        public void RaiseActivated(Window gotFocus, Window lostFocus) => WindowActivated?.Invoke(gotFocus, lostFocus);

        public void RaiseCreated(Window window) => WindowCreated?.Invoke(window);

        public void RaiseClosing(Window window) => WindowClosing?.Invoke(window);
    }

    [StandsFor(typeof(DocumentEvents), typeof(_dispDocumentEvents_Event))]
    public class HostDocumentEvents
    {
        public event _dispDocumentEvents_DocumentOpeningEventHandler DocumentOpening;

        public event _dispDocumentEvents_DocumentOpenedEventHandler DocumentOpened;

        public event _dispDocumentEvents_DocumentClosingEventHandler DocumentClosing;

        public event _dispDocumentEvents_DocumentSavedEventHandler DocumentSaved;

        public void RaiseOpening(string path, bool readOnly) => DocumentOpening?.Invoke(path, readOnly);

        public void RaiseOpened(Document document) => DocumentOpened?.Invoke(document);

        public void RaiseClosing(Document document) => DocumentClosing?.Invoke(document);

        public void RaiseSaved(Document document) => DocumentSaved?.Invoke(document);
    }

    /// <summary>Command events for one command (guid, id), or for all when the guid is empty.</summary>
    [StandsFor(typeof(CommandEvents), typeof(_dispCommandEvents_Event))]
    public class HostCommandEvents
    {
        private readonly string guid;
        private readonly int id;

        public HostCommandEvents(string guid, int id)
        {
            this.guid = guid;
            this.id = id;
        }

        public event _dispCommandEvents_BeforeExecuteEventHandler BeforeExecute;

        public event _dispCommandEvents_AfterExecuteEventHandler AfterExecute;

        private bool Matches(string g, int i)
        {
            return string.IsNullOrEmpty(guid) || guid == "{00000000-0000-0000-0000-000000000000}" || (string.Equals(guid, g, StringComparison.OrdinalIgnoreCase) && (id == 0 || id == i));
        }

        public void RaiseBefore(string g, int i, ref bool cancel)
        {
            if (Matches(g, i))
            {
                BeforeExecute?.Invoke(g, i, null, null, ref cancel);
            }
        }

        public void RaiseAfter(string g, int i)
        {
            if (Matches(g, i))
            {
                AfterExecute?.Invoke(g, i, null, null);
            }
        }
    }
}
