using System;
using System.Collections.Generic;
using System.Data.Common;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
	/// <summary>
	/// Raport kadrowy odczytany z tabeli BASPROG; nazwą raportu jest jego skrót.
	/// </summary>
	[Serializable]
	public class CKDFReport : IKDFReport, IDRInterpreter
	{
		/// <summary>
		/// Tabela używana tylko dla nazw kolumn
		/// </summary>
		private static readonly KDFDataSet.BASPROGDataTable BASPROG = new KDFDataSet.BASPROGDataTable();

		public CKDFReport()
		{
		}

		public CKDFReport(IIdentifier id, string name)
		{
			Id = id;
			Name = name;
		}

		public IIdentifier Id { get; set; }

		public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}

		#region IDRInterpreter Members

		public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
		{
			Id = new CIdentifier((int)dbReader[BASPROG.idColumn.ColumnName], Guid.Empty);
			object skrot = dbReader[BASPROG.skrotColumn.ColumnName];
			// Raport bez skrótu jest nazywany swoją pełną nazwą.
			Name = skrot is string ? ((string)skrot).Trim() : dbReader[BASPROG.nazwaColumn.ColumnName] as string;
			return true;
		}

		#endregion
	}
}
