// Stand-in for the host platform's typed event delegates (Symfonia.Common).
using System;

namespace Symfonia.Common.Defs
{
	public delegate IResult EventHandlerTyped<T>(T arg);

	public delegate IResult EventHandlerOutTyped<T>(out T arg);

	public delegate IResult ResultEventHandler<TArgs>(object sender, TArgs args);

	/// <summary>
	/// Oznacza element przestarzały od podanej wersji.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ObsoleteFromAttribute : Attribute
	{
		public ObsoleteFromAttribute(string version, string message = null)
		{
			Version = version;
			Message = message;
		}

		public string Version { get; }
		public string Message { get; }
	}
}
