// Stand-in for the host platform's context and notifications (Symfonia.Common): a value set under a key reaches the subscribers of every open session and is kept in this process's history.
using System;
using System.Collections.Generic;
using System.Linq;
using Symfonia.Common.Defs;

namespace Symfonia.Common.Services.Notifications
{
	/// <summary>
	/// Wartość powiadomienia widziana z bieżącej sesji.
	/// </summary>
	[Serializable]
	public class NotificationValue
	{
		public NotificationValue(string contextName, string key, object value, DateTime time, string sessionId, bool generatedInThisSession)
		{
			ContextName = contextName;
			Key = key;
			Value = value;
			Time = time;
			SessionId = sessionId;
			GeneratedInThisSession = generatedInThisSession;
		}

		public string ContextName { get; }
		public string Key { get; }
		public object Value { get; }
		public DateTime Time { get; }
		/// <summary>
		/// Sesja, która ustawiła wartość.
		/// </summary>
		public string SessionId { get; }
		public bool GeneratedInThisSession { get; }
	}

	public class ContextEventArgs : EventArgs
	{
		public ContextEventArgs(string contextName, string key, object value)
		{
			ContextName = contextName;
			Key = key;
			Value = value;
		}

		public string ContextName { get; }
		public string Key { get; }
		/// <summary>
		/// NotificationValue z ustawioną wartością.
		/// </summary>
		public object Value { get; }
	}

	public delegate void ContextChangedEvHandler(object sender, ContextEventArgs args);

	public static class FContext
	{
		private class Entry
		{
			public string Context, Key, SessionId;
			public object Value;
			public DateTime Time;
		}

		private class Subscription
		{
			public string Context, Key, SessionId;
			public ContextChangedEvHandler Handler;
		}

		private static readonly object s_Lock = new object();
		private static readonly List<Entry> s_History = new List<Entry>();
		private static readonly List<Subscription> s_Subscriptions = new List<Subscription>();
		private static DateTime s_LastTime;

		static FContext()
		{
			// Subscriptions end with their session; the history stays.
			FCommonServer.SessionClosed += (sender, e) =>
			{
				lock (s_Lock)
					s_Subscriptions.RemoveAll(s => s.SessionId == e.SessionId);
			};
		}

		public static IResult Initialize()
		{
			return CResult.New("FContext.Initialize");
		}

		private static string CurrentSessionId => FCommonServer.CurrentSession?.SessionId;

		/// <summary>
		/// Subskrybuje zmiany wartości klucza w kontekście dla bieżącej sesji (bez powtórzeń).
		/// </summary>
		public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, string contextName)
		{
			CResult res = SCTParamsValidator.Validate("FContext.SubscribeForValueChanges", new CParamValidator("handler", handler), new CParamValidator("key", key));
			if (!res)
				return res;
			string sid = CurrentSessionId;
			lock (s_Lock)
			{
				if (!s_Subscriptions.Any(s => s.SessionId == sid && s.Key == key && s.Context == contextName && s.Handler == handler))
					s_Subscriptions.Add(new Subscription { Context = contextName, Key = key, SessionId = sid, Handler = handler });
			}
			return res;
		}

		public static IResult UnSubscribeFromValueChanges(ContextChangedEvHandler handler, string key, string contextName)
		{
			CResult res = SCTParamsValidator.Validate("FContext.UnSubscribeFromValueChanges", new CParamValidator("handler", handler), new CParamValidator("key", key));
			if (!res)
				return res;
			string sid = CurrentSessionId;
			lock (s_Lock)
				s_Subscriptions.RemoveAll(s => s.SessionId == sid && s.Key == key && s.Context == contextName && s.Handler == handler);
			return res;
		}

		/// <summary>
		/// Ustawia wartość klucza: zapisuje ją w historii i od razu przekazuje subskrybentom wszystkich
		/// otwartych sesji, każdemu w jego sesji. Wyjątki subskrybentów stają się ostrzeżeniami.
		/// </summary>
		public static IResult SetValue(string key, object value, string contextName)
		{
			CResult res = SCTParamsValidator.Validate("FContext.SetValue", new CParamValidator("key", key));
			if (!res)
				return res;
			string sid = CurrentSessionId;
			Entry e;
			List<Subscription> subs;
			lock (s_Lock)
			{
				DateTime now = DateTime.Now;
				// Times are kept strictly increasing, so reading from the time of a value finds it.
				if (now <= s_LastTime)
					now = s_LastTime.AddTicks(1);
				s_LastTime = now;
				e = new Entry { Context = contextName, Key = key, SessionId = sid, Value = value, Time = now };
				s_History.Add(e);
				subs = s_Subscriptions.Where(s => s.Key == key && s.Context == contextName).ToList();
			}
			foreach (Subscription s in subs)
			{
				CSession session = s.SessionId == null ? null : FCommonServer.GetSession(s.SessionId);
				if (s.SessionId != null && session == null)
					continue;
				var args = new ContextEventArgs(contextName, key, View(e, s.SessionId));
				try
				{
					FCommonServer.RunInSession(session, () => s.Handler(null, args));
				}
				catch (Exception ex)
				{
					res.Add(new SCTWarning("Błąd odbiorcy powiadomienia {0}: {1}", key, ex.Message));
				}
			}
			return res;
		}

		private static NotificationValue View(Entry e, string sessionId)
		{
			return new NotificationValue(e.Context, e.Key, e.Value, e.Time, e.SessionId, e.SessionId == sessionId);
		}

		/// <summary>
		/// Wartości klucza ustawione od podanej chwili, w kolejności ustawiania.
		/// </summary>
		internal static List<NotificationValue> ReadValues(string contextName, string key, DateTime since)
		{
			string sid = CurrentSessionId;
			lock (s_Lock)
				return s_History.Where(e => e.Context == contextName && e.Key == key && e.Time >= since).Select(e => View(e, sid)).ToList();
		}
	}

	public static class FNotifications
	{
		public static IResult Initialize()
		{
			return CResult.New("FNotifications.Initialize");
		}

		/// <summary>
		/// Historia wartości klucza w kontekście od podanej chwili.
		/// </summary>
		public static IResult ReadValues(string contextName, string key, DateTime since, out List<NotificationValue> values)
		{
			CResult res = SCTParamsValidator.Validate("FNotifications.ReadValues", new CParamValidator("key", key));
			values = res ? FContext.ReadValues(contextName, key, since) : new List<NotificationValue>();
			return res;
		}
	}
}
