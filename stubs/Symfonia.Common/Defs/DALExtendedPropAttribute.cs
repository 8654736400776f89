// Stand-in for the host platform's DALExtendedPropAttribute (Symfonia.Common): marks a typed DataTable with the
// data-access properties (schema namespace, ownership, history) that DALMaker.MoveAttrs2ExtendedProp copies to the table.
using System;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Rodzaj historii zmian prowadzonej dla tabeli
	/// </summary>
	public enum HistoryType
	{
		Undefined = 0
	}

	/// <summary>
	/// Właściwości tabeli typowanej dla warstwy dostępu do danych
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class DALExtendedPropAttribute : Attribute
	{
		/// <summary>Tabela należy do modułu, który ją deklaruje</summary>
		public bool Owner { get; set; }
		/// <summary>Wersja definicji tabeli</summary>
		public int Version { get; set; }
		/// <summary>Tabela podlega synchronizacji</summary>
		public bool Synchronizable { get; set; }
		/// <summary>Rodzaj prowadzonej historii</summary>
		public HistoryType ProvideHistory { get; set; }
		/// <summary>Schemat bazy danych, w którym leży tabela (np. "kd")</summary>
		public string Namespace { get; set; }
		/// <summary>Nazwa tabeli w bazie ma prefiks przestrzeni nazw</summary>
		public bool TablePrefixed { get; set; }
	}
}
