/*
 * Manages the lifetime of an application service instance inside a shared framework. EnterInstance
 * opens a framework session, bootstraps the dependency container once per process, enters the
 * application and initializes owned services, and ExitInstance undoes this. Between those calls,
 * OpenFirm or OpenKDFOLE open a database together with the COM server, offline licence
 * registration and HR module notification, and CloseFirm tears them down. Per-session state lives
 * in a SessionData object stored in the current framework session, while the container and the
 * module-list handlers are static and shared by every session. Public operations report failures
 * through an accumulating IResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Prism.Ioc;
using Prism.Modularity;
using Sage.PL.Common.Interfaces;
using Sage.PL.OnlineLicencing.Interfaces;
using Symfonia.Common.Application;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Symfonia.Common.Licencing;
using Symfonia.Common.Services;
using Symfonia.Common.Subjects.Company;
using Symfonia.Common.Users;
using Cyvetro.Common.Interfaces;

using Cyvetro.Kadry.KDFAppCOMServer;
using Cyvetro.Kadry.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
	public static class FKDFAppServices
	{
		#region fields

		/// <summary>
		/// Process-wide container, set by EnterInstance through SetContainer. Unlike SessionData it
		/// is shared by every session, so the bootstrapper in EnterInstance runs only while this is
		/// still null.
		/// </summary>
		private static IContainerProvider unityContainer;

		internal static Guid LAW_GUID_prawo_Modul = new Guid("BC723BDA-2149-4c67-818A-8577A16347A3");
		internal const string LAW_SHORTCUT_prawo_Modul = "Moduł KIP";
		private const string LAW_SHORTCUT_Wykonanie_raportow = "KIP1";
        private const string LAW_SHORTCUT_Przeglad_dane_Kadr = "KIP65536";
        private const string LAW_SHORTCUT_Modyfik_dane_Kadr = "KIP131072";
        private const string LAW_SHORTCUT_Przeglad_Kalend = "KIP16384";
		private const string LAW_SHORTCUT_Edycja_kalend = "KIP4194304";
		/// <summary>
		/// Gathers the six shortcut constants above, with the module right first, into one array
		/// visible to the assembly.
		/// </summary>
		internal static string[] LIST_SHORTCUT_LAW_FOR_KDF = 
				new string[]
					{
						LAW_SHORTCUT_prawo_Modul,
						LAW_SHORTCUT_Edycja_kalend,
						LAW_SHORTCUT_Modyfik_dane_Kadr,
						LAW_SHORTCUT_Przeglad_dane_Kadr, LAW_SHORTCUT_Przeglad_Kalend, LAW_SHORTCUT_Wykonanie_raportow
					};
        #endregion

        #region properties

        /// <summary>
        /// Replaces the process-wide container. While it is null, GetFunctionality returns false
        /// and CheckKDFLicence reports an error when in online mode.
        /// </summary>
        public static void SetContainer(IContainerProvider uc)
		{
			unityContainer = uc;
		}

		/// <summary>
		/// Fetches the per-session state from the current framework session under the key from
		/// TypeName. On first access it creates an empty SessionData and stores it there, so each
		/// session keeps its own flags and ids. The value seen depends on which session is current
		/// at the time of the call.
		/// </summary>
		private static SessionData m_SessionData
		{
			get
			{
				string key = TypeName;
				SessionData data = (SessionData)FCommonServer.CurrentSession.GetData<SessionData>(key);
				if (data == null)
				{
					data = new SessionData();
					FCommonServer.CurrentSession[key] = data;
				}

				return data;
			}
		}

		/// <summary>
		/// The BoolLock is used both as the initialized flag, read as a bool in conditions, and as
		/// the lock object in Initialize and Deinitialize, so the lock is also per session.
		/// </summary>
		private static BoolLock m_Initialized
		{
			get { return FKDFAppServices.m_SessionData.m_Initialized; }
			set { FKDFAppServices.m_SessionData.m_Initialized = value; }
		}

		/// <summary>
		/// Re-entrancy guard that is true only while Initialize or Deinitialize runs its steps;
		/// either method returns at once while it is set.
		/// </summary>
		private static bool m_Initializing
		{
			get { return FKDFAppServices.m_SessionData.m_Initializing; }
			set { FKDFAppServices.m_SessionData.m_Initializing = value; }
		}
		#endregion

		#region private code

		private static string TypeName
		{
			get { return typeof(FKDFAppServices).Name; }
		}

		/// <summary>
		/// Builds result names such as "FKDFAppServices.Initialize".
		/// </summary>
		private static string ResultName(string name)
		{
			return TypeName + "." + name;
		}

		/// <summary>
		/// Brings up owned services once per session. It checks that the instance is entered,
		/// initializes the COM server, employee events and persons service, then the performance
		/// counters, and sets the initialized flag only when all of them succeed. A failed step
		/// leaves the flag false, so a later call retries from the start.
		/// </summary>
		private static IResult Initialize()
		{
			CResult res = CResult.New(ResultName(nameof (Initialize)));
			try
			{
				lock (FKDFAppServices.m_Initialized)
				{
					// A second call while already initialized or still initializing returns an
					// empty, successful result.
					if (FKDFAppServices.m_Initializing || FKDFAppServices.m_Initialized)
						return res;
					try
					{
						FKDFAppServices.m_Initializing = true;
                        // Removing the handler before adding it keeps a single subscription even
                        // when Initialize runs again after Deinitialize.
                        AppDomain.CurrentDomain.AssemblyResolve -= assemblyResolve;
                        AppDomain.CurrentDomain.AssemblyResolve += assemblyResolve;
						if (!res.Check(FKDFAppServices.CheckInstanceEntered()))
							return res;
						if (!res.Check(FKDFAppServices._InitializeOwnedServices()))
							return res;
						if (!res.Check(FPerformanceCounters.Initialize()))
							return res;
						// Set last, so the flag is true only when every step above has passed.
						FKDFAppServices.m_Initialized.State = true;
					}
					finally
					{
						// Cleared in finally so that an early return or an exception does not
						// leave the guard set and block every later call.
						FKDFAppServices.m_Initializing = false;
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		private static Assembly assemblyResolve(object sender, ResolveEventArgs args)
		{
            return null;
        }

		/// <summary>
		/// Initializes the COM server, then employee events, then the persons service, stopping at
		/// the first failure; Initialize calls it after the instance check.
		/// </summary>
		public static IResult _InitializeOwnedServices()
		{
			CResult res = CResult.New(ResultName(nameof (_InitializeOwnedServices)));
			if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.Initialize()))
				return res;
			if (!res.Check(FKDFEmployeeEvents.Initialize()))
				return res;
			res.Check(HRPersonsService.Initialize());

			return res;
		}

		/// <summary>
		/// Reverses Initialize for the COM server, employee events and performance counters, and
		/// does nothing unless the session is initialized and not mid-transition.
		/// </summary>
		private static IResult Deinitialize()
		{
			CResult res = CResult.New(ResultName(nameof (Deinitialize)));
			try
			{
				lock (FKDFAppServices.m_Initialized)
				{
					if (FKDFAppServices.m_Initializing || !FKDFAppServices.m_Initialized)
						return res;
					try
					{
						FKDFAppServices.m_Initializing = true;
						if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.Deinitialize()))
							return res;
						if (!res.Check(FKDFEmployeeEvents.Deinitialize()))
							return res;
						if (!res.Check(FPerformanceCounters.Deinitialize()))
							return res;
						FKDFAppServices.m_Initialized.State = false;
						// Resets the cached database check to unknown, so the next KDFExists read
						// queries again.
						m_SessionData.m_IsKDFExist = -1;
					}
					finally
					{
						FKDFAppServices.m_Initializing = false;
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Passes only when a framework session is open, EnterInstance has stored a session id in
		/// this session's data, and the application has reached at least the Prepared state.
		/// Otherwise the result carries the not-opened error.
		/// </summary>
		public static IResult CheckInstanceEntered()
		{
			CResult res = SCTParamsValidator.Validate(nameof (CheckInstanceEntered), new IParamValidator[0]);
			if (!FCommonServer.CurrentSessionOpened || m_SessionData.m_SessionId == null || FApplication.State < ApplicationState.Prepared)
			{
				res.Add(new KDFAppServicesException(KDFAppServicesResources.KDFAppServicesInstanceNotOpened));
				return res;
			}

			return res;
		}

		/// <summary>
		/// Opens a session, starts the application and loads modules. On any failure the finally
		/// block calls ExitInstance, so a caller never receives a half-entered instance.
		/// </summary>
		public static IResult EnterInstance(string moduleName, string moduleId, string configId, bool allowGUI,
		                                    bool setDefaultSession)
		{
			CResult res = SCTParamsValidator.Validate(nameof (EnterInstance),
			                                          new CParamValidator("moduleName", moduleName,
			                                                  !string.IsNullOrEmpty(moduleName)),
			                                          new CParamValidator("moduleId", moduleId,
			                                                  !string.IsNullOrEmpty(moduleId)),
			                                          new CParamValidator("configId", configId,
				                                          !string.IsNullOrEmpty(configId)));
			// An empty moduleName, moduleId or configId returns here, before the try block, so the
			// cleanup in finally does not run.
			if (!res)
				return res;
			try
			{
				if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.CheckKDFOLERegistration()))
					return res;
				// The bootstrapper and module post-initialization run only for the first
				// EnterInstance in the process; later calls from other sessions reuse the
				// container.
				if (unityContainer == null)
				{
					var heb = new HRFBootstrapper(false);
					heb.Run();

					SetContainer(heb.Container);

					if (unityContainer != null && unityContainer.IsRegistered<IModulesExtender>())
					{
						unityContainer.Resolve<IModulesExtender>().PostInitializeModules();
					}
				}

				// The session name is the module id followed by the current time in its
				// culture-dependent string form; for example, id "HR" gives "HR" followed by the
				// date and time.
				string sessionName = moduleId + DateTime.Now;
				string sessionOwnerTag;

				if (!res.Check(FCommonServer.OpenSession(sessionName, allowGUI, out sessionOwnerTag)))
					return res;

				// The owner tag is kept so that ExitInstance can pass it back to CloseSession.
				m_SessionData.m_SessionOwnerTag = sessionOwnerTag;


				if (setDefaultSession)
					FCommonServer.DefaultSessionName = FCommonServer.CurrentSession.SessionId;

				// Storing the session id is part of what lets CheckInstanceEntered pass, so it
				// must happen before Initialize is called below.
				m_SessionData.m_SessionId = FCommonServer.CurrentSession.SessionId;
				m_SessionData.m_ModuleName = moduleName;
				m_SessionData.m_ModuleId = moduleId;
				m_SessionData.m_ConfigId = configId;

				// Subscribed before FApplication.EnterInstance, so the handler is in place while
				// the application is entered.
				FModules.ModulesListToLoadCompleting += FModules_ModulesListToLoadCompleting;

				// Initialize runs only after FApplication.EnterInstance succeeds, because its
				// first step, CheckInstanceEntered, needs the application at Prepared or later.
				if (!res.Check(FApplication.EnterInstance(id:"KIP",
				                                          configId: configId,
				                                          productInfoName: "Symfonia Kadry i Płace")) || !res.Check(Initialize()))
					return res;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				if (!res)
					res.Check(FKDFAppServices.ExitInstance());
			}

			return res;
		}

		/// <summary>
		/// Requires an entered instance with no firm open, then deinitializes owned services, lets
		/// the module extender deinitialize modules, and closes the session with the stored id and
		/// owner tag. An open firm stops it before any teardown, so CloseFirm has to come first.
		/// </summary>
		public static IResult ExitInstance()
		{
			CResult res = SCTParamsValidator.Validate(nameof (ExitInstance), new IParamValidator[0]);
			if (!res)
				return res;
			try
			{
				if (!res.Check(FKDFAppServices.CheckInstanceEntered()))
					return res;
				if (!res.Check(FKDFAppServices.CheckNoFirmOpened()) || !res.Check(FKDFAppServices.Deinitialize()))
					return res;
				if (unityContainer != null && unityContainer.IsRegistered<IModulesExtender>())
				{
					unityContainer.Resolve<IModulesExtender>().DeinitializeModules();

				}
				// The session is closed last, after the services that depend on it have been shut
				// down.
				res.Check(FCommonServer.CloseSession(FKDFAppServices.m_SessionData.m_SessionId, FKDFAppServices.m_SessionData.m_SessionOwnerTag));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Assembles the module list in a fixed order: framework core modules, the MSSQL
		/// data-access plugin, the login and versions modules, this service's install module, and
		/// then modules from ModuleListToLoadCompleting subscribers. The out parameter is reused as
		/// a temporary for the last two lists before it is set to the combined list.
		/// </summary>
		private static void FModules_ModulesListToLoadCompleting(out IEnumerable<IModuleToLoad> modulesToLoad)
		{
		    string cmnModuleFullName = ", Version = " + SCTUtility.GetCoreVersion() +
		                               ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
		    string verModuleFullName = ", Version = " + Cyvetro.Modules.Versions.CyvetroVersionsModule.GetVersion() +
		                               ", Culture = neutral, PublicKeytoken = 0caf12c287a8ddfa";
			List<IModuleToLoad> modules = new List<IModuleToLoad>();
			IList<IModuleToLoad> coreModules;
			SCTUtility.Verify(FModules.GetCoreCMNModulesToLoad(out coreModules));
			modules.AddRange(coreModules);
			modules.Add(new CModuleToLoad(new AssemblyName("Symfonia.Modules.DALPlugin.MSSQL" + cmnModuleFullName), true));
			modules.Add(new CModuleToLoad(new AssemblyName("Symfonia.Modules.Login" + cmnModuleFullName), true));
			modules.Add(new CModuleToLoad(new AssemblyName("Cyvetro.Modules.Versions" + verModuleFullName), true));
			SCTUtility.Verify(GetServiceModulesToLoad(out modulesToLoad));
			modules.AddRange(modulesToLoad);
			SCTUtility.Verify(FKDFAppServices._CompleteModuleList(out modulesToLoad));
			modules.AddRange(modulesToLoad);
			modulesToLoad = modules;
		}

		/// <summary>
		/// Returns a one-item list holding the install module, versioned with the executing
		/// assembly's version. If building the list throws, the out list stays null and the
		/// exception is added to the result.
		/// </summary>
		public static IResult GetServiceModulesToLoad(out IEnumerable<IModuleToLoad> modulesToLoad)
		{
			CResult res = SCTParamsValidator.Validate(nameof (GetServiceModulesToLoad), new IParamValidator[0]);
			modulesToLoad = null;
			try
			{
				List<IModuleToLoad> modules = new List<IModuleToLoad>();
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				string moduleFullName = ", Version = " + executingAssembly.GetName().Version +
					        ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
				modules.Add(new CModuleToLoad(new AssemblyName("Cyvetro.Modules.KDFAppServicesInstall" + moduleFullName), true));
				modulesToLoad = modules;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// The custom accessors keep each handler at most once: adding a delegate that is already
		/// present, or removing one that is absent, does nothing. The list is static, so
		/// subscriptions are shared across all sessions.
		/// </summary>
		public static event EventHandlerOutTyped<List<IModuleToLoad>> ModuleListToLoadCompleting
		{
			add
			{
				if (FKDFAppServices._moduleHandler.Contains(value))
					return;
				FKDFAppServices._moduleHandler.Add(value);
			}
			remove
			{
				if (!FKDFAppServices._moduleHandler.Contains(value))
					return;
				FKDFAppServices._moduleHandler.Remove(value);
			}
		}

		private static List<EventHandlerOutTyped<List<IModuleToLoad>>> _moduleHandler = new List<EventHandlerOutTyped<List<IModuleToLoad>>>();

		/// <summary>
		/// Calls each subscribed handler in subscription order and concatenates the modules they
		/// return, skipping null lists. The first handler result with an error stops the loop and
		/// leaves externalModules null, and so does an exception.
		/// </summary>
		private static IResult _CompleteModuleList(out IEnumerable<IModuleToLoad> externalModules)
		{
			CResult cresult = new CResult("CompleteModuleList");
			externalModules = null;
			try
			{
				List<IModuleToLoad> internalModules = new List<IModuleToLoad>();
				foreach (EventHandlerOutTyped<List<IModuleToLoad>> handler in FKDFAppServices._moduleHandler)
				{
					List<IModuleToLoad> handlerModules = null;
					if (cresult.Add(handler(out handlerModules)).Error)
						return cresult;
					if (handlerModules != null)
						internalModules.AddRange(handlerModules);
				}

				externalModules = internalModules;
			}
			catch (Exception ex)
			{
				cresult.Add(ex);
			}

			return cresult;
		}

		/// <summary>
		/// Runs the same checks as CheckFirmOpened, reduced to a bool.
		/// </summary>
		public static bool IsFirmOpened()
		{
			return FKDFAppServices.CheckFirmOpened().Success;
		}

		/// <summary>
		/// A firm counts as open only when the instance is entered, the COM server reports a firm
		/// open, and the application is in the Entered state.
		/// </summary>
		public static IResult CheckFirmOpened()
		{
			CResult res = SCTParamsValidator.Validate(nameof (CheckFirmOpened), new IParamValidator[0]);
			if (!res.Check(FKDFAppServices.CheckInstanceEntered()))
				return res;
			if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.CheckFirmOpened()))
				return res;


			if (FApplication.State != ApplicationState.Entered)
			{
				res.Add(new KDFAppServicesException(KDFAppServicesResources.FirmIsNotOpened));
				return res;
			}

			return res;
		}

		/// <summary>
		/// Passes when the instance is entered and the COM server reports no firm open; unlike
		/// CheckFirmOpened, it does not look at the application state.
		/// </summary>
		public static IResult CheckNoFirmOpened()
		{
			CResult res = SCTParamsValidator.Validate(nameof (CheckNoFirmOpened), new IParamValidator[0]);
			if (!res.Check(FKDFAppServices.CheckInstanceEntered()))
				return res;
			if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.CheckNoFirmOpened()))
				return res;

			return res;
		}

		/// <summary>
		/// Shortcut to the full OpenFirm overload with null database user and administrator
		/// credentials and both integrated flags false.
		/// </summary>
		public static IResult OpenFirm(string serverName, string databaseName, string appUserName, string appUserPwd,
		                               bool appUserInteg)
		{
			return FKDFAppServices.OpenFirm(serverName, databaseName, null, null, false, null,
			                                null, false, appUserName, appUserPwd, appUserInteg);
		}

        /// <summary>
        /// Starts coded as a copy of toCode and encrypts it in place with AES-256. On empty input,
        /// coded comes back unchanged and the result carries the validation error.
        /// </summary>
        private static IResult EncryptString(string toCode, out string coded)
        {
            CResult res = SCTParamsValidator.Validate(nameof(EncryptString), 
                                                      new CParamValidator(nameof(toCode), toCode, !string.IsNullOrEmpty(toCode)));
            coded = toCode;
            if (!res)
                return res;
            try
            {
                res.Check(FCommonServer.Security.EncryptAES256(ref coded));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Opens the firm through the COM server only, without opening a company in the framework.
        /// It verifies the database, checks the licence, opens the COM firm, registers the HR
        /// module, and registers the licence when in offline mode. Unlike OpenFirm, it checks the
        /// database first and does not look up a configured database.
        /// </summary>
        public static IResult OpenKDFOLE(string serverName, string databaseName, string appUserName, string appUserPwd,
		                               bool appUserInteg)
		{
            CResult res =
                SCTParamsValidator.Validate(ResultName(nameof(OpenFirm)),
                                            new CParamValidator(nameof(serverName), serverName, null),
                                            new CParamValidator(nameof(databaseName), databaseName, null),
                                            new CParamValidator(nameof(appUserName), appUserName, null),
                                            new CParamValidator(nameof(appUserPwd), appUserPwd, null));
            // The firm check goes directly to the COM server rather than through
            // CheckNoFirmOpened, which would repeat the instance check already made here.
            if (!res || 
                !res.Check(CheckInstanceEntered()) ||
                !res.Check(KDFAppCOMServer.FKDFAppCOMServer.CheckNoFirmOpened()))
                return res;
            try
            {
                if (!res.Check(VerifyKDFDatabase()))
					return res;

				if (!res.Check(CheckKDFLicence()))
					return res;

				// Set once the database and licence checks pass, so KDFExists can skip both
				// queries.
				m_SessionData.m_IsKDFExist = 1;

				if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.OpenFirm(serverName, databaseName, appUserInteg, appUserName,
					                                                      appUserPwd)))
					return res;

				if (!res.Check(FKDFAppNotifications.RegisterHRModule(m_SessionData.m_ModuleName)))
					return res;

				if (!FTemporaryOnlineLicencing.Settings.Online)
					FLicencing.RegisterLicence(new CLicenceRegistration(KDFAppVersion.SecurDir, new CIdentifier(KDFAppVersion.ModulKDF), _LicenceEventDelgate));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
			finally
            {
                // On failure, only the COM firm and the HR module registration are rolled back,
                // and only when the COM server confirms that a firm is open.
                bool opened;

				if (!res)
					if (res.Check(KDFAppCOMServer.FKDFAppCOMServer.IsFirmOpened(out opened)) && opened)
					{
						res.Check(KDFAppCOMServer.FKDFAppCOMServer.CloseFirm());
						res.Check(FKDFAppNotifications.UnregisterHRModule(m_SessionData.m_ModuleName));
					}
			}

            return res;
        }

		/// <summary>
		/// Opens a company and its COM firm. It finds the configured database matching the server
		/// and database names, opens the company with the module identifier and application user,
		/// checks the licence, opens the COM firm, registers the licence in offline mode and
		/// registers the HR module.
		/// </summary>
		public static IResult OpenFirm(string serverName, string databaseName, string dbUserName, string dbUserPwd,
		                               bool dbUserInteg, string dbAdminName, string dbAdminPwd, bool dbAdminInteg,
		                               string appUserName, string appUserPwd, bool appUserInteg)
		{
			CResult res = SCTParamsValidator.Validate(ResultName(nameof (OpenFirm)), new CParamValidator("serverName", serverName, null), new CParamValidator("databaseName", databaseName, null), new CParamValidator("appUserName", appUserName, null), new CParamValidator("appUserPwd", appUserPwd, null));
			if (!res || !res.Check(FKDFAppServices.CheckInstanceEntered()) || !res.Check(FKDFAppServices.CheckNoFirmOpened()))
				return res;
			try
			{
				IList<IConfiguredDatabaseInfo> databaseInfos = null;
				FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out databaseInfos);

				IConfiguredDatabaseInfo info = null;
				// Takes the first configured entry whose server and database names both match,
				// ignoring case under the current culture; for example, "SRV\SQL" matches
				// "srv\sql".
				foreach (var dbInfo in databaseInfos)
				{
					if (dbInfo.ServerName.Equals(serverName , StringComparison.CurrentCultureIgnoreCase) && 
					    dbInfo.DatabaseName.Equals(databaseName, StringComparison.CurrentCultureIgnoreCase))
					{
						info = dbInfo;
						break;
					}
				}

				if (info != null)
				{
					if (!res.Check(FCompany.OpenCompany(info, new CIdentifier(KDFAppVersion.ModulKDF), appUserName, appUserInteg, new CUserPassword(appUserPwd))))
						return res;
				}
				else
				{
					res.AddAndVerify(new Exception($"Brakuje konfiguracji bazy. Dodaj konfigurację bazy w ADM."));
				}

				if (!res.Check(FKDFAppServices.CheckKDFLicence()))
					return res;

				m_SessionData.m_IsKDFExist = 1;

				if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.OpenFirm(serverName, databaseName, appUserInteg, appUserName,
									  appUserPwd)))
					return res;

				if (!FTemporaryOnlineLicencing.Settings.Online)
					FLicencing.RegisterLicence(new CLicenceRegistration(KDFAppVersion.SecurDir, new CIdentifier(KDFAppVersion.ModulKDF), _LicenceEventDelgate));

				if (!res.Check(FKDFAppNotifications.RegisterHRModule(m_SessionData.m_ModuleName)))
					return res;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				// On any failure, rolls back what was opened. The COM firm and HR module
				// registration are undone if the COM server reports a firm open, and the company
				// is closed if the application reached the Entered state.
				if (!res)
				{
					bool opened;

					if (res.Check(KDFAppCOMServer.FKDFAppCOMServer.IsFirmOpened(out opened)) && opened)
					{
						res.Check(KDFAppCOMServer.FKDFAppCOMServer.CloseFirm());
						res.Check(FKDFAppNotifications.UnregisterHRModule(m_SessionData.m_ModuleName));
					}

					if (FApplication.State == ApplicationState.Entered)
						res.Check(FCompany.CloseCompany());
				}
			}

			return res;
		}

		public static IResult CloseFirm()
		{
			CResult res = SCTParamsValidator.Validate(ResultName("CloseFirm"), new IParamValidator[0]);
			if (!res || !res.Check(FKDFAppServices.CheckInstanceEntered()) || !res.Check(KDFAppCOMServer.FKDFAppCOMServer.CheckFirmOpened()))
				return res;
			try
			{
				// Teardown mirrors OpenFirm in reverse: COM firm, licence, HR module, then
				// company, which OpenKDFOLE does not open. A failed step stops the sequence,
				// leaving the later parts open.
				if (!res.Check(KDFAppCOMServer.FKDFAppCOMServer.CloseFirm()))
					return res;

				if (!FTemporaryOnlineLicencing.Settings.Online && !res.Check(FLicencing.UnregisterLicenceDecorator(KDFAppVersion.SecurDir)))
					return res;

				if (!res.Check(FKDFAppNotifications.UnregisterHRModule(m_SessionData.m_ModuleName)))
					return res;

				if (FApplication.State == ApplicationState.Entered && !res.Check(FCompany.CloseCompany()))
					return res;

				// Resets the cached database check only after every teardown step has passed.
				m_SessionData.m_IsKDFExist = -1;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Requires an open firm, through CheckFirmOpened, and at least one user logged in
		/// according to the login service.
		/// </summary>
		public static IResult CheckUserLoggedOn()
		{
			CResult res = SCTParamsValidator.Validate(nameof (CheckUserLoggedOn), new IParamValidator[0]);
			if (!res.Check(FKDFAppServices.CheckFirmOpened()))
				return res;
			if (!FLoginService.IsAnyUserLoggedIn())
			{
				res.Add(new KDFAppServicesException(KDFAppServicesResources.KDFAppServicesUserIsNotLoggedOn));
				return res;
			}

			return res;
		}

		/// <summary>
		/// Tri-state cache in SessionData: -1 unknown, 0 absent, 1 present. When unknown, it runs
		/// the database check and then the licence check, storing 0 on the first failure and 1 when
		/// both pass. Later reads return the cached value until CloseFirm or Deinitialize resets it
		/// to -1.
		/// </summary>
		public static bool KDFExists
		{
			get
			{
				if (m_SessionData.m_IsKDFExist < 0)
				{
					if (VerifyKDFDatabase().Error)
					{
						m_SessionData.m_IsKDFExist = 0;
						return false;
					}

					if (CheckKDFLicence().Error)
					{
						m_SessionData.m_IsKDFExist = 0;
						return false;
					}

					m_SessionData.m_IsKDFExist = 1;
					return true;
				}

				return m_SessionData.m_IsKDFExist != 0;
			}
		}

		/// <summary>
		/// Runs the stored read with the expected database version as an Int32 parameter and maps
		/// each returned code. Codes 1 to 4 each add an info message and an error, code 5 adds an
		/// info message and a warning, and any other code adds nothing. A read that returns no rows
		/// leaves the result successful.
		/// </summary>
		public static IResult VerifyKDFDatabase()
		{
			CResult result = CResult.New(nameof(VerifyKDFDatabase));
			try
			{
				// int.Parse throws if the version string is not an integer; the exception is
				// caught below and added to the result.
				IDALResult request1 = DALFExec.ExecuteCmd(new CDALRequest("Read_VerifyKDFDatabaseForHRF", new DataTable("SCTReservedAnyEntity"), (ICollection<ICondition>) null, (ICollection<IOrderedCol>) null, (ICollection<IAggregate>) null,
					                                                          new DALParameter[1]
					                                                          {
						                                                          new DALParameter("Version", DbType.Int32, int.Parse(KDFAppVersion.KDFAppDatabaseVersion), ParameterDirection.Input)
					                                                          }, ResultSetModifiers.TopOne) { CreateParametersForColumns = false });
				if (!result.Check((IResult) request1))
					return result;

				DbDataReader dataReader;
				using (dataReader = (DbDataReader) request1.DataReader)
				{
					while (dataReader.Read())
					{
						switch (dataReader.GetInt32(0))
						{
							case 1:
								result.AddInfo(KDFAppServicesResources.NotKDFBase);
								result.Add((Exception)new KDFAppServicesException(KDFAppServicesResources.NotKDFBase));
								break;

							case 2:
								result.AddInfo(KDFAppServicesResources.KDFBaseVersionNotSupported);
								result.Add((Exception)new KDFAppServicesException(KDFAppServicesResources.KDFBaseVersionNotSupported));
								break;

							case 3:
								result.AddInfo(KDFAppServicesResources.KDFBaseBrokenConversion);
								result.Add((Exception)new KDFAppServicesException(KDFAppServicesResources.KDFBaseBrokenConversion));
								break;

							case 4:
								result.AddInfo(KDFAppServicesResources.KDFBaseInMigrationState);
								result.Add((Exception)new KDFAppServicesException(KDFAppServicesResources.KDFBaseInMigrationState));
								break;
							case 5:
								result.AddInfo(KDFAppServicesResources.NO_Periods);
								result.Add((Exception)new SCTWarning(KDFAppServicesResources.NO_Periods));
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		private static IResult _LicenceEventDelgate(string prefic, LicenceEventType eventType, IResult res)
		{
			CResult r = new CResult("LicenceEventDelegate");
			if (!prefic.Equals(KDFAppVersion.SecurDir))
				return r;
			switch (eventType)
			{
				case LicenceEventType.LicenceChanged:
					break;
				case LicenceEventType.LicenceExpired:
					break;
				case LicenceEventType.LicenceExpiredGracefull:
					break;
				case LicenceEventType.LicenceGotExpired:
					break;
				case LicenceEventType.LicenceInvalidError:
					break;
				case LicenceEventType.LicenceInvalidValidationError:
					break;
				case LicenceEventType.LicenceInvalidDomainError:
					break;
				case LicenceEventType.LicenceLimitExceeded:
					break;
				case LicenceEventType.LicenceRegistered:
					break;
				case LicenceEventType.LicenceUnregistered:
					break;
				default:
					break;
			}
			return r;
		}

		/// <summary>
		/// Return true if functionality is available 
		/// </summary>
		public static bool GetFunctionality(string modulePrefix, string functionalityPrefix)
		{
			// Any exception, including a failed resolve, is swallowed, and the method returns
			// false, as it also does when there is no container.
			try
			{
				if (unityContainer == null)
					return false;

				var functionalitiesService = (IFunctionalitiesService)unityContainer.Resolve(typeof(IFunctionalitiesService));

				var availableFunctionalitiesDict = functionalitiesService.GetAvailableFunctionalitiesDict();


				// The dictionary lookup and the UseLimit copy use Resource.ModulePrefix and
				// Resource.FunctionalityPrefix rather than the arguments. If that module key is
				// absent, the method returns false without asking the service.
				if (!availableFunctionalitiesDict.ContainsKey(Resource.ModulePrefix))
					return false;


				foreach (var functionality in availableFunctionalitiesDict[Resource.ModulePrefix])
				{
					if (functionality.Code == Resource.FunctionalityPrefix)
					{
                        // Copies the use limit of the first functionality whose code matches onto
                        // the COM server before availability is checked.
                        KDFAppCOMServer.FKDFAppCOMServer.UseLimit = functionality.UseLimit;
						break;
					}
				}

				return functionalitiesService.IsModuleFunctionalityAvailable(modulePrefix, functionalityPrefix);

			}
			catch (Exception)
			{ }

			return false;
		}

		/// <summary>
		/// In online mode, availability comes from the functionalities service through
		/// GetFunctionality; in offline mode, a licence counts as found when any visible licence
		/// has the prefix SecurDir. When none is found, the no-licence error is added, so online
		/// with no container the result carries both the bootstrapper error and the no-licence
		/// error.
		/// </summary>
		public static IResult CheckKDFLicence()
		{
			CResult cresult = CResult.New("Sprawdzanie licencji");

			string suireDir = KDFAppVersion.SecurDir;
			string suireDirKDF = KDFAppVersion.SucureDirKDF;

			bool exist = false;


			if (FTemporaryOnlineLicencing.Settings.Online)
			{
				if (unityContainer != null)
				{
					exist = GetFunctionality(Resource.ModulePrefix,
						Resource.FunctionalityPrefix);
				}
				else
				{
					cresult.Add(new KDFAppServicesException("Brak inicjalizacji bootstrappera!"));
				}
			}
			else
			{
				List<ILicence> licences = null;


				if (!cresult.Check(FLicencing.GetVisibleLicences(out licences)))
					return cresult;


				foreach (ILicence lic in licences)
				{
					if (lic.Prefix == suireDir)
					{
						exist = true;
						break;
					}
				}
			}

			if (!exist)
				return cresult.Add(new KDFAppServicesException(KDFAppServicesResources.No_KDF_OLE_Licence));

			return cresult;
		}
		#endregion
	    /// <summary>
	    /// Per-session holder for this class's state, created lazily by m_SessionData and kept in
	    /// the framework session.
	    /// </summary>
	    private class SessionData
	    {
		    public void Initialize()
		    {
			    
		    }

		    public void Deinitialize()
		    {
			    m_Initialized.State = false;
		    }

	        public bool m_Initializing;
	        public BoolLock m_Initialized = new BoolLock(false);
	        /// <summary>
	        /// -1 means not yet checked, 0 absent and 1 present; see KDFExists.
	        /// </summary>
	        public int m_IsKDFExist = -1;
	        public string m_ModuleName;
	        public string m_ModuleId;
	        public string m_ConfigId;
	        /// <summary>
	        /// Set by EnterInstance. CheckInstanceEntered treats null as not entered, and
	        /// ExitInstance closes the session with this id and m_SessionOwnerTag.
	        /// </summary>
	        public string m_SessionId;
	        public string m_SessionOwnerTag;
	    }
	}
}
