// Stand-in helper of the host platform (Symfonia.Common): state kept per session (or per process when no session is open).
using System;
using System.Collections.Generic;

namespace Symfonia.Common.Defs
{
	internal static class SessionState
	{
		private static readonly Dictionary<string, object> s_NoSession = new Dictionary<string, object>();

		/// <summary>
		/// Obiekt stanu pod kluczem w bieżącej sesji, tworzony przy pierwszym odczycie.
		/// </summary>
		public static T Get<T>(string key) where T : class, new()
		{
			CSession s = FCommonServer.CurrentSession;
			if (s == null)
			{
				lock (s_NoSession)
				{
					object v;
					if (!s_NoSession.TryGetValue(key, out v))
						s_NoSession[key] = v = new T();
					return (T)v;
				}
			}
			lock (s)
			{
				T data = s.GetData<T>(key);
				if (data == null)
					s[key] = data = new T();
				return data;
			}
		}
	}

	/// <summary>
	/// Informacje o uruchomionej aplikacji.
	/// </summary>
	public class ApplicationInfo
	{
		public static ApplicationInfo Info { get; } = new ApplicationInfo();

		public string ApplicationShortName { get; set; }
		public string ApplicationCopyright { get; set; }
	}
}

namespace Symfonia.Common.Defs
{
	internal static class ResultEvents
	{
		/// <summary>
		/// Wywołuje kolejno procedury obsługi i zbiera ich wyniki; wyjątek procedury staje się błędem.
		/// </summary>
		public static IResult Raise(ResultEventHandler<EventArgs> handlers, string name)
		{
			CResult res = CResult.New(name);
			if (handlers == null)
				return res;
			foreach (ResultEventHandler<EventArgs> h in handlers.GetInvocationList())
			{
				try
				{
					res.Check(h(null, EventArgs.Empty));
				}
				catch (Exception ex)
				{
					res.Add(ex);
				}
			}
			return res;
		}
	}
}
