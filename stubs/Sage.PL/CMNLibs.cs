// Stand-in for the application framework's common-libraries module (Sage.PL.CMNLibs.*): takes the application's run parameters.
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Prism.Ioc;
using Prism.Modularity;
using Sage.PL.CMNLibs.Interfaces;

namespace Sage.PL.CMNLibs.Interfaces
{
	public interface ICMNLibsRunParams
	{
		IEnumerable<AssemblyName> AdditionalModulesToLoad { get; }
		string ClientId { get; }
		ResourceManager DisplayResources { get; }
		bool RegisterCyvetroModulesVersion { get; }
		string SessionId { get; }
		bool UIAllowed { get; }
	}
}

namespace Sage.PL.CMNLibs.Module
{
	public class CMNLibsModule : IModule
	{
		public ICMNLibsRunParams RunParams { get; private set; }

		public string ClientId { get; private set; }

		public List<AssemblyName> ModulesToLoad { get; } = new List<AssemblyName>();

		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
			if (!containerProvider.IsRegistered<ICMNLibsRunParams>())
				return;
			RunParams = containerProvider.Resolve<ICMNLibsRunParams>();
			ClientId = RunParams.ClientId;
			if (RunParams.AdditionalModulesToLoad != null)
				ModulesToLoad.AddRange(RunParams.AdditionalModulesToLoad);
		}
	}
}
