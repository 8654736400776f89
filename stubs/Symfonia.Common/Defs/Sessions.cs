// Stand-in for the host platform's common server (Symfonia.Common): sessions in this process, the current one per thread with the default as fallback, per-session data.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Sesja: identyfikator, znacznik właściciela i dane pod kluczami.
	/// </summary>
	public class CSession
	{
		private readonly Dictionary<string, object> m_Data = new Dictionary<string, object>();

		internal CSession(string sessionId, bool allowGUI)
		{
			SessionId = sessionId;
			AllowGUI = allowGUI;
			OwnerTag = Guid.NewGuid().ToString("N");
		}

		public string SessionId { get; }
		public bool AllowGUI { get; }
		internal string OwnerTag { get; }
		public bool IsOpen { get; internal set; } = true;

		public object this[string key]
		{
			get { lock (m_Data) { object v; return m_Data.TryGetValue(key, out v) ? v : null; } }
			set { lock (m_Data) { if (value == null) m_Data.Remove(key); else m_Data[key] = value; } }
		}

		/// <summary>
		/// Dane pod kluczem albo default, gdy ich nie ma lub są innego typu.
		/// </summary>
		public T GetData<T>(string key)
		{
			object v = this[key];
			return v is T ? (T)v : default(T);
		}

		public override string ToString()
		{
			return SessionId;
		}
	}

	public class SessionArgs : EventArgs
	{
		public SessionArgs(CSession session)
		{
			Session = session;
		}

		public CSession Session { get; }
		public string SessionId => Session?.SessionId;
	}

	/// <summary>
	/// Usługi bezpieczeństwa serwera.
	/// </summary>
	public class CSecurity
	{
		// Key of this stand-in only: derived from the machine and user, not from any product secret.
		private static byte[] Key => SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName));

		/// <summary>
		/// Szyfruje tekst AES-256 (klucz z nazwy maszyny i użytkownika); wynik: Base64 z IV i szyfrogramu.
		/// </summary>
		public IResult EncryptAES256(ref string text)
		{
			CResult res = CResult.New("EncryptAES256");
			try
			{
				using (Aes aes = Aes.Create())
				{
					aes.Key = Key;
					aes.GenerateIV();
					byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
					byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
					byte[] all = new byte[aes.IV.Length + cipher.Length];
					aes.IV.CopyTo(all, 0);
					cipher.CopyTo(all, aes.IV.Length);
					text = Convert.ToBase64String(all);
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}
	}

	public static class FCommonServer
	{
		private static readonly object s_Lock = new object();
		private static readonly Dictionary<string, CSession> s_Sessions = new Dictionary<string, CSession>();
		[ThreadStatic]
		private static CSession t_Current;

		public static event EventHandler<SessionArgs> SessionOpened;
		public static event EventHandler<SessionArgs> SessionClosed;

		public static CSecurity Security { get; } = new CSecurity();

		/// <summary>
		/// Identyfikator sesji używanej przez wątki, które nie otworzyły własnej.
		/// </summary>
		public static string DefaultSessionName { get; set; }

		/// <summary>
		/// Sesja bieżącego wątku, a gdy jej nie ma - sesja domyślna; null, gdy żadnej nie ma.
		/// </summary>
		public static CSession CurrentSession
		{
			get
			{
				CSession s = t_Current;
				if (s != null && s.IsOpen)
					return s;
				return GetSession(DefaultSessionName);
			}
		}

		public static bool CurrentSessionOpened => CurrentSession != null;

		public static CSession GetSession(string sessionId)
		{
			if (sessionId == null)
				return null;
			lock (s_Lock)
			{
				CSession s;
				return s_Sessions.TryGetValue(sessionId, out s) ? s : null;
			}
		}

		/// <summary>
		/// Otwiera sesję i czyni ją bieżącą dla wątku. Identyfikatorem jest nazwa, a gdy jest zajęta -
		/// nazwa z kolejnym numerem. ownerTag trzeba podać przy zamykaniu.
		/// </summary>
		public static IResult OpenSession(string sessionName, bool allowGUI, out string ownerTag)
		{
			CResult res = SCTParamsValidator.Validate("OpenSession", new CParamValidator("sessionName", sessionName, !string.IsNullOrEmpty(sessionName)));
			ownerTag = null;
			if (!res)
				return res;
			CSession session;
			lock (s_Lock)
			{
				string id = sessionName;
				for (int i = 2; s_Sessions.ContainsKey(id); i++)
					id = sessionName + " #" + i;
				session = new CSession(id, allowGUI);
				s_Sessions.Add(id, session);
			}
			t_Current = session;
			ownerTag = session.OwnerTag;
			try
			{
				SessionOpened?.Invoke(null, new SessionArgs(session));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Zamyka sesję; ownerTag musi być tym zwróconym przez OpenSession.
		/// </summary>
		public static IResult CloseSession(string sessionId, string ownerTag)
		{
			CResult res = CResult.New("CloseSession");
			CSession session = GetSession(sessionId);
			if (session == null)
				return res.Add(new SCTException("Sesja '{0}' nie jest otwarta.", sessionId));
			if (session.OwnerTag != ownerTag)
				return res.Add(new SCTException("Sesję '{0}' może zamknąć tylko jej właściciel.", sessionId));
			try
			{
				SessionClosed?.Invoke(null, new SessionArgs(session));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			lock (s_Lock)
				s_Sessions.Remove(sessionId);
			session.IsOpen = false;
			if (t_Current == session)
				t_Current = null;
			if (DefaultSessionName == sessionId)
				DefaultSessionName = null;
			return res;
		}

		/// <summary>
		/// Wykonuje akcję z podaną sesją jako bieżącą i przywraca poprzednią.
		/// </summary>
		public static void RunInSession(CSession session, Action action)
		{
			CSession prev = t_Current;
			t_Current = session;
			try
			{
				action();
			}
			finally
			{
				t_Current = prev;
			}
		}
	}
}
