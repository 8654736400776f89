// Stand-in for the host platform's data-access layer entry points (Symfonia.Common.DAL): the connection to the
// company database (PostgreSQL through Npgsql), running requests, writing changed rows of typed tables back,
// per-thread transaction scopes, entity registration and the configured database list.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;
using Symfonia.Common.Defs;
using Symfonia.Common.DAL.SqlBuilder;

namespace Symfonia.Common.DAL
{
	/// <summary>Opis skonfigurowanej bazy danych</summary>
	public interface IConfiguredDatabaseInfo
	{
		string ServerName { get; }
		string DatabaseName { get; }
		string UserName { get; }
		/// <summary>Ciąg połączenia Npgsql do tej bazy</summary>
		string ConnectionString { get; }
	}

	public class CConfiguredDatabaseInfo : IConfiguredDatabaseInfo
	{
		public CConfiguredDatabaseInfo(string connectionString)
		{
			NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder(connectionString);
			ServerName = b.Host;
			DatabaseName = b.Database;
			UserName = b.Username;
			ConnectionString = connectionString;
		}
		public string ServerName { get; private set; }
		public string DatabaseName { get; private set; }
		public string UserName { get; private set; }
		public string ConnectionString { get; private set; }
	}

	/// <summary>Wtyczka bazy danych: jedna skonfigurowana baza z PGHOST/PGPORT/PGUSER/PGPASSWORD/PGDATABASE</summary>
	public static class FDALPlugin
	{
		public static string DefaultConnectionString()
		{
			NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder();
			b.Host = Env("PGHOST", "localhost");
			b.Port = int.Parse(Env("PGPORT", "5432"));
			b.Username = Env("PGUSER", "kdf");
			b.Password = Env("PGPASSWORD", "kdf");
			b.Database = Env("PGDATABASE", "kdf");
			return b.ConnectionString;
		}

		private static string Env(string name, string def)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? def : v;
		}

