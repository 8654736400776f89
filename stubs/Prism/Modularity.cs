// Stand-in for Prism's module system (Prism.Modularity): the module contract and a catalog of module types in load order.
using System;
using System.Collections.Generic;
using Prism.Ioc;

namespace Prism.Modularity
{
	public interface IModule
	{
		void RegisterTypes(IContainerRegistry containerRegistry);
		void OnInitialized(IContainerProvider containerProvider);
	}

	/// <summary>
	/// Prism's ModuleState has intermediate states, such as initializing, but this stub has only
	/// two.
	/// </summary>
	public enum ModuleState
	{
		NotStarted,
		Initialized
	}

	public class ModuleInfo
	{
		public ModuleInfo(string moduleName, string moduleType)
		{
			ModuleName = moduleName;
			ModuleType = moduleType;
		}

		public string ModuleName { get; set; }
		/// <summary>Assembly-qualified name of the module's class.</summary>
		public string ModuleType { get; set; }
		public ModuleState State { get; set; }
	}

	public interface IModuleCatalog
	{
		IEnumerable<ModuleInfo> Modules { get; }
		IModuleCatalog AddModule(ModuleInfo moduleInfo);
	}

	public class ModuleCatalog : IModuleCatalog
	{
		private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

		public IEnumerable<ModuleInfo> Modules => modules;

		/// <summary>
		/// A module name may be listed once only.
		/// </summary>
		public IModuleCatalog AddModule(ModuleInfo moduleInfo)
		{
			if (moduleInfo == null)
				throw new ArgumentNullException(nameof(moduleInfo));
			// Duplicate names throw as soon as they are added, whereas Prism's catalog accepts
			// them and throws at validation.
			if (modules.Exists(m => m.ModuleName == moduleInfo.ModuleName))
				throw new InvalidOperationException("Module '" + moduleInfo.ModuleName + "' is already in the catalog.");
			modules.Add(moduleInfo);
			return this;
		}
	}

	public static class ModuleCatalogExtensions
	{
		public static IModuleCatalog AddModule(this IModuleCatalog catalog, Type moduleType)
		{
			if (!typeof(IModule).IsAssignableFrom(moduleType))
				throw new ArgumentException(moduleType.FullName + " does not implement IModule.", nameof(moduleType));
			return catalog.AddModule(new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName));
		}
	}
}
