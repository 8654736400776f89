// Stand-in for the application framework's SQL-side modules (administration, database, users, company, lock service): modules that load with nothing of their own to register here.
using Prism.Ioc;
using Prism.Modularity;

namespace Sage.PL.Administration.SQL.Module
{
	public class AdministrationSQLModule : IModule
	{
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
	}
}

namespace Sage.PL.Database.SQL.Module
{
	public class DatabaseSQLModule : IModule
	{
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
	}
}

namespace Sage.PL.Users.Module
{
	public class UsersExtendedSQLModule : IModule
	{
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
	}
}

namespace Sage.PL.Company.SQL.Module
{
	public class CompanySQLModule : IModule
	{
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
	}
}

namespace Sage.PL.LockService.Module
{
	public class LockServiceModule : IModule
	{
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
	}
}
