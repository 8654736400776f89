// Stand-in for the application framework's navigation (Sage.PL.Navigation.WPF, Sage.PL.MFCApplication.ShellNavigator): no shell is shown here, the module only checks the navigator is there.
using Prism.Ioc;
using Prism.Modularity;
using Sage.PL.Navigation.WPF;

namespace Sage.PL.Navigation.WPF
{
	public interface IShellNavigator
	{
	}
}

namespace Sage.PL.Navigation.WPF.Module
{
	public class NavigationModule : IModule
	{
		public IShellNavigator Navigator { get; private set; }

		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
			if (containerProvider.IsRegistered<IShellNavigator>())
				Navigator = containerProvider.Resolve<IShellNavigator>();
		}
	}
}

namespace Sage.PL.MFCApplication.ShellNavigator
{
	/// <summary>Navigator of a shell that the host (not WPF) owns.</summary>
	public class ShellNavigatorMFC : IShellNavigator
	{
	}
}
