// Stand-in for the application framework's product description (Sage.PL.App.Interfaces): what the host says about itself.
using System.Collections.Generic;
using Sage.PL.App.Interfaces.Enums;

namespace Sage.PL.App.Interfaces.Enums
{
	public enum AppDistribution
	{
		Standard,
		Demo
	}
}

namespace Sage.PL.App.Interfaces
{
	public enum SageProductLine
	{
		Portal
	}

	public interface IApplicationInfo
	{
		string Copyright { get; }
		AppDistribution Distribution { get; }
		/// <summary>Short code of the application module.</summary>
		string ModuleCode { get; }
		List<string> OuterCopyrights { get; }
		string ProductName { get; }
	}

	public interface IProductLineInfo
	{
		SageProductLine ProductLine { get; }
	}

	public interface IBusinessLine
	{
		string Line { get; }
	}

	/// <summary>
	/// Base of the host application's description; each application supplies its own values.
	/// </summary>
	public abstract class BaseApplicationInfo : IApplicationInfo, IProductLineInfo
	{
		public abstract string Copyright { get; }
		public abstract AppDistribution Distribution { get; }
		public abstract string ModuleCode { get; }
		public abstract List<string> OuterCopyrights { get; }
		public abstract string ProductName { get; }
		public abstract SageProductLine ProductLine { get; }
	}
}