		public static IResult GetMainPluginConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> databaseInfos)
		{
			databaseInfos = new List<IConfiguredDatabaseInfo> { new CConfiguredDatabaseInfo(DefaultConnectionString()) };
			return new CResult("GetMainPluginConfiguredDatabasesInfos");
		}
	}

	/// <summary>Połączenie warstwy danych z bazą firmy i rejestracja encji</summary>
	public static class DALFRegistration
	{
		public class RegisterEntitiesEventArgs : EventArgs
		{
			public RegisterEntitiesEventArgs(string connectionString)
			{
				ConnectionString = connectionString;
			}
			public string ConnectionString { get; private set; }
		}

		public delegate IResult RegisterEntitiesEventHandler(RegisterEntitiesEventArgs e);

		/// <summary>Wywoływane przy podłączeniu bazy (Connect)</summary>
		public static event RegisterEntitiesEventHandler RegisterEntitiesEvent;

		private static readonly Dictionary<string, string> s_Namespaces = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private static string s_ConnectionString;

		/// <summary>Ciąg połączenia bazy firmy (null, gdy baza nie jest podłączona)</summary>
		public static string ConnectionString { get { return s_ConnectionString; } }

		public static bool IsConnected { get { return s_ConnectionString != null; } }

		/// <summary>Schemat funkcji (procedur) wywoływanych bez schematu w nazwie</summary>
		public static string ProcedureNamespace = "kd";

		/// <summary>Podłącza warstwę danych do bazy (otwarcie firmy) i wywołuje RegisterEntitiesEvent</summary>
		public static IResult Connect(string connectionString)
		{
			CResult result = new CResult("DALFRegistration.Connect");
			try
			{
				using (NpgsqlConnection c = new NpgsqlConnection(connectionString))
				{
					c.Open();
				}
				s_ConnectionString = connectionString;
				RegisterEntitiesEventHandler h = RegisterEntitiesEvent;
				if (h != null)
				{
					foreach (RegisterEntitiesEventHandler d in h.GetInvocationList())
					{
						result.Check(d(new RegisterEntitiesEventArgs(connectionString)));
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult Connect(IConfiguredDatabaseInfo info)
		{
			return Connect(info.ConnectionString);
		}

		/// <summary>Odłącza bazę (zamknięcie firmy)</summary>
		public static void Disconnect()
		{
			s_ConnectionString = null;
		}

		/// <summary>Zapamiętuje schematy tabel zbioru (z DALExtendedPropAttribute)</summary>
		public static IResult RegisterEntitiesDefault(DataSet dataSet, bool createTables)
		{
			CResult result = new CResult("DALFRegistration.RegisterEntitiesDefault");
			try
			{
				DALMaker.MoveAttrs2ExtendedProp(dataSet);
				lock (s_Namespaces)
				{
					foreach (DataTable t in dataSet.Tables)
					{
						string ns = t.ExtendedProperties[DALMaker.NamespaceKey] as string;
						if (!string.IsNullOrEmpty(ns))
						{
							s_Namespaces[t.TableName] = ns;
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		internal static string RegisteredNamespace(string tableName)
		{
			string ns;
			lock (s_Namespaces)
			{
				return s_Namespaces.TryGetValue(tableName, out ns) ? ns : null;
			}
		}
	}

	/// <summary>Połączenie warstwy danych dla kodu platformy, który sam pisze SQL</summary>
	public static class DALConnection
	{
		/// <summary>Ciąg połączenia bazy firmy (null, gdy baza nie jest podłączona)</summary>
		public static string ConnectionString { get { return DALFRegistration.ConnectionString; } }
	}

	/// <summary>Pomocnicze operacje na tabelach typowanych</summary>
	public static class DALMaker
	{
		public const string NamespaceKey = "Namespace";

		/// <summary>Przenosi DALExtendedPropAttribute klas tabel do ExtendedProperties tabel</summary>
		public static void MoveAttrs2ExtendedProp(DataSet dataSet)
		{
			foreach (DataTable t in dataSet.Tables)
			{
				MoveAttrs2ExtendedProp(t);
			}
		}

		public static void MoveAttrs2ExtendedProp(DataTable table)
		{
			DALExtendedPropAttribute a = GetAttribute(table);
			if (a != null)
			{
				table.ExtendedProperties[NamespaceKey] = a.Namespace;
				table.ExtendedProperties["Owner"] = a.Owner;
				table.ExtendedProperties["Version"] = a.Version;
				table.ExtendedProperties["TablePrefixed"] = a.TablePrefixed;
			}
		}

		private static DALExtendedPropAttribute GetAttribute(DataTable table)
		{
			DALExtendedPropAttribute a = (DALExtendedPropAttribute)Attribute.GetCustomAttribute(table.GetType(), typeof(DALExtendedPropAttribute));
			if (a == null && table.DataSet != null)
			{
				a = (DALExtendedPropAttribute)Attribute.GetCustomAttribute(table.DataSet.GetType(), typeof(DALExtendedPropAttribute));
			}
			return a;
		}

		/// <summary>Schemat bazy tabeli: ExtendedProperties, atrybut klasy, rejestracja (null: bez schematu)</summary>
		public static string GetNamespace(DataTable table)
		{
			string ns = table.ExtendedProperties[NamespaceKey] as string;
			if (string.IsNullOrEmpty(ns))
			{
				DALExtendedPropAttribute a = GetAttribute(table);
				ns = a != null ? a.Namespace : DALFRegistration.RegisteredNamespace(table.TableName);
			}
			return string.IsNullOrEmpty(ns) ? null : ns;
		}

		/// <summary>Żądanie odczytu (wypełnienia) tabeli</summary>
		public static CDALRequest MakeReadRequest(DataTable table, params ICondition[] conditions)
		{
			return new CDALRequest(table, conditions);
		}

		/// <summary>Warunek na identyfikator: po Guid, gdy jest ustawiony, inaczej po identyfikatorze liczbowym</summary>
		public static CCondition MakeIdentifierCondition(IIdentifier id, DataColumn intColumn, DataColumn guidColumn)
		{
			if (guidColumn != null && id.GuidId != Guid.Empty)
			{
				return new CCondition(guidColumn, id.GuidId);
			}
			return new CCondition(intColumn, id.IntId);
		}
	}

	/// <summary>
	/// Zakres transakcji bieżącego wątku (sesji). Zakresy zagnieżdżone należą do zewnętrznego; transakcja jest
	/// zatwierdzana, gdy wszystkie zakresy wywołały Complete, inaczej wycofywana. Połączenie otwierane przy
	/// pierwszym poleceniu.
	/// </summary>
	public sealed class TransScope : IDisposable
	{
		[ThreadStatic] private static int s_Depth;
		[ThreadStatic] private static bool s_Failed;
		[ThreadStatic] private static NpgsqlConnection s_Connection;
		[ThreadStatic] private static NpgsqlTransaction s_Transaction;

		private bool m_Completed, m_Disposed;

		public TransScope()
		{
			if (s_Depth++ == 0)
			{
				s_Failed = false;
			}
		}

		public void Complete()
		{
			m_Completed = true;
		}

		public void Dispose()
		{
			if (m_Disposed)
			{
				return;
			}
			m_Disposed = true;
			if (!m_Completed)
			{
				s_Failed = true;
			}
			if (--s_Depth == 0 && s_Connection != null)
			{
				try
				{
					if (s_Failed)
					{
						s_Transaction.Rollback();
					}
					else
					{
						s_Transaction.Commit();
					}
				}
				finally
				{
					s_Connection.Close();
					s_Connection = null;
					s_Transaction = null;
				}
			}
		}

		/// <summary>Połączenie i transakcja bieżącego zakresu (null poza zakresem)</summary>
		internal static NpgsqlTransaction Current
		{
			get
			{
				if (s_Depth == 0)
				{
					return null;
				}
				if (s_Connection == null)
				{
					s_Connection = DALFExec.NewConnection();
					s_Transaction = s_Connection.BeginTransaction();
				}
				return s_Transaction;
			}
		}
	}

	/// <summary>Wykonywanie żądań na bazie firmy</summary>
	public static class DALFExec
	{
		internal static NpgsqlConnection NewConnection()
		{
			string cs = DALFRegistration.ConnectionString;
			if (cs == null)
			{
				throw new InvalidOperationException("Warstwa danych nie jest podłączona do bazy (firma nie jest otwarta).");
			}
			NpgsqlConnection c = new NpgsqlConnection(cs);
			c.Open();
			return c;
		}

		/// <summary>Polecenie na połączeniu transakcji bieżącego zakresu albo na nowym połączeniu (owned)</summary>
		private static NpgsqlCommand NewCommand(out NpgsqlConnection owned)
		{
			NpgsqlTransaction tr = TransScope.Current;
			owned = tr == null ? NewConnection() : null;
			NpgsqlCommand cmd = new NpgsqlCommand();
			cmd.Connection = tr != null ? tr.Connection : owned;
			cmd.Transaction = tr;
			return cmd;
		}

		/// <summary>Wykonuje żądanie: czytnik (DataReader) albo wypełnione tabele (ResultDataSet), albo zmiana wierszy</summary>
		public static IDALResult ExecuteCmd(CDALRequest request)
		{
			CDALResult result = new CDALResult("DALFExec.ExecuteCmd");
			NpgsqlConnection owned = null;
			try
			{
				NpgsqlCommand cmd = NewCommand(out owned);
				CSqlBuilder.Build(request, cmd);
				if (request is CDALUpdateRequest)
				{
					result.RecordsAffected = cmd.ExecuteNonQuery();
				}
				else if (request.ReturnsReader)
				{
					result.DataReader = new DALDataReader(cmd.ExecuteReader(), owned);
					owned = null;
				}
				else
				{
					using (DbDataReader r = cmd.ExecuteReader())
					{
						if (request.ResultColumns == null && request.Table != null && request.ProcedureName == null)
						{
							Fill(request.Table, r);
							result.ResultDataSet = request.DataSet ?? request.Table.DataSet;
						}
						else
						{
							DataSet ds = request.DataSet ?? new DataSet();
							DataTable t = ds.Tables.Contains("LastJoinRead") ? ds.Tables["LastJoinRead"] : ds.Tables.Add("LastJoinRead");
							Fill(t, r);
							result.ResultDataSet = ds;
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				if (owned != null)
				{
					owned.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Zapisuje zmienione wiersze tabeli typowanej: dodane (INSERT, wartości nadane przez bazę wracają do wiersza),
		/// zmienione (UPDATE) i usunięte (DELETE) po kluczu głównym; zapisane wiersze są akceptowane.
		/// </summary>
		public static IDALResult Update(DataTable table)
		{
			CDALResult result = new CDALResult("DALFExec.Update");
			NpgsqlConnection owned = null;
			try
			{
				List<DataRow> rows = new List<DataRow>();
				foreach (DataRow row in table.Rows)
				{
					if (row.RowState != DataRowState.Unchanged && row.RowState != DataRowState.Detached)
					{
						rows.Add(row);
					}
				}
				if (rows.Count == 0)
				{
					return result;
				}
				NpgsqlCommand cmd = NewCommand(out owned);
				// Poza TransScope wiersze tabeli zapisują się we własnej transakcji
				NpgsqlTransaction own = owned != null ? owned.BeginTransaction() : null;
				cmd.Transaction = own ?? cmd.Transaction;
				foreach (DataRow row in rows)
				{
					cmd.Parameters.Clear();
					if (row.RowState == DataRowState.Added)
					{
						CSqlBuilder.BuildInsert(row, cmd);
						using (DbDataReader r = cmd.ExecuteReader())
						{
							if (r.Read())
							{
								for (int i = 0; i < r.FieldCount; i++)
								{
									DataColumn c = table.Columns[r.GetName(i)];
									if (c != null && string.IsNullOrEmpty(c.Expression))
									{
										bool ro = c.ReadOnly;
										c.ReadOnly = false;
										row[c] = r.GetValue(i);
										c.ReadOnly = ro;
									}
								}
							}
						}
						result.RecordsAffected++;
					}
					else
					{
						if (CSqlBuilder.BuildUpdateOrDelete(row, cmd))
						{
							result.RecordsAffected += cmd.ExecuteNonQuery();
						}
					}
				}
				if (own != null)
				{
					own.Commit();
				}
				foreach (DataRow row in rows)
				{
					row.AcceptChanges();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				if (owned != null)
				{
					owned.Close();
				}
			}
			return result;
		}

		/// <summary>Wypełnia tabelę wierszami czytnika (kolumny po nazwie; brakujące kolumny są dodawane)</summary>
		internal static void Fill(DataTable table, DbDataReader reader)
		{
			DataColumn[] map = new DataColumn[reader.FieldCount];
			for (int i = 0; i < map.Length; i++)
			{
				string name = reader.GetName(i);
				DataColumn c = table.Columns.Contains(name) ? table.Columns[name] : null;
				if (c == null || Array.IndexOf(map, c) >= 0)
				{
					c = table.Columns.Add(c == null ? name : name + "_" + i, reader.GetFieldType(i));
				}
				map[i] = string.IsNullOrEmpty(c.Expression) ? c : null;
			}
			table.BeginLoadData();
			try
			{
				object[] values = new object[map.Length];
				while (reader.Read())
				{
					reader.GetValues(values);
					DataRow row = table.NewRow();
					for (int i = 0; i < map.Length; i++)
					{
						if (map[i] != null)
						{
							row[map[i]] = values[i];
						}
					}
					table.Rows.Add(row);
					row.AcceptChanges();
				}
			}
			finally
			{
				try
				{
					table.EndLoadData();
				}
				catch (ConstraintException)
				{
					// Wiersze z bazy zostają, nawet gdy naruszają ograniczenia tabeli typowanej (np. NULL w kolumnie bez DBNull).
				}
			}
		}
	}
}
