using System;
using System.Collections.Generic;
using System.Reflection;
using Cyvetro.Kadry.Defs;
using Cyvetro.Kadry.KDFAppCOMServer;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Company;
using Symfonia.Common.Users;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	/// <summary>
	/// Enters the instance for one test and leaves it again. BehindLicence puts the test where
	/// FKDFAppServices.OpenFirm stands right after a passed licence check: company opened through
	/// the platform, engine firm opened, HR module registered and the session's KDF state set as
	/// OpenFirm sets it (the licensing stand-in always refuses, so OpenFirm itself never gets there).
	/// </summary>
	public sealed class KDFSession : IDisposable
	{
		public const string Module = "KDFTests";

		public static string Server => Env("PGHOST", "localhost");

		public static string Database => Env("PGDATABASE", "kdf");

		private static string Env(string name, string dflt)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? dflt : value;
		}

		public KDFSession()
		{
			Ok(FKDFAppServices.EnterInstance(Module, Module, "KDFTests", false, true));
		}

		public static void Ok(IResult res)
		{
			Assert.True(res.Success, res.ToString());
		}

		public static IConfiguredDatabaseInfo ConfiguredDatabase()
		{
			IList<IConfiguredDatabaseInfo> infos;
			Ok(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out infos));
			return infos[0];
		}

		public KDFSession BehindLicence()
		{
			Ok(FCompany.OpenCompany(ConfiguredDatabase(), new CIdentifier(KDFAppVersion.ModulKDF), "admin", false, new CUserPassword("admin")));
			Ok(FKDFAppCOMServer.OpenFirm(Server, Database, false, "admin", "admin"));
			Ok(FKDFAppNotifications.RegisterHRModule(Module));
			object data = FCommonServer.CurrentSession.GetData<object>(nameof(FKDFAppServices));
			FieldInfo state = data.GetType().GetField("m_IsKDFExist", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			state.SetValue(data, 1);
			return this;
		}

		public void Dispose()
		{
			if (FKDFAppServices.IsFirmOpened())
				Ok(FKDFAppServices.CloseFirm());
			Ok(FKDFAppServices.ExitInstance());
		}
	}
}
