using System;
using System.Collections.Generic;
using System.Linq;

public enum EventId
{
	AfterHangarInit
}

/// <summary>
/// What an event carries to its handlers.
/// </summary>
public class EventInfo
{
}

/// <summary>
/// Hands each event to its subscribers, lower priority numbers first, equal ones in the order they
/// subscribed.
/// </summary>
public static class Dispatcher
{
	class Subscription
	{
		public EventId id;
		public Action<EventId, EventInfo> handler;
		public int priority;
	}

	static readonly List<Subscription> subscriptions = new List<Subscription>();

	public static void Subscribe(EventId id, Action<EventId, EventInfo> handler, int priority)
	{
		subscriptions.Add(new Subscription { id = id, handler = handler, priority = priority });
	}

	public static void Unsubscribe(EventId id, Action<EventId, EventInfo> handler)
	{
		subscriptions.RemoveAll(s => s.id == id && s.handler == handler);
	}

	public static void Send(EventId id, EventInfo info)
	{
		foreach (var subscription in subscriptions.Where(s => s.id == id).OrderBy(s => s.priority).ToList())
			subscription.handler(id, info);
	}
}
