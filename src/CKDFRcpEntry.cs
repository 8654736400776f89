/*
 * Holds one time-registration row and moves it between a data reader, the RCP table and other
 * entries. Read fills the fields from a reader row whose column names may carry a prefix taken
 * from the columns dictionary. It builds the employee either from the same row or from its number
 * alone. Insert, Update and Delete each work on a fresh table from NewTable, write through
 * DALFExec.Update and share SetValues for the written columns. Insert then reloads the row by Guid
 * to learn its number, while Update and Delete first load the row by identifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
	/// <summary>
	/// Wpis rejestracji czasu pracy (wiersz tabeli RCP). Czasy wejścia i wyjścia są zapisane jako
	/// liczba minut (FKDFDateTimeConverter.LiczbaMinut); wyjście 0 oznacza wpis otwarty.
	/// </summary>
	[Serializable]
	public class CKDFRcpEntry : IRcpEntry, ICopyFrom, IDRInterpreter
	{
		/// <summary>
		/// Key in the columns dictionary given to Read; its value is put in front of every RCP
		/// column name read there.
		/// </summary>
		public static readonly string ColumnsPrefixKey = "CKDFRcpEntry_ColumnsPrefixKey";

		/// <summary>
		/// Tabela używana tylko dla nazw kolumn
		/// </summary>
		private static readonly KDFDataSet.RCPDataTable RCP = new KDFDataSet.RCPDataTable();

		private IIdentifier m_Identifier;
		private IKDFEmployee m_Employee;
		private DateTime m_Entry;
		private DateTime m_Exit;
		/// <summary>
		/// Status, mode and flag values have no public accessor. Read or CopyFrom from another
		/// CKDFRcpEntry fills them, and SetValues writes them back.
		/// </summary>
		private short m_EntryStatus;
		private short m_EntryMode;
		private short m_ExitStatus;
		private short m_ExitMode;
		private short m_Flags;

		public CKDFRcpEntry()
		{
		}

		/// <summary>
		/// Kopia wpisu; null daje pusty wpis
		/// </summary>
		public CKDFRcpEntry(IRcpEntry entry)
		{
			CopyFrom(entry);
		}

		/// <summary>
		/// Identifier stays null here, so Insert generates a new Guid; status, mode and flags stay
		/// 0.
		/// </summary>
		public CKDFRcpEntry(IKDFEmployee employee, DateTime entry, DateTime exit)
		{
			m_Employee = employee;
			m_Entry = entry;
			m_Exit = exit;
		}

		public void CopyFrom(object source)
		{
			IRcpEntry e = source as IRcpEntry;
			if (e == null)
				return;
			// A new CIdentifier object is built from the source's identifier, while the employee
			// object itself is shared.
			m_Identifier = e.Identifier != null ? new CIdentifier(e.Identifier) : null;
			m_Employee = e.Employee;
			m_Entry = e.Entry;
			m_Exit = e.Exit;
			// Only a CKDFRcpEntry carries the extra columns, so copying from another IRcpEntry
			// keeps this entry's current values for them.
			CKDFRcpEntry c = source as CKDFRcpEntry;
			if (c != null)
			{
				m_EntryStatus = c.m_EntryStatus;
				m_EntryMode = c.m_EntryMode;
				m_ExitStatus = c.m_ExitStatus;
				m_ExitMode = c.m_ExitMode;
				m_Flags = c.m_Flags;
			}
		}

		public IIdentifier Identifier
		{
			get { return m_Identifier; }
			set { m_Identifier = value; }
		}

		public IKDFEmployee Employee
		{
			get { return m_Employee; }
			set { m_Employee = value; }
		}

		public DateTime Entry
		{
			get { return m_Entry; }
			set { m_Entry = value; }
		}

		/// <summary>
		/// DateTime.MinValue, gdy wyjście nie zostało zarejestrowane
		/// </summary>
		public DateTime Exit
		{
			get { return m_Exit; }
			set { m_Exit = value; }
		}

		public bool IsOpen
		{
			// An entry whose Exit was never assigned also counts as open, since an unset DateTime
			// equals MinValue.
			get { return m_Exit == DateTime.MinValue; }
		}

		public override string ToString()
		{
			return m_Entry + " - " + (IsOpen ? "" : m_Exit.ToString());
		}

		#region IDRInterpreter Members

		public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
		{
			// A missing key leaves prefix null, and null + name gives the bare name, so unprefixed
			// queries work as well.
			string prefix = null;
			columns.TryGetValue(ColumnsPrefixKey, out prefix);
			// Id and Guid are cast directly, so a DBNull there throws InvalidCastException; the
			// remaining numeric columns go through AsInt, which turns DBNull into 0.
			m_Identifier = new CIdentifier((int)dbReader[prefix + RCP.idColumn.ColumnName], (Guid)dbReader[prefix + RCP.GuidColumn.ColumnName]);
			m_Entry = FKDFDateTimeConverter.Czas(AsInt(dbReader[prefix + RCP.we_czasColumn.ColumnName]));
			m_Exit = FKDFDateTimeConverter.Czas(AsInt(dbReader[prefix + RCP.wy_czasColumn.ColumnName]));
			m_EntryStatus = (short)AsInt(dbReader[prefix + RCP.we_statusColumn.ColumnName]);
			m_EntryMode = (short)AsInt(dbReader[prefix + RCP.we_trybColumn.ColumnName]);
			m_ExitStatus = (short)AsInt(dbReader[prefix + RCP.wy_statusColumn.ColumnName]);
			m_ExitMode = (short)AsInt(dbReader[prefix + RCP.wy_trybColumn.ColumnName]);
			m_Flags = (short)AsInt(dbReader[prefix + RCP.flagiColumn.ColumnName]);

			// Pracownik jest czytany z tego samego wiersza, gdy zapytanie dołączyło jego kolumny;
			// w przeciwnym razie znany jest tylko jego numer.
			string empPrefix;
			KDFEmployee employee = new KDFEmployee();
			// The employee is read from the row only when its prefix is registered and the
			// prefixed id column exists and is non-null; otherwise only the number from the
			// pracownik column is set.
			if (columns.TryGetValue(KDFEmployee.ColumnsPrefixKey, out empPrefix) && HasValue(dbReader, empPrefix + "id"))
				employee.Read(dbReader, columns);
			else
				employee.IdKDF = (uint)AsInt(dbReader[prefix + RCP.pracownikColumn.ColumnName]);
			m_Employee = employee;
			return true;
		}

		#endregion

		#region Zapis

		/// <summary>
		/// Dodaje wpis do tabeli RCP i ustawia jego identyfikator (numer i Guid)
		/// </summary>
		public IResult Insert()
		{
			// SetValues writes Employee.Identifier.IntId, so Insert requires an employee with a
			// non-empty identifier; the entry's own Identifier may be empty.
			CResult result = SCTParamsValidator.Validate("CKDFRcpEntry.Insert",
				new CParamValidator("Employee", m_Employee, m_Employee != null && !CIdentifier.IsNullOrEmpty(m_Employee.Identifier)));
			if (!result)
				return result;
			try
			{
				// A Guid already on the identifier is kept; otherwise a new one is made. This Guid
				// is what finds the row again below.
				Guid guid = m_Identifier != null && m_Identifier.GuidId != Guid.Empty ? m_Identifier.GuidId : Guid.NewGuid();
				KDFDataSet.RCPDataTable t = NewTable();
				DataRow row = t.NewRow();
				row[t.GuidColumn] = guid;
				// These columns are not written by SetValues, so the new row gets explicit zeros
				// for them.
				row[t.wersjaColumn] = 0;
				row[t.nieobColumn] = (short)0;
				row[t.we_pracaColumn] = 0;
				row[t.wy_pracaColumn] = 0;
				SetValues(t, row);
				t.Rows.Add(row);
				// On a failed write, m_Identifier keeps its previous value.
				if (!result.Check(DALFExec.Update(t)))
					return result;

				// Numer nadaje baza, więc wpis jest odczytywany ponownie po Guid.
				KDFDataSet.RCPDataTable r = NewTable();
				if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(r, new CCondition(r.GuidColumn, guid)))))
					return result;
				// No row or several rows with this Guid count as a missing record, and the
				// identifier is not set.
				if (r.Rows.Count != 1)
					return result.Add(new KDFAppClassificationsException(KDFAppClassificationsResources.MissingRCPRecord, guid));
				m_Identifier = new CIdentifier((int)r.Rows[0][r.idColumn], guid);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zapisuje pracownika, datę i czasy wpisu w istniejącym wierszu tabeli RCP
		/// </summary>
		public IResult Update()
		{
			return Save(false);
		}

		/// <summary>
		/// Usuwa wiersz wpisu z tabeli RCP
		/// </summary>
		public IResult Delete()
		{
			return Save(true);
		}

		private IResult Save(bool delete)
		{
			// Update and Delete differ only in the validator name and in the action taken on the
			// loaded row.
			CResult result = SCTParamsValidator.Validate(delete ? "CKDFRcpEntry.Delete" : "CKDFRcpEntry.Update",
				new CParamValidator("Identifier", m_Identifier, !CIdentifier.IsNullOrEmpty(m_Identifier)));
			if (!result)
				return result;
			try
			{
				KDFDataSet.RCPDataTable t = NewTable();
				if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(t, DALMaker.MakeIdentifierCondition(m_Identifier, t.idColumn, t.GuidColumn)))))
					return result;
				if (t.Rows.Count != 1)
					return result.Add(new KDFAppClassificationsException(KDFAppClassificationsResources.MissingRCPRecord, m_Identifier));
				DataRow row = t.Rows[0];
				// DataRow.Delete leaves the row in the Deleted state, while SetValues leaves it
				// Modified; the following DALFExec.Update gets the table in that state.
				if (delete)
					row.Delete();
				else
					SetValues(t, row);
				result.Check(DALFExec.Update(t));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private void SetValues(KDFDataSet.RCPDataTable t, DataRow row)
		{
			// Throws if Employee or its Identifier is null. Insert validates this, Update does
			// not, and Save's catch then puts the exception into the result.
			row[t.pracownikColumn] = m_Employee.Identifier.IntId;
			// Only the day of Entry is stored as the date; Exit has no date column of its own.
			row[t.dataColumn] = m_Entry.Date;
			row[t.we_czasColumn] = FKDFDateTimeConverter.LiczbaMinut(m_Entry);
			row[t.wy_czasColumn] = FKDFDateTimeConverter.LiczbaMinut(m_Exit);
			row[t.we_statusColumn] = m_EntryStatus;
			row[t.we_trybColumn] = m_EntryMode;
			row[t.wy_statusColumn] = m_ExitStatus;
			row[t.wy_trybColumn] = m_ExitMode;
			row[t.flagiColumn] = m_Flags;
		}

		private static KDFDataSet.RCPDataTable NewTable()
		{
			KDFDataSet.RCPDataTable t = new KDFDataSet.RCPDataTable();
			// Every table this class passes to DALFExec is prepared here.
			DALMaker.MoveAttrs2ExtendedProp(t);
			return t;
		}

		#endregion

		private static int AsInt(object value)
		{
			// Null and DBNull read as 0, and anything else goes through Convert.ToInt32; for
			// example a short 5 gives 5, and a non-numeric string throws.
			return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
		}

		private static bool HasValue(DbDataReader dbReader, string name)
		{
			// Gives false both when no column has the name and when its value is DBNull. Names
			// match ignoring case, so "ID" matches "id".
			for (int i = 0; i < dbReader.FieldCount; ++i)
				if (string.Equals(dbReader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
					return !dbReader.IsDBNull(i);
			return false;
		}
	}
}
