/*
 * Configures the dependency container and module catalog for a session-aware bootstrapper that
 * creates no shell window. RegisterTypes lets the base class register first and then maps the
 * application's interfaces to implementations, most of them as singletons. It then resolves the
 * GUI session singleton and stores in it the withGUI flag given to the constructor.
 * CreateModuleCatalog starts from the base catalog and appends a fixed list of modules.
 */
using System.Diagnostics;
using System.Windows;
using Unity.Injection;
using Unity.Lifetime;
using Prism;
using Prism.Ioc;
using Prism.Mvvm;
using Sage.PL.App.Interfaces;
using Sage.PL.CMNLibs.Interfaces;
using Sage.PL.Common.Application;
using Sage.PL.Common.Interfaces;
using Sage.PL.Common.Tools;
using Sage.PL.Navigation.WPF.Module;
using Cyvetro.Modules.Versions;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Symfonia.Common.Services;
using Sage.PL.OnlineLicencing.Interfaces;
using Symfonia.Common.Subjects;
using Symfonia.Common.Licencing;
using Prism.Modularity;
using Sage.PL.Users.Module;
using Sage.PL.Administration.SQL.Module;
using Sage.PL.Navigation.WPF;
using Sage.PL.Company.SQL.Module;
using Sage.PL.OnlineLicencing.SQL.Module;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class HRFBootstrapper : CommonSessionAwareBootstrapper
    {
        /// <summary>
        /// Copied into the ISessionWithGUI singleton at the end of RegisterTypes; the constructor
        /// argument alone decides its value.
        /// </summary>
        private bool withGUI;
        /// <summary>
        /// A single trace source per bootstrapper, passed explicitly to the TraceSourceLogger
        /// constructor during registration.
        /// </summary>
        private TraceSource traceSource = new TraceSource("TraceSourceApp");


        public HRFBootstrapper(bool wGUI)
        {
            withGUI = wGUI;
        }
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            base.RegisterTypes(containerRegistry);

            containerRegistry.RegisterSingleton<ISessionWithGUI, SessionWithGUI>();
            // IApplicationInfo is a singleton, but IProductLineInfo below is transient, so each
            // IProductLineInfo resolution builds a new ApplicationInfo separate from the
            // IApplicationInfo instance.
            containerRegistry.RegisterSingleton<IApplicationInfo, ApplicationInfo>();
            containerRegistry.Register<IProductLineInfo, ApplicationInfo>();
            containerRegistry.RegisterSingleton<IBusinessLine, ProductBusinessLine>();
            containerRegistry.RegisterSingleton<IShellNavigator, Sage.PL.MFCApplication.ShellNavigator.ShellNavigatorMFC>();
            containerRegistry.Register<IShowMessage, Sage.PL.Common.Wpf.DXShowMessage>();
            // The constructor of CMNLibsRunParams4KDF takes IApplicationInfo, which the container
            // supplies from the singleton registered above.
            containerRegistry.RegisterSingleton<ICMNLibsRunParams, CMNLibsRunParams4KDF>();
            containerRegistry.RegisterSingleton<IModulesContainer, ModulesContainer>();
            containerRegistry.RegisterSingleton<IAppStateManager, AppStateManager>();
            containerRegistry.RegisterSingleton<ISettingsService, SettingsService>();
            // Registered through a helper with a container-controlled lifetime and an explicit
            // constructor argument, so the logger is built once, around this bootstrapper's
            // traceSource rather than a container-chosen one.
            CommonRegistration.RegisterTypeWithOurPolicy<ITraceLogger, TraceSourceLogger>(containerRegistry, new ContainerControlledLifetimeManager(),
                new InjectionConstructor(traceSource));
            containerRegistry.RegisterSingleton<ILicencesAdminApp, KDLicencesAdminApp>();
            containerRegistry.Register<IApplicationFolders, ApplicationFolders>();
            containerRegistry.RegisterSingleton<IModulesExtender, ModulesExtender>();
            containerRegistry.Register<IGlobalMutexFactory, GlobalMutexFactory>();
            containerRegistry.Register<IInterProcessCache, InterProcessCacheOnMMF>();
            containerRegistry.Register<IInterProcessCacheExt, InterProcessCacheExt>();

            // Must come after the ISessionWithGUI registration above; because that registration is
            // a singleton, the instance flagged here is the one every later resolution receives.
            Container.Resolve<ISessionWithGUI>().WithGUI = withGUI;
        }   
        protected override DependencyObject CreateShell()
        {
            // Returning null means no main window is created by this bootstrapper.
            return null;
        }
        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            base.ConfigureModuleCatalog(moduleCatalog);
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            // Begins from the catalog the base class creates, so any modules it already contains
            // are kept, and appends these modules in the order listed.
            IModuleCatalog moduleCatalog = base.CreateModuleCatalog();
            moduleCatalog.AddModule(typeof(NavigationModule));
            moduleCatalog.AddModule(typeof(Sage.PL.CMNLibs.Module.CMNLibsModule));
            moduleCatalog.AddModule(typeof(AdministrationSQLModule));
            moduleCatalog.AddModule(typeof(Sage.PL.Database.SQL.Module.DatabaseSQLModule));
            moduleCatalog.AddModule(typeof(UsersExtendedSQLModule));
            moduleCatalog.AddModule(typeof(CompanySQLModule));
            moduleCatalog.AddModule(typeof(Sage.PL.LockService.Module.LockServiceModule));
            moduleCatalog.AddModule(typeof(OnlineLicencingSQLModule));
            return moduleCatalog;
        }

    }
}
