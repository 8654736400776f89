/*
 * Tracks, per server session, which HR modules have registered for application-action
 * notifications and relays those actions between sessions through the shared notification context.
 * All state lives in a SessionData object stored in the current session, so the flags, the module
 * list and the subscribers are seen only by that session. Every public method calls Initialize
 * first, which hooks firm logon and logoff and subscribes to two context keys. Registrations
 * arrive through context changes and through a replay of stored values at logon, and
 * NotifyKDFAppAction publishes only while the module list is non-empty.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
using Symfonia.Common.Application;
using Symfonia.Common.Defs;
using Symfonia.Common.Services.Notifications;
using System;
using System.Collections.Generic;

    public static class FKDFAppNotifications
    {
        /// <summary>
        /// Context key for action broadcasts, used by Initialize, Deinitialize and
        /// NotifyKDFAppAction.
        /// </summary>
        private const string GE_CHANGED_GLOBAL_CONTEXT_KEY = "FKDFAppNotifications_GlobalContextEvent{C25C85BD-03F0-4fb1-947F-CFF3D4FE769C}";
        /// <summary>
        /// Context key for registration broadcasts: RegisterHRModule and UnregisterHRModule write
        /// to it, and ReadHRModulesRegistrations replays every value stored under it.
        /// </summary>
        private const string GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY = "FKDFAppNotifications_Registration_GlobalContextEvent{C25C85BD-03F0-4fb1-947F-CFF3D4FE769C}";
        /// <summary>
        /// Context tag that marks a registration as an HR-module registration;
        /// UpdateHRModuleRegistration ignores registrations that carry any other tag.
        /// </summary>
        private static readonly string s_HRModuleRegistration = "HRModuleRegistration";

        /// <summary>
        /// Returns the SessionData stored in the current session under the type name. On first
        /// access it creates an empty one and stores it, so every later access in the same session
        /// shares that instance.
        /// </summary>
        private static FKDFAppNotifications.SessionData m_SessionData
        {
            get
            {
                string typeName = FKDFAppNotifications.TypeName;
                FKDFAppNotifications.SessionData sessionData = FCommonServer.CurrentSession.GetData<FKDFAppNotifications.SessionData>(typeName);
                if (sessionData == null)
                {
                    sessionData = new FKDFAppNotifications.SessionData();
                    FCommonServer.CurrentSession[typeName] = sessionData;
                }
                return sessionData;
            }
        }

        /// <summary>
        /// Per-session BoolLock that serves both as the initialized flag and as the object
        /// Initialize and Deinitialize lock on, so they serialize per session rather than globally.
        /// </summary>
        private static BoolLock m_Initialized
        {
            get
            {
                return FKDFAppNotifications.m_SessionData.m_Initialized;
            }
            set
            {
                FKDFAppNotifications.m_SessionData.m_Initialized = value;
            }
        }

        /// <summary>
        /// Set while Initialize or Deinitialize is running. A C# lock can be re-entered by the
        /// thread that already holds it, so this flag is what stops a nested call made from inside
        /// those methods from starting the work again.
        /// </summary>
        private static bool m_Initializing
        {
            get
            {
                return FKDFAppNotifications.m_SessionData.m_Initializing;
            }
            set
            {
                FKDFAppNotifications.m_SessionData.m_Initializing = value;
            }
        }

        private static string TypeName
        {
            get
            {
                return typeof(FKDFAppNotifications).Name;
            }
        }

        private static string ResultName(string name)
        {
            return FKDFAppNotifications.TypeName + "." + name;
        }

        /// <summary>
        /// Idempotent set-up for the current session. It returns a successful result without doing
        /// anything when the session is already initialized, or when it is called re-entrantly
        /// during initialization.
        /// </summary>
        public static IResult Initialize()
        {
            CResult result = CResult.New("Initialize");
            try
            {
                lock (FKDFAppNotifications.m_Initialized)
                {
                    if (FKDFAppNotifications.m_Initializing || FKDFAppNotifications.m_Initialized)
                        return result;
                    try
                    {
                        FKDFAppNotifications.m_Initializing = true;
                        FKDFAppNotifications.m_SessionData.Initialize();
                        FNotifications.Initialize();
                        FContext.Initialize();
                        FApplication.FirmLoggedOn -= new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOn);
                        FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOn);
                        FApplication.FirmLoggedOff -= new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOff);
                        FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOff);
                        // If firm logon has already happened, the logon event will not fire again,
                        // so registrations are read now. On failure this returns early without
                        // setting m_Initialized; the handlers above are removed first, so a retry
                        // does not attach them twice.
                        if (FApplication.State == ApplicationState.FirmLoggedOn && !result.Check(FKDFAppNotifications.FApplication_FirmLoggedOn(null, EventArgs.Empty)))
                            return result;
                        // Both keys route to the same handler, which tells action data from
                        // registrations by which part of the KDFAppActionDataCMN is set. The
                        // registration subscription keeps this session's module list current after
                        // logon.
                        SCTUtility.Verify(FContext.SubscribeForValueChanges(new ContextChangedEvHandler(FKDFAppNotifications.FGlobalContext_GlobalContextEvent), GE_CHANGED_GLOBAL_CONTEXT_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
                        SCTUtility.Verify(FContext.SubscribeForValueChanges(new ContextChangedEvHandler(FKDFAppNotifications.FGlobalContext_GlobalContextEvent), GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
                        // The session is marked initialized only after every step has succeeded;
                        // an exception anywhere above skips this line and goes to the rollback
                        // below.
                        FKDFAppNotifications.m_Initialized.State = true;
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                        // The rollback runs no matter how far set-up got, undoing the
                        // subscriptions and event hooks. The exception is kept in the result, not
                        // rethrown.
                        SCTUtility.Verify(FContext.UnSubscribeFromValueChanges(new ContextChangedEvHandler(FKDFAppNotifications.FGlobalContext_GlobalContextEvent), GE_CHANGED_GLOBAL_CONTEXT_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
                        SCTUtility.Verify(FContext.UnSubscribeFromValueChanges(new ContextChangedEvHandler(FKDFAppNotifications.FGlobalContext_GlobalContextEvent), GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
                        FApplication.FirmLoggedOn -= new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOn);
                        FApplication.FirmLoggedOff -= new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOff);
                    }
                    finally
                    {
                        // Cleared in every outcome, including the early returns, so a later call
                        // is not mistaken for a re-entrant one.
                        FKDFAppNotifications.m_Initializing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Reverses Initialize for the current session: it removes the context subscriptions and
        /// firm events, then drops the module list and clears the initialized flag through
        /// SessionData.Deinitialize. It does nothing if the session is not initialized or if called
        /// during initialization. Subscribers to KDFNotification stay attached.
        /// </summary>
        internal static IResult Deinitialize()
        {
            CResult cresult = new CResult("Deinitialize");
            try
            {
                lock (FKDFAppNotifications.m_Initialized)
                {
                    if (FKDFAppNotifications.m_Initializing || !FKDFAppNotifications.m_Initialized)
                        return cresult;
                    try
                    {
                        FKDFAppNotifications.m_Initializing = true;
                        SCTUtility.Verify(FContext.UnSubscribeFromValueChanges(new ContextChangedEvHandler(FKDFAppNotifications.FGlobalContext_GlobalContextEvent), GE_CHANGED_GLOBAL_CONTEXT_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
                        SCTUtility.Verify(FContext.UnSubscribeFromValueChanges(new ContextChangedEvHandler(FKDFAppNotifications.FGlobalContext_GlobalContextEvent), GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
                        FApplication.FirmLoggedOn -= new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOn);
                        FApplication.FirmLoggedOff -= new ResultEventHandler<EventArgs>(FKDFAppNotifications.FApplication_FirmLoggedOff);
                        // Runs last, so if an earlier step throws, the session stays marked
                        // initialized and the failure is reported through the outer catch.
                        FKDFAppNotifications.m_SessionData.Deinitialize();
                    }
                    finally
                    {
                        FKDFAppNotifications.m_Initializing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                cresult.Add(ex);
            }
            return cresult;
        }

        /// <summary>
        /// Reloads the module list from the stored registrations. Initialize also calls it
        /// directly, with a null sender, when the firm is already logged on.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            CResult cresult = CResult.New("FApplication_FirmLoggedOn");
            cresult.Check(FKDFAppNotifications.ReadHRModulesRegistrations());
            return cresult;
        }

        /// <summary>
        /// Drops the module list, so NotifyKDFAppAction publishes nothing and
        /// IsClientNototifyKDFApplication reports false until registrations are read again or a new
        /// registration arrives.
        /// </summary>
        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            CResult cresult = CResult.New("FApplication_FirmLoggedOff");
            FKDFAppNotifications.m_SessionData.m_HRModulesWorking = null;
            return cresult;
        }

        /// <summary>
        /// Applies one registration to the session's module list. Only registrations tagged with
        /// s_HRModuleRegistration count: a true Value adds the application name once, and a false
        /// Value removes it. For example, registering "A" twice and then unregistering it leaves an
        /// empty list. Any exception, including one from a null argument, is swallowed.
        /// </summary>
        private static void UpdateHRModuleRegistration(KDFAppActionDataCMN gcv)
        {
            try
            {
                if (gcv.registration != null && gcv.registration.Mcontext == FKDFAppNotifications.s_HRModuleRegistration)
                {
                    // Created lazily, so a registration that arrives after logoff, when the list
                    // is null, starts a fresh list.
                    if (FKDFAppNotifications.m_SessionData.m_HRModulesWorking == null)
                        FKDFAppNotifications.m_SessionData.m_HRModulesWorking = new List<string>();
                    if (gcv.registration.Value)
                    {
                        if (!FKDFAppNotifications.m_SessionData.m_HRModulesWorking.Contains(gcv.registration.MAplication))
                            FKDFAppNotifications.m_SessionData.m_HRModulesWorking.Add(gcv.registration.MAplication);
                    }
                    else if (FKDFAppNotifications.m_SessionData.m_HRModulesWorking.Contains(gcv.registration.MAplication))
                        FKDFAppNotifications.m_SessionData.m_HRModulesWorking.Remove(gcv.registration.MAplication);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the module list by replaying every registration stored under the registration
        /// key since SCTDateTime.MinValue, in the order ReadValues returns them, so the last change
        /// for each name decides. If reading fails, the old list is left untouched and the failure
        /// is returned.
        /// </summary>
        private static IResult ReadHRModulesRegistrations()
        {
            CResult cresult = CResult.New("ReadHRModulesRegistrations");
            List<NotificationValue> notificationList;
            if (!cresult.Check(FNotifications.ReadValues("NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}", GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY, SCTDateTime.MinValue, out notificationList)))
                return cresult;

            // Reset before the replay so that only the stored history decides the result.
            FKDFAppNotifications.m_SessionData.m_HRModulesWorking = new List<string>();

            foreach (NotificationValue notificationValue in notificationList)
            {
                // Values of other types are skipped. Entries that carry action data but no
                // registration pass through UpdateHRModuleRegistration without effect.
                if (notificationValue.Value != null && notificationValue.Value is KDFAppActionDataCMN)
                    FKDFAppNotifications.UpdateHRModuleRegistration(notificationValue.Value as KDFAppActionDataCMN);
            }
            return cresult;
        }

        /// <summary>
        /// Announces a module name to other sessions by writing a registration with Value true. The
        /// change handler ignores values generated in this session, so this session's own list
        /// picks up the name only when ReadHRModulesRegistrations replays the stored values.
        /// </summary>
        public static IResult RegisterHRModule(string name)
        {
            CResult cresult = CResult.New("RegisterHRModule");
            if (!cresult || !cresult.Check(FKDFAppNotifications.Initialize()))
                return cresult;

            CResult.Verify(FContext.SetValue(GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY, new KDFAppActionDataCMN(new KDFAppRegistration(FKDFAppNotifications.s_HRModuleRegistration, name, true), DataChangeType.DataChanged, null), "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));

            return cresult;
        }

        /// <summary>
        /// Counterpart of RegisterHRModule that writes Value false; receiving sessions remove the
        /// name from their lists.
        /// </summary>
        public static IResult UnregisterHRModule(string name)
        {
            CResult cresult = CResult.New("UnregisterHRModule");
            if (!cresult || !cresult.Check(FKDFAppNotifications.Initialize()))
                return cresult;

            CResult.Verify(FContext.SetValue(GE_CHANGED_GLOBAL_CONTEXT_REGISTRATION_KEY, new KDFAppActionDataCMN(new KDFAppRegistration(FKDFAppNotifications.s_HRModuleRegistration, name, false), DataChangeType.DataChanged, null), "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));

            return cresult;
        }

        /// <summary>
        /// Subscribers are kept in the current session's SessionData. Each session therefore has
        /// its own handler list, and only handlers added in that session are called for the actions
        /// it receives.
        /// </summary>
        public static event KDFNotificationHandler KDFNotification
        {
            add
            {
                FKDFAppNotifications.m_SessionData.m_KDFNotificationHandlers += value;
            }
            remove
            {
                FKDFAppNotifications.m_SessionData.m_KDFNotificationHandlers -= value;
            }
        }

        /// <summary>
        /// Handles changes under both subscribed keys. Values that are not NotificationValue and
        /// values generated in this session are ignored, so a session never reacts to its own
        /// broadcasts. Action data goes to the KDFNotification subscribers, a registration updates
        /// the module list, and all exceptions are swallowed.
        /// </summary>
        private static void FGlobalContext_GlobalContextEvent(object sender, ContextEventArgs args)
        {
            NotificationValue notificationValue = args.Value as NotificationValue;
            if (notificationValue == null || notificationValue.GeneratedInThisSession)
                return;
            try
            {
                if (notificationValue.Value is KDFAppActionDataCMN)
                {
                    KDFAppActionDataCMN gcv = notificationValue.Value as KDFAppActionDataCMN;
                    if (gcv != null)
                    {
                        // An exception in a handler is swallowed, and the later handlers and the
                        // registration update in the same value still run.
                        if (gcv.dane != null && FKDFAppNotifications.m_SessionData.m_KDFNotificationHandlers != null)
                            foreach (KDFNotificationHandler handler in FKDFAppNotifications.m_SessionData.m_KDFNotificationHandlers.GetInvocationList())
                            {
                                try
                                {
                                    handler(gcv.dane);
                                }
                                catch
                                {
                                }
                            }
                        // A value can carry both parts; the registration is applied after the
                        // handlers have run.
                        if (gcv.registration != null)
                            FKDFAppNotifications.UpdateHRModuleRegistration(notificationValue.Value as KDFAppActionDataCMN);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Publishes an action to other sessions. After validating par and ensuring initialization,
        /// it publishes only when at least one HR module is known to be registered. With a null or
        /// empty list it returns without error and publishes nothing.
        /// </summary>
        public static IResult NotifyKDFAppAction(KDFAppActionData par)
        {
            CResult cresult = SCTParamsValidator.Validate("NotifyKDFAppAction", new IParamValidator[1]
            {
        new CParamValidator("KDFAppActionData", par, (IValidationAttribute[]) null)
            });
            if (!cresult || !cresult.Check(FKDFAppNotifications.Initialize()))
                return cresult;
            if (FKDFAppNotifications.m_SessionData.m_HRModulesWorking == null || FKDFAppNotifications.m_SessionData.m_HRModulesWorking.Count == 0)
                return cresult;

            // The action is wrapped with its registration part left null, so receivers only pass
            // it to their handlers.
            CResult.Verify(FContext.SetValue(GE_CHANGED_GLOBAL_CONTEXT_KEY, new KDFAppActionDataCMN(par, DataChangeType.DataChanged, null), "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));

            return cresult;
        }

        /// <summary>
        /// Sets jestKlient to true only when initialization succeeds and the session's module list
        /// holds at least one name. It stays false on failure, after logoff, and before any
        /// registration is known.
        /// </summary>
        public static IResult IsClientNototifyKDFApplication(out bool jestKlient)
        {
            CResult cresult = CResult.New("IsClientNototifyKDFApplication");
            jestKlient = false;
            if (!cresult || !cresult.Check(FKDFAppNotifications.Initialize()))
                return cresult;

            if (FKDFAppNotifications.m_SessionData.m_HRModulesWorking == null || FKDFAppNotifications.m_SessionData.m_HRModulesWorking.Count == 0)
                return cresult;
            jestKlient = true;
            return cresult;
        }

        /// <summary>
        /// Per-session state object, stored under TypeName by the m_SessionData property.
        /// </summary>
        private class SessionData
        {
            public BoolLock m_Initialized = new BoolLock(false);
            public bool m_Initializing;
            /// <summary>
            /// Null means registrations are unknown, as before the first read or after logoff; the
            /// checks that gate publishing treat null like an empty list.
            /// </summary>
            public List<string> m_HRModulesWorking;
            /// <summary>
            /// Multicast delegate behind the KDFNotification event.
            /// </summary>
            public KDFNotificationHandler m_KDFNotificationHandlers;

            public void Initialize()
            {
            }

            /// <summary>
            /// Clears the list through the static accessor, which resolves to this instance when
            /// FKDFAppNotifications.Deinitialize calls it in the same session.
            /// </summary>
            public void Deinitialize()
            {
                FKDFAppNotifications.m_SessionData.m_HRModulesWorking = null;
                this.m_Initialized.State = false;
            }
        }
    }
}
