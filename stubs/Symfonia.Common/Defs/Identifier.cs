// Stand-in for the host platform's identifiers (Symfonia.Common): an int id and/or a Guid, compared by their set parts.
using System;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Które części identyfikatora są ustawione: undefined - liczbowa, guid - Guid.
	/// </summary>
	[Flags]
	public enum IdentifierKind
	{
		empty = 0,
		undefined = 1,
		guid = 2
	}

	public interface IIdentifier : IComparable, IComparable<IIdentifier>
	{
		int IntId { get; set; }
		Guid GuidId { get; set; }
		IdentifierKind Kind { get; }
	}

	[Serializable]
	public class CIdentifier : IIdentifier, IEquatable<IIdentifier>
	{
		public CIdentifier() { }

		public CIdentifier(int intId)
		{
			IntId = intId;
		}

		public CIdentifier(Guid guidId)
		{
			GuidId = guidId;
		}

		public CIdentifier(int intId, Guid guidId)
		{
			IntId = intId;
			GuidId = guidId;
		}

		public CIdentifier(IIdentifier source)
		{
			if (source != null)
			{
				IntId = source.IntId;
				GuidId = source.GuidId;
			}
		}

		/// <summary>
		/// Nowy pusty identyfikator przy każdym odczycie, więc zmiana jednego nie psuje innych.
		/// </summary>
		public static CIdentifier Empty => new CIdentifier();

		public int IntId { get; set; }
		public Guid GuidId { get; set; }

		public IdentifierKind Kind
		{
			get
			{
				return (IntId != 0 ? IdentifierKind.undefined : IdentifierKind.empty)
					| (GuidId != Guid.Empty ? IdentifierKind.guid : IdentifierKind.empty);
			}
		}

		public static bool IsNullOrEmpty(IIdentifier id)
		{
			return id == null || id.Kind == IdentifierKind.empty;
		}

		/// <summary>
		/// Równe, gdy zgadzają się Guidy (o ile oba są ustawione), inaczej liczby.
		/// </summary>
		public bool Equals(IIdentifier other)
		{
			return other != null && CompareTo(other) == 0;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IIdentifier);
		}

		/// <summary>
		/// Stały skrót: identyfikator z samą liczbą lub samym Guidem jest równy pełnemu, więc skrót
		/// nie może zależeć od żadnej części (słowniki porównują wtedy przez Equals).
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		public int CompareTo(IIdentifier other)
		{
			if (other == null)
				return 1;
			if (GuidId != Guid.Empty && other.GuidId != Guid.Empty)
				return GuidId.CompareTo(other.GuidId);
			if (GuidId != Guid.Empty || other.GuidId != Guid.Empty)
			{
				int c = IntId.CompareTo(other.IntId);
				return c != 0 || IntId != 0 ? c : GuidId.CompareTo(other.GuidId);
			}
			return IntId.CompareTo(other.IntId);
		}

		public int CompareTo(object obj)
		{
			return CompareTo(obj as IIdentifier);
		}

		public override string ToString()
		{
			return IntId + (GuidId != Guid.Empty ? ":" + GuidId.ToString("B") : "");
		}
	}
}
