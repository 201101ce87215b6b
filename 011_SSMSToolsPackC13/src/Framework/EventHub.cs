using System;
using System.Collections.Generic;

/// <summary>The host's registry of event subscriptions that are dropped at shutdown (<c>EventHub.EventRegistry.e</c>).</summary>
internal static class EventHub
{
    public static Registry EventRegistry { get; } = new Registry();

    internal sealed class Registry
    {
        public List<Delegate> Subscriptions { get; } = new List<Delegate>();

        public void e(Delegate subscription)
        {
            Subscriptions.Add(subscription);
        }
    }
}
