using System;
using System.Reflection;
using mxKD;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppCOMServer
{
	/// <summary>
	/// Drives the HR engine's automation server. The engine firm is kept per session: each session
	/// opens and closes its own firm, and KDFAppCOMObjectScope reaches the firm of the current
	/// session.
	/// </summary>
	public static class FKDFAppCOMServer
	{
		private const string TypeName = "Cyvetro.Kadry.KDFAppCOMServer.FKDFAppCOMServer";
		/// <summary>
		/// The engine's automation types; the registration check looks for them.
		/// </summary>
		private const string EngineAssembly = "mxKD";
		private const string EngineFirmType = "mxKD.MxKdFirma";

		/// <summary>
		/// Usage limit of the licensed functionality; passed to every firm opened afterwards.
		/// </summary>
		public static int? UseLimit { get; set; }

		private class SessionData
		{
			public MxKdFirma m_Firm;
		}

		private static SessionData m_SessionData
		{
			get
			{
				SessionData data = FCommonServer.CurrentSession.GetData<SessionData>(TypeName);
				if (data == null)
				{
					data = new SessionData();
					FCommonServer.CurrentSession[TypeName] = data;
				}

				return data;
			}
		}

		private static string ResultName(string name)
		{
			return TypeName + "." + name;
		}

		/// <summary>
		/// The firm opened in the current session, or null.
		/// </summary>
		internal static MxKdFirma CurrentFirm
		{
			get { return FCommonServer.CurrentSessionOpened ? m_SessionData.m_Firm : null; }
		}

		/// <summary>
		/// The server is ready when it is registered; firms are opened later, per session.
		/// </summary>
		public static IResult Initialize()
		{
			CResult res = CResult.New(ResultName(nameof(Initialize)));
			res.Check(CheckKDFOLERegistration());

			return res;
		}

		/// <summary>
		/// Closes the firm still opened in the current session.
		/// </summary>
		public static IResult Deinitialize()
		{
			CResult res = CResult.New(ResultName(nameof(Deinitialize)));
			try
			{
				if (CurrentFirm != null)
					res.Check(CloseFirm());
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// The automation server is registered when its type library (the engine's assembly) can be
		/// loaded and holds the firm class.
		/// </summary>
		public static IResult CheckKDFOLERegistration()
		{
			CResult res = CResult.New(ResultName(nameof(CheckKDFOLERegistration)));
			try
			{
				Assembly engine = Assembly.Load(EngineAssembly);
				if (engine.GetType(EngineFirmType, false) == null)
					res.Add(new SCTException("Serwer automatyzacji programu kadrowego nie jest zarejestrowany."));
			}
			catch (Exception ex)
			{
				res.Add(new SCTException("Serwer automatyzacji programu kadrowego nie jest zarejestrowany.", ex));
			}

			return res;
		}

		public static IResult OpenFirm(string serverName, string databaseName, bool integrated, string userName, string password)
		{
			CResult res = SCTParamsValidator.Validate(ResultName(nameof(OpenFirm)),
			                                          new CParamValidator(nameof(databaseName), databaseName, !string.IsNullOrEmpty(databaseName)));
			if (!res || !res.Check(CheckNoFirmOpened()))
				return res;
			MxKdFirma firm = new MxKdFirma();
			try
			{
				firm.LimitUzycia = UseLimit;
				firm.OtworzFirme(serverName, databaseName, integrated, userName, password);
				m_SessionData.m_Firm = firm;
			}
			catch (Exception ex)
			{
				firm.ZamknijFirme();
				res.Add(ex);
			}

			return res;
		}

		public static IResult CloseFirm()
		{
			CResult res = CResult.New(ResultName(nameof(CloseFirm)));
			try
			{
				if (!res.Check(CheckFirmOpened()))
					return res;
				SessionData data = m_SessionData;
				MxKdFirma firm = data.m_Firm;
				data.m_Firm = null;
				firm.ZamknijFirme();
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		public static IResult IsFirmOpened(out bool opened)
		{
			CResult res = CResult.New(ResultName(nameof(IsFirmOpened)));
			opened = false;
			try
			{
				MxKdFirma firm = CurrentFirm;
				opened = firm != null && firm.FirmaOtwarta;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		public static IResult CheckFirmOpened()
		{
			CResult res = CResult.New(ResultName(nameof(CheckFirmOpened)));
			bool opened;
			if (res.Check(IsFirmOpened(out opened)) && !opened)
				res.Add(new SCTException("Firma w programie kadrowym nie jest otwarta."));

			return res;
		}

		public static IResult CheckNoFirmOpened()
		{
			CResult res = CResult.New(ResultName(nameof(CheckNoFirmOpened)));
			bool opened;
			if (res.Check(IsFirmOpened(out opened)) && opened)
				res.Add(new SCTException("Firma w programie kadrowym jest już otwarta."));

			return res;
		}
	}
}
