// Stand-in for the application framework's common services (Sage.PL.Common.*): the session-aware bootstrapper and the plain services it registers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Prism;
using Prism.Ioc;
using Prism.Modularity;
using Sage.PL.Common.Interfaces;
using Sage.PL.Common.Tools;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace Sage.PL.Common.Interfaces
{
	public interface ISessionWithGUI
	{
		bool WithGUI { get; set; }
	}

	public interface IShowMessage
	{
	}

	/// <summary>The modules initialised by the bootstrapper, in initialisation order.</summary>
	public interface IModulesContainer
	{
		IList<IModule> Modules { get; }
	}

	/// <summary>Steps run over all initialised modules after the bootstrapper and before the process ends.</summary>
	public interface IModulesExtender
	{
		void PostInitializeModules();
		void DeinitializeModules();
	}

	public interface IAppStateManager
	{
	}

	public interface ISettingsService
	{
	}

	public interface ITraceLogger
	{
		void Trace(TraceEventType eventType, string message);
	}

	public interface IApplicationFolders
	{
	}

	public interface IGlobalMutexFactory
	{
	}

	public interface IInterProcessCache
	{
	}

	public interface IInterProcessCacheExt
	{
	}
}

namespace Sage.PL.Common.Tools
{
	public static class CommonRegistration
	{
		/// <summary>
		/// Registers a mapping straight in the Unity container behind the registry, with the given
		/// lifetime and injection members (e.g. a fixed constructor argument).
		/// </summary>
		public static void RegisterTypeWithOurPolicy<TFrom, TTo>(IContainerRegistry containerRegistry,
			ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
		{
			containerRegistry.GetContainer().RegisterType<TFrom, TTo>(lifetimeManager, injectionMembers);
		}
	}
}

namespace Sage.PL.Common.Application
{
	/// <summary>
	/// Bootstrapper of the framework's applications: registers the common services (an application
	/// may register its own for the same interfaces afterwards), starts with an empty module catalog
	/// and keeps every initialised module in IModulesContainer.
	/// </summary>
	public abstract class CommonSessionAwareBootstrapper : PrismBootstrapperBase
	{
		protected override void RegisterTypes(IContainerRegistry containerRegistry)
		{
			containerRegistry.RegisterSingleton<ISessionWithGUI, SessionWithGUI>();
			containerRegistry.RegisterSingleton<IModulesContainer, ModulesContainer>();
			containerRegistry.RegisterSingleton<IModulesExtender, ModulesExtender>();
			CommonRegistration.RegisterTypeWithOurPolicy<ITraceLogger, TraceSourceLogger>(containerRegistry,
				new ContainerControlledLifetimeManager(), new InjectionConstructor(new TraceSource("Sage.PL")));
		}

		protected override void OnModuleInitialized(ModuleInfo moduleInfo, IModule module)
		{
			Container.Resolve<IModulesContainer>().Modules.Add(module);
			Container.Resolve<ITraceLogger>().Trace(TraceEventType.Information, "Zainicjalizowano moduł " + moduleInfo.ModuleName);
		}
	}

	public class SessionWithGUI : ISessionWithGUI
	{
		public bool WithGUI { get; set; }
	}

	public class ModulesContainer : IModulesContainer
	{
		public IList<IModule> Modules { get; } = new List<IModule>();
	}

	/// <summary>
	/// Post-initialisation runs once; deinitialisation may follow any number of times and lets a
	/// later post-initialisation run again.
	/// </summary>
	public class ModulesExtender : IModulesExtender
	{
		private readonly IModulesContainer modules;
		private readonly ITraceLogger logger;

		public ModulesExtender(IModulesContainer modules, ITraceLogger logger)
		{
			this.modules = modules;
			this.logger = logger;
		}

		public bool PostInitialized { get; private set; }

		public void PostInitializeModules()
		{
			if (PostInitialized)
				return;
			PostInitialized = true;
			logger.Trace(TraceEventType.Information, "Moduły po inicjalizacji: " + modules.Modules.Count);
		}

		public void DeinitializeModules()
		{
			if (!PostInitialized)
				return;
			PostInitialized = false;
			logger.Trace(TraceEventType.Information, "Deinicjalizacja modułów: " + modules.Modules.Count);
		}
	}

	public class AppStateManager : IAppStateManager
	{
	}

	public class SettingsService : ISettingsService
	{
	}

	public class TraceSourceLogger : ITraceLogger
	{
		private readonly TraceSource traceSource;

		public TraceSourceLogger(TraceSource traceSource)
		{
			this.traceSource = traceSource;
		}

		public void Trace(TraceEventType eventType, string message)
		{
			traceSource.TraceEvent(eventType, 0, message);
		}
	}

	public class ApplicationFolders : IApplicationFolders
	{
	}

	public class GlobalMutexFactory : IGlobalMutexFactory
	{
	}

	public class InterProcessCacheOnMMF : IInterProcessCache
	{
	}

	public class InterProcessCacheExt : IInterProcessCacheExt
	{
	}
}

namespace Sage.PL.Common.Wpf
{
	public class DXShowMessage : IShowMessage
	{
	}
}
