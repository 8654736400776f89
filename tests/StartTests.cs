/*
 * Tests the FKDFAppServices instance and firm lifecycle inside KDFSession scopes. Calls made
 * before entering an instance fail, and OpenFirm is refused without the KDF OLE licence.
 * ExitInstance is refused while a firm is open, until CloseFirm runs. ExtraModules hooks
 * ModuleListToLoadCompleting to add one module to the load list, which the first test finds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cyvetro.Kadry.KDFAppCOMServer;
using Symfonia.Common.Application;
using Symfonia.Common.Defs;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Adds a single module named Dodatkowy.Modul and returns a result named after the handler.
		/// </summary>
		private static IResult ExtraModules(out List<IModuleToLoad> modules)
		{
			modules = new List<IModuleToLoad> { new CModuleToLoad(new AssemblyName("Dodatkowy.Modul"), false) };
			return new CResult("ExtraModules");
		}

		[Fact]
		public void EnterInstanceLoadsTheModulesAndExitInstanceUndoesIt()
		{
			// The handler is subscribed before the session enters the instance and removed in
			// finally, so other tests do not load the extra module.
			FKDFAppServices.ModuleListToLoadCompleting += ExtraModules;
			try
			{
				using (new KDFSession())
				{
					KDFSession.Ok(FKDFAppServices.CheckInstanceEntered());
					Assert.Equal(ApplicationState.Prepared, FApplication.State);
					string[] names = FModules.ModulesToLoad.Select(m => m.AssemblyName.Name).ToArray();
					Assert.Contains("Cyvetro.Modules.Versions", names);
					Assert.Contains("Cyvetro.Modules.KDFAppServicesInstall", names);
					Assert.Contains("Dodatkowy.Modul", names);
					Assert.False(FKDFAppServices.IsFirmOpened());
				}
			}
			finally
			{
				FKDFAppServices.ModuleListToLoadCompleting -= ExtraModules;
			}
			// Once the session is disposed, no instance is entered, so the check fails.
			Assert.True(FKDFAppServices.CheckInstanceEntered().Error);
		}

		[Fact]
		public void EnterInstanceRefusesEmptyArgumentsAndCallsBeforeItFail()
		{
			IResult res = FKDFAppServices.EnterInstance("", "KDFTests", "KDFTests", false, false);
			// An empty module name is the only parameter reported, as an SCTParamException with
			// ParamName moduleName.
			Assert.Equal(new[] { "moduleName" }, res.Errors.OfType<SCTParamException>().Select(e => e.ParamName).ToArray());
			// A null third argument also ends in an error.
			Assert.True(FKDFAppServices.EnterInstance("Testy", "KDFTests", null, false, false).Error);
			// Nothing was entered, so these calls all fail.
			Assert.True(FKDFAppServices.CheckInstanceEntered().Error);
			Assert.True(FKDFAppServices.OpenFirm(KDFSession.Server, KDFSession.Database, "admin", "admin", false).Error);
			Assert.True(FKDFAppServices.ExitInstance().Error);
		}

		[Fact]
		public void OpenFirmMeetsTheLicenceCheckAndClosesTheCompany()
		{
			using (new KDFSession())
			{
				// Without the licence, OpenFirm fails. The application is left short of Entered,
				// with no user logged on and no firm open.
				IResult res = FKDFAppServices.OpenFirm(KDFSession.Server, KDFSession.Database, "admin", "admin", false);
				Assert.True(res.Error);
				Assert.Contains(res.Errors, e => e.Message == KDFAppServicesResources.No_KDF_OLE_Licence);
				Assert.False(FKDFAppServices.IsFirmOpened());
				Assert.NotEqual(ApplicationState.Entered, FApplication.State);
				Assert.True(FKDFAppServices.CheckUserLoggedOn().Error);
				KDFSession.Ok(FKDFAppServices.CheckNoFirmOpened());
				Assert.False(FKDFAppServices.KDFExists);
			}
		}

		[Fact]
		public void OpenFirmOnAnUnknownDatabaseEndsWithTheConfigurationError()
		{
			using (new KDFSession())
			{
				// The database name is unknown, so the error names the missing configuration.
				IResult res = FKDFAppServices.OpenFirm(KDFSession.Server, "nieznana_baza", "admin", "admin", false);
				Assert.Contains(res.Errors, e => e.Message.Contains("Brakuje konfiguracji bazy"));
				Assert.False(FKDFAppServices.IsFirmOpened());
			}
		}

		[Fact]
		public void BehindTheLicenceTheFirmIsOpenAndExitInstanceWaitsForCloseFirm()
		{
			using (KDFSession s = new KDFSession().BehindLicence())
			{
				Assert.True(FKDFAppServices.IsFirmOpened());
				KDFSession.Ok(FKDFAppServices.CheckUserLoggedOn());
				// While the firm is open, CheckNoFirmOpened and ExitInstance both fail.
				Assert.True(FKDFAppServices.CheckNoFirmOpened().Error);
				Assert.True(FKDFAppServices.ExitInstance().Error);
				KDFSession.Ok(FKDFAppServices.CloseFirm());
				Assert.False(FKDFAppServices.IsFirmOpened());
				// Closing a second time is an error.
				Assert.True(FKDFAppServices.CloseFirm().Error);

				// Where OpenKDFOLE stands after a passed check: the engine firm is open, the company is not.
				KDFSession.Ok(FKDFAppCOMServer.OpenFirm(KDFSession.Server, KDFSession.Database, false, "admin", "admin"));
				KDFSession.Ok(FKDFAppNotifications.RegisterHRModule(KDFSession.Module));
				// With only the engine firm open and the HR module registered, ExitInstance is
				// still refused until CloseFirm runs.
				Assert.True(FKDFAppServices.ExitInstance().Error);
				KDFSession.Ok(FKDFAppServices.CloseFirm());
				KDFSession.Ok(FKDFAppServices.CheckNoFirmOpened());
			}
		}
	}
}
