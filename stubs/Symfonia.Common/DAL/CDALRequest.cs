// Stand-in for the host platform's data-access requests and results (Symfonia.Common.DAL): a read request
// (table, result columns, joins, conditions, order, aggregates, stored procedure with parameters), an update
// request, and the result that carries a reader over the PostgreSQL answer or the filled tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Symfonia.Common.Defs;

namespace Symfonia.Common.DAL
{
	public class CDALRequest
	{
		/// <summary>Odczyt całej tabeli (wypełnia table) z warunkami</summary>
		public CDALRequest(DataTable table, params ICondition[] conditions) : this(table, ResultSetModifiers.None, conditions) { }

		public CDALRequest(DataTable table, ResultSetModifiers modifiers, params ICondition[] conditions)
			: this(table, null, null, null, conditions, null, null, null, modifiers) { }

		/// <summary>Wywołanie procedury składowanej (funkcji PostgreSQL zwracającej zbiór)</summary>
		public CDALRequest(string procedureName, DataTable table, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols,
			ICollection<IAggregate> aggregates, DALParameter[] parameters, ResultSetModifiers modifiers)
			: this(table, null, null, null, conditions, orderedCols, aggregates, parameters, modifiers)
		{
			ProcedureName = procedureName;
		}

		public CDALRequest(DataTable table, DataSet dataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins,
			ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols = null, ICollection<IAggregate> aggregates = null,
			DALParameter[] parameters = null, ResultSetModifiers modifiers = ResultSetModifiers.None)
		{
			Table = table;
			DataSet = dataSet;
			ResultColumns = resultColumns;
			Joins = joins;
			Conditions = conditions;
			OrderedCols = orderedCols;
			Aggregates = aggregates;
			Parameters = parameters;
			Modifiers = modifiers;
			CreateParametersForColumns = true;
			RowsToRetrieve = -1;
		}

		public string ProcedureName { get; set; }
		public DataTable Table { get; set; }
		/// <summary>Zbiór, do którego trafia wynik (gdy wynik jest wypełniany, nie czytany)</summary>
		public DataSet DataSet { get; set; }
		public ICollection<IResultColumn> ResultColumns { get; set; }
		public ICollection<IJoinCriteria> Joins { get; set; }
		public ICollection<ICondition> Conditions { get; set; }
		public ICollection<IOrderedCol> OrderedCols { get; set; }
		public ICollection<IAggregate> Aggregates { get; set; }
		public DALParameter[] Parameters { get; set; }
		public ResultSetModifiers Modifiers { get; set; }
		/// <summary>Wartości i tak zawsze idą jako parametry polecenia</summary>
		public bool CreateParametersForColumns { get; set; }
		/// <summary>Największa liczba wierszy (mniej niż 1: bez ograniczenia)</summary>
		public int RowsToRetrieve { get; set; }

		/// <summary>Wynik jako czytnik (są modyfikatory), inaczej wypełnione tabele</summary>
		public virtual bool ReturnsReader { get { return Modifiers != ResultSetModifiers.None; } }

		public static List<IResultColumn> GetResCols(params DataTable[] tables)
		{
			List<IResultColumn> l = new List<IResultColumn>();
			foreach (DataTable t in tables)
			{
				foreach (DataColumn c in t.Columns)
				{
					if (string.IsNullOrEmpty(c.Expression))
					{
						l.Add(new CResultColumn(c));
					}
				}
			}
			return l;
		}

		public static List<IResultColumn> GetResCols(params DataColumn[] columns)
		{
			List<IResultColumn> l = new List<IResultColumn>();
			foreach (DataColumn c in columns)
			{
				l.Add(new CResultColumn(c));
			}
			return l;
		}
	}

	/// <summary>Zmiana kolumn (UPDATE) wierszy tabeli spełniających warunki</summary>
	public class CDALUpdateRequest : CDALRequest
	{
		public CDALUpdateRequest(DataTable table, IUpdateItem[] updateItems, params ICondition[] conditions)
			: base(table, ResultSetModifiers.None, conditions)
		{
			UpdateItems = updateItems;
		}
		public IUpdateItem[] UpdateItems { get; set; }
		public override bool ReturnsReader { get { return false; } }
	}

	public interface IDALResult : IResult
	{
		/// <summary>Czytnik wyniku (null, gdy wynik wypełnił tabele); zamknięcie zwalnia połączenie</summary>
		DALDataReader DataReader { get; }
		/// <summary>Wypełnione tabele; złączenia i kolumny wyniku trafiają do tabeli "LastJoinRead"</summary>
		DataSet ResultDataSet { get; }
		/// <summary>Liczba wierszy zmienionych przez polecenie</summary>
		int RecordsAffected { get; }
	}

	public class CDALResult : CResult, IDALResult
	{
		public CDALResult(string name) : base(name) { }
		public DALDataReader DataReader { get; set; }
		public DataSet ResultDataSet { get; set; }
		public int RecordsAffected { get; set; }
	}

	/// <summary>Czytnik nad odpowiedzią PostgreSQL; zamknięcie zamyka też połączenie (gdy nie należy do transakcji)</summary>
	public class DALDataReader : DbDataReader
	{
		private readonly DbDataReader m_Reader;
		private DbConnection m_Connection;

		public DALDataReader(DbDataReader reader, DbConnection ownedConnection)
		{
			m_Reader = reader;
			m_Connection = ownedConnection;
		}

		public override void Close()
		{
			m_Reader.Close();
			if (m_Connection != null)
			{
				m_Connection.Close();
				m_Connection = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		public override object this[int ordinal] { get { return m_Reader[ordinal]; } }
		public override object this[string name] { get { return m_Reader[name]; } }
		public override int Depth { get { return m_Reader.Depth; } }
		public override int FieldCount { get { return m_Reader.FieldCount; } }
		public override bool HasRows { get { return m_Reader.HasRows; } }
		public override bool IsClosed { get { return m_Reader.IsClosed; } }
		public override int RecordsAffected { get { return m_Reader.RecordsAffected; } }
		public override bool GetBoolean(int ordinal) { return m_Reader.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return m_Reader.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_Reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return m_Reader.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_Reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return m_Reader.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return m_Reader.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return m_Reader.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return m_Reader.GetDouble(ordinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override Type GetFieldType(int ordinal) { return m_Reader.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return m_Reader.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return m_Reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return m_Reader.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return m_Reader.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return m_Reader.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return m_Reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return m_Reader.GetOrdinal(name); }
		public override string GetString(int ordinal) { return m_Reader.GetString(ordinal); }
		public override object GetValue(int ordinal) { return m_Reader.GetValue(ordinal); }
		public override int GetValues(object[] values) { return m_Reader.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return m_Reader.IsDBNull(ordinal); }
		public override bool NextResult() { return m_Reader.NextResult(); }
		public override bool Read() { return m_Reader.Read(); }
		public override DataTable GetSchemaTable() { return m_Reader.GetSchemaTable(); }
	}
}
