// Stand-in for the host platform's module list (Symfonia.Common): gathers the modules the application asks to load; the platform's own modules are this stand-in, so nothing is loaded from disk.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Symfonia.Common.Defs;

namespace Symfonia.Common.Application
{
	public interface IModuleToLoad
	{
		AssemblyName AssemblyName { get; }
		bool Required { get; }
	}

	public class CModuleToLoad : IModuleToLoad
	{
		public CModuleToLoad(AssemblyName assemblyName, bool required)
		{
			AssemblyName = assemblyName;
			Required = required;
		}

		public AssemblyName AssemblyName { get; }
		public bool Required { get; }

		public override string ToString()
		{
			return AssemblyName?.FullName;
		}
	}

	public delegate void ModulesListToLoadCompletingHandler(out IEnumerable<IModuleToLoad> modulesToLoad);

	public static class FModules
	{
		/// <summary>
		/// Zgłaszane przy uruchamianiu aplikacji; subskrybenci podają pełną listę modułów.
		/// </summary>
		public static event ModulesListToLoadCompletingHandler ModulesListToLoadCompleting;

		/// <summary>
		/// Moduły zebrane przy ostatnim uruchomieniu aplikacji w bieżącej sesji.
		/// </summary>
		public static IList<IModuleToLoad> ModulesToLoad => SessionState.Get<List<IModuleToLoad>>(typeof(FModules).FullName);

		/// <summary>
		/// Moduły rdzenia: zespół tej platformy.
		/// </summary>
		public static IResult GetCoreCMNModulesToLoad(out IList<IModuleToLoad> modules)
		{
			CResult res = CResult.New("FModules.GetCoreCMNModulesToLoad");
			modules = new List<IModuleToLoad> { new CModuleToLoad(typeof(FModules).Assembly.GetName(), true) };
			return res;
		}

		/// <summary>
		/// Pyta subskrybentów o listę modułów (każdego raz) i zapisuje ją bez powtórzeń nazw.
		/// Bez subskrybentów lista to moduły rdzenia.
		/// </summary>
		internal static IResult CompleteModulesToLoad()
		{
			CResult res = CResult.New("FModules.CompleteModulesToLoad");
			List<IModuleToLoad> all = new List<IModuleToLoad>();
			ModulesListToLoadCompletingHandler h = ModulesListToLoadCompleting;
			if (h == null)
			{
				IList<IModuleToLoad> core;
				res.Check(GetCoreCMNModulesToLoad(out core));
				all.AddRange(core);
			}
			else
			{
				foreach (ModulesListToLoadCompletingHandler d in h.GetInvocationList().Distinct())
				{
					IEnumerable<IModuleToLoad> l;
					d(out l);
					if (l != null)
						all.AddRange(l);
				}
			}
			IList<IModuleToLoad> list = ModulesToLoad;
			list.Clear();
			foreach (IModuleToLoad m in all)
				if (m != null && !list.Any(x => string.Equals(x.AssemblyName?.Name, m.AssemblyName?.Name, StringComparison.OrdinalIgnoreCase)))
					list.Add(m);
			return res;
		}
	}
}
