// Stand-in for the host platform's sign-in (Symfonia.Common): a plain stand-in that signs in any named user of the session, without checking a password.
using System;
using System.Security.Cryptography;
using System.Text;
using Symfonia.Common.Defs;

namespace Symfonia.Common.Users
{
	/// <summary>
	/// Hasło użytkownika przekazywane przy logowaniu.
	/// </summary>
	public class CUserPassword
	{
		private readonly string m_Password;

		public CUserPassword(string password)
		{
			m_Password = password;
		}

		public bool IsEmpty => string.IsNullOrEmpty(m_Password);

		public override string ToString()
		{
			return new string('*', m_Password?.Length ?? 0);
		}
	}

	public static class FLoginService
	{
		internal class LoginData
		{
			public string UserName;
			public IIdentifier UserId;
			public ResultEventHandler<EventArgs> UserLoggedOn;
			public ResultEventHandler<EventArgs> UserLoggedOff;
			public readonly object LogonLock = new object();
		}

		internal static LoginData Data => SessionState.Get<LoginData>(typeof(FLoginService).FullName);

		/// <summary>
		/// Zgłaszane po zalogowaniu użytkownika w bieżącej sesji.
		/// </summary>
		public static event ResultEventHandler<EventArgs> UserLoggedOn
		{
			add { lock (Data.LogonLock) Data.UserLoggedOn += value; }
			remove { lock (Data.LogonLock) Data.UserLoggedOn -= value; }
		}

		public static event ResultEventHandler<EventArgs> UserLoggedOff
		{
			add { lock (Data.LogonLock) Data.UserLoggedOff += value; }
			remove { lock (Data.LogonLock) Data.UserLoggedOff -= value; }
		}

		public static bool IsAnyUserLoggedIn()
		{
			return Data.UserId != null;
		}

		public static IResult GetCurrentUserId(out IIdentifier userId)
		{
			CResult res = CResult.New("FLoginService.GetCurrentUserId");
			userId = Data.UserId;
			if (userId == null)
				res.Add(new SCTException("Żaden użytkownik nie jest zalogowany."));
			return res;
		}

		/// <summary>
		/// Loguje użytkownika w bieżącej sesji. Przy logowaniu zintegrowanym bez nazwy bierze
		/// użytkownika systemu. Identyfikator użytkownika to Guid wyliczony z jego nazwy.
		/// </summary>
		public static IResult LogOn(string userName, bool integrated, CUserPassword password)
		{
			if (integrated && string.IsNullOrEmpty(userName))
				userName = Environment.UserName;
			CResult res = SCTParamsValidator.Validate("FLoginService.LogOn", new CParamValidator("userName", userName, !string.IsNullOrEmpty(userName)));
			if (!res)
				return res;
			LoginData d = Data;
			if (d.UserId != null)
				return res.Add(new SCTException("Użytkownik {0} jest już zalogowany.", d.UserName));
			using (MD5 md5 = MD5.Create())
				d.UserId = new CIdentifier(new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(userName.ToUpperInvariant()))));
			d.UserName = userName;
			res.Check(ResultEvents.Raise(d.UserLoggedOn, "FLoginService.UserLoggedOn"));
			return res;
		}

		public static IResult LogOff()
		{
			CResult res = CResult.New("FLoginService.LogOff");
			LoginData d = Data;
			if (d.UserId == null)
				return res;
			res.Check(ResultEvents.Raise(d.UserLoggedOff, "FLoginService.UserLoggedOff"));
			d.UserId = null;
			d.UserName = null;
			return res;
		}

		/// <summary>
		/// Blokada logowania sesji, zakładana gdy warunek jest spełniony; zwolnienie przez Dispose.
		/// </summary>
		public static IDisposable AcquireLogonLockIf(bool condition)
		{
			return new MonitorLock(condition ? Data.LogonLock : null);
		}
	}
}
