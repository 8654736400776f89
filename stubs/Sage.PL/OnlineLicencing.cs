// Stand-in for the application framework's online licensing (Sage.PL.OnlineLicencing.*): stands in for a licence server, so no functionality is ever available.
using System;
using System.Collections.Generic;
using Prism.Ioc;
using Prism.Modularity;
using Sage.PL.OnlineLicencing.Interfaces;

namespace Sage.PL.OnlineLicencing.Interfaces
{
	public interface ILicencesAdminApp
	{
		bool IsAdministrationApp { get; }
	}

	public class Functionality
	{
		public string Code { get; set; }
		public int? UseLimit { get; set; }
	}

	public interface IFunctionalitiesService
	{
		/// <summary>Available functionalities by module prefix.</summary>
		Dictionary<string, List<Functionality>> GetAvailableFunctionalitiesDict();
		bool IsModuleFunctionalityAvailable(string modulePrefix, string functionalityPrefix);
	}
}

namespace Sage.PL.OnlineLicencing.SQL.Module
{
	/// <summary>
	/// Answers from the functionalities granted by the licence server; with no server there are
	/// none, so every module and functionality is refused.
	/// </summary>
	public class FunctionalitiesService : IFunctionalitiesService
	{
		private readonly Dictionary<string, List<Functionality>> granted = new Dictionary<string, List<Functionality>>(StringComparer.OrdinalIgnoreCase);

		public Dictionary<string, List<Functionality>> GetAvailableFunctionalitiesDict()
		{
			var dict = new Dictionary<string, List<Functionality>>(StringComparer.OrdinalIgnoreCase);
			foreach (var kv in granted)
				dict[kv.Key] = new List<Functionality>(kv.Value);
			return dict;
		}

		public bool IsModuleFunctionalityAvailable(string modulePrefix, string functionalityPrefix)
		{
			List<Functionality> list;
			return modulePrefix != null && granted.TryGetValue(modulePrefix, out list)
				&& list.Exists(f => string.Equals(f.Code, functionalityPrefix, StringComparison.OrdinalIgnoreCase));
		}
	}

	public class OnlineLicencingSQLModule : IModule
	{
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
			containerRegistry.RegisterSingleton<IFunctionalitiesService, FunctionalitiesService>();
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
			containerProvider.Resolve<IFunctionalitiesService>();
		}
	}
}
