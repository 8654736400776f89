// Stand-in for Prism's bootstrapper and view-model locator (Prism, Prism.Mvvm): Run builds the container, registers types, fills the module catalog and initialises its modules.
using System;
using System.Collections.Generic;
using System.Windows;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Mvvm;

namespace Prism
{
	public abstract class PrismBootstrapperBase
	{
		private IContainerExtension containerExtension;

		public IContainerProvider Container => containerExtension;

		protected IModuleCatalog ModuleCatalog { get; private set; }

		protected DependencyObject Shell { get; private set; }

		/// <summary>
		/// Order: view-model locator, container, module catalog, required and own registrations,
		/// catalog configuration, shell, modules.
		/// </summary>
		public virtual void Run()
		{
			if (containerExtension != null)
				throw new InvalidOperationException("The bootstrapper has already run.");
			ConfigureViewModelLocator();
			containerExtension = CreateContainerExtension();
			ModuleCatalog = CreateModuleCatalog();
			RegisterRequiredTypes(containerExtension);
			RegisterTypes(containerExtension);
			ConfigureModuleCatalog(ModuleCatalog);
			Shell = CreateShell();
			InitializeModules();
		}

		protected virtual void ConfigureViewModelLocator()
		{
			ViewModelLocationProvider.SetDefaultViewModelFactory(type => containerExtension.Resolve(type));
		}

		protected virtual IContainerExtension CreateContainerExtension() => new UnityContainerExtension();

		protected virtual IModuleCatalog CreateModuleCatalog() => new ModuleCatalog();

		protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
		{
			containerRegistry.RegisterInstance<IModuleCatalog>(ModuleCatalog);
		}

		protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

		protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
		{
		}

		protected abstract DependencyObject CreateShell();

		/// <summary>
		/// Every module of the catalog is created through the container; all register their types
		/// first, then each is initialised in catalog order.
		/// </summary>
		protected virtual void InitializeModules()
		{
			var modules = new List<KeyValuePair<ModuleInfo, IModule>>();
			foreach (ModuleInfo info in ModuleCatalog.Modules)
			{
				if (info.State == ModuleState.Initialized)
					continue;
				Type type = Type.GetType(info.ModuleType, true);
				var module = (IModule)containerExtension.Resolve(type);
				module.RegisterTypes(containerExtension);
				modules.Add(new KeyValuePair<ModuleInfo, IModule>(info, module));
			}
			foreach (var m in modules)
			{
				m.Value.OnInitialized(containerExtension);
				m.Key.State = ModuleState.Initialized;
				OnModuleInitialized(m.Key, m.Value);
			}
		}

		protected virtual void OnModuleInitialized(ModuleInfo moduleInfo, IModule module)
		{
		}
	}
}

namespace Prism.Mvvm
{
	public static class ViewModelLocationProvider
	{
		private static Func<Type, object> defaultViewModelFactory = Activator.CreateInstance;

		public static void SetDefaultViewModelFactory(Func<Type, object> factory)
		{
			defaultViewModelFactory = factory ?? throw new ArgumentNullException(nameof(factory));
		}

		public static object CreateViewModel(Type viewModelType) => defaultViewModelFactory(viewModelType);
	}
}
