// Stand-in for the host platform's company (Symfonia.Common): opening a company connects the data-access layer to its configured database and signs the user in.
using System;
using Symfonia.Common.Application;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Symfonia.Common.Users;

namespace Symfonia.Common.Subjects.Company
{
	public static class FCompany
	{
		internal class CompanyData
		{
			public IConfiguredDatabaseInfo Database;
		}

		private static readonly object s_Lock = new object();
		private static int s_OpenCount;

		private static CompanyData Data => SessionState.Get<CompanyData>(typeof(FCompany).FullName);

		/// <summary>
		/// Baza firmy otwartej w bieżącej sesji albo null.
		/// </summary>
		public static IConfiguredDatabaseInfo Database => Data.Database;

		public static bool IsOpened => Data.Database != null;

		/// <summary>
		/// Otwiera firmę w bieżącej sesji: podłącza do jej bazy warstwę
		/// dostępu do danych, loguje użytkownika i zgłasza FirmLoggedOn. Po sukcesie stan aplikacji
		/// to Entered; po błędzie wszystko jest cofane.
		/// </summary>
		public static IResult OpenCompany(IConfiguredDatabaseInfo database, IIdentifier moduleId, string userName, bool integrated, CUserPassword password)
		{
			CResult res = SCTParamsValidator.Validate("FCompany.OpenCompany", new CParamValidator("database", database));
			if (!res)
				return res;
			if (FApplication.State < ApplicationState.Prepared)
				return res.Add(new SCTException("Aplikacja nie jest uruchomiona."));
			if (FApplication.State != ApplicationState.Prepared || IsOpened)
				return res.Add(new SCTException("Firma jest już otwarta."));
			bool connected = false, loggedOn = false;
			try
			{
				if (!res.Check(Connect(database)))
					return res;
				connected = true;
				if (!res.Check(FLoginService.LogOn(userName, integrated, password)))
					return res;
				loggedOn = true;
				Data.Database = database;
				FApplication.State = ApplicationState.FirmLoggedOn;
				if (!res.Check(FApplication.RaiseFirmLoggedOn()))
					return res;
				FApplication.State = ApplicationState.Entered;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				if (!res)
				{
					if (FApplication.State == ApplicationState.FirmLoggedOn)
						FApplication.State = ApplicationState.Prepared;
					Data.Database = null;
					if (loggedOn)
						res.Check(FLoginService.LogOff());
					if (connected)
						Disconnect();
				}
			}
			return res;
		}

		/// <summary>
		/// Zamyka firmę bieżącej sesji: zgłasza FirmLoggedOff, wylogowuje użytkownika, odłącza
		/// warstwę dostępu do danych i wraca do stanu Prepared.
		/// </summary>
		public static IResult CloseCompany()
		{
			CResult res = CResult.New("FCompany.CloseCompany");
			if (!IsOpened || FApplication.State < ApplicationState.Entered)
				return res.Add(new SCTException("Firma nie jest otwarta."));
			try
			{
				res.Check(FApplication.RaiseFirmLoggedOff());
				res.Check(FLoginService.LogOff());
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				Data.Database = null;
				FApplication.State = ApplicationState.Prepared;
				Disconnect();
			}
			return res;
		}

		/// <summary>
		/// Połączenie warstwy danych jest wspólne dla procesu; zostaje, dopóki jakaś sesja ma otwartą firmę.
		/// </summary>
		private static IResult Connect(IConfiguredDatabaseInfo database)
		{
			lock (s_Lock)
			{
				IResult r = DALFRegistration.Connect(database);
				if (!r.Error)
					s_OpenCount++;
				return r;
			}
		}

		private static void Disconnect()
		{
			lock (s_Lock)
			{
				if (s_OpenCount > 0 && --s_OpenCount == 0)
					DALFRegistration.Disconnect();
			}
		}
	}
}
