// Stand-in for the host platform's application (Symfonia.Common): per-session application state, entering the instance and the firm log-on events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Symfonia.Common.Defs;

namespace Symfonia.Common.Application
{
	/// <summary>
	/// Stan aplikacji w sesji; kolejność wartości ma znaczenie (porównania).
	/// </summary>
	public enum ApplicationState
	{
		Closed = 0,
		Prepared,
		Entered,
		FirmLoggedOn,
		Running
	}

	public static class FApplication
	{
		internal class AppData
		{
			public ApplicationState State = ApplicationState.Closed;
			public ResultEventHandler<EventArgs> FirmLoggedOn;
			public ResultEventHandler<EventArgs> FirmLoggedOff;
			public readonly object StateLock = new object();
		}

		internal static AppData Data => SessionState.Get<AppData>(typeof(FApplication).FullName);

		/// <summary>
		/// Stan aplikacji w bieżącej sesji.
		/// </summary>
		public static ApplicationState State
		{
			get { return Data.State; }
			internal set { Data.State = value; }
		}

		/// <summary>
		/// Zgłaszane w trakcie logowania do firmy (stan FirmLoggedOn); subskrypcje należą do bieżącej sesji.
		/// </summary>
		public static event ResultEventHandler<EventArgs> FirmLoggedOn
		{
			add { lock (Data.StateLock) Data.FirmLoggedOn += value; }
			remove { lock (Data.StateLock) Data.FirmLoggedOn -= value; }
		}

		public static event ResultEventHandler<EventArgs> FirmLoggedOff
		{
			add { lock (Data.StateLock) Data.FirmLoggedOff += value; }
			remove { lock (Data.StateLock) Data.FirmLoggedOff -= value; }
		}

		/// <summary>
		/// Uruchamia aplikację w bieżącej sesji: zbiera listę modułów do załadowania i przechodzi
		/// w stan Prepared.
		/// </summary>
		public static IResult EnterInstance(string id, string configId, string productInfoName)
		{
			CResult res = SCTParamsValidator.Validate("FApplication.EnterInstance", new CParamValidator("id", id, !string.IsNullOrEmpty(id)));
			if (!res)
				return res;
			if (!FCommonServer.CurrentSessionOpened)
				return res.Add(new SCTException("Brak otwartej sesji."));
			if (State >= ApplicationState.Prepared)
				return res.Add(new SCTException("Aplikacja jest już uruchomiona w tej sesji."));
			try
			{
				Defs.ApplicationInfo.Info.ApplicationShortName = productInfoName;
				Assembly entry = Assembly.GetEntryAssembly();
				var copyright = entry == null ? null : (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(entry, typeof(AssemblyCopyrightAttribute));
				Defs.ApplicationInfo.Info.ApplicationCopyright = copyright?.Copyright;
				if (!res.Check(FModules.CompleteModulesToLoad()))
					return res;
				State = ApplicationState.Prepared;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Zakłada blokadę stanu aplikacji sesji, gdy stan jest jednym z podanych; inaczej zwraca
		/// blokadę pustą. Zwolnienie przez Dispose.
		/// </summary>
		public static IDisposable AcquireStateLockIf(params ApplicationState[] states)
		{
			AppData d = Data;
			return new MonitorLock(states != null && states.Contains(d.State) ? d.StateLock : null);
		}

		internal static IResult RaiseFirmLoggedOn()
		{
			return ResultEvents.Raise(Data.FirmLoggedOn, "FApplication.FirmLoggedOn");
		}

		internal static IResult RaiseFirmLoggedOff()
		{
			return ResultEvents.Raise(Data.FirmLoggedOff, "FApplication.FirmLoggedOff");
		}
	}
}
