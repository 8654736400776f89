// Stand-in for the type-library identity marks of the engine's interop declarations (mxKD).
using System;

namespace mxKD
{
	/// <summary>
	/// The declarations in MxKD.cs carry [TypeIdentifier]; inside namespace mxKD the name binds to
	/// this attribute, so this assembly holds them as ordinary (canonical) interop types, not as
	/// embedded local copies that would need another interop assembly to resolve.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Delegate, Inherited = false)]
	public sealed class TypeIdentifierAttribute : Attribute
	{
		public TypeIdentifierAttribute()
		{
		}

		public TypeIdentifierAttribute(string scope, string identifier)
		{
			Scope = scope;
			Identifier = identifier;
		}

		public string Scope { get; private set; }
		public string Identifier { get; private set; }
	}
}
