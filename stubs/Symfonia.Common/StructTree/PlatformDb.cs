// Stand-in for the host platform's own storage (Symfonia.Common): parameterised SQL on the cmn schema (platform.sql).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;

namespace Symfonia.Common.StructTree
{
	/// <summary>
	/// Dostęp do tabel platformy (schemat cmn). Parametry zapytań to kolejno @p0, @p1, ...
	/// Wewnątrz TransScope polecenia idą w jego transakcji (na połączeniu warstwy danych), poza nim
	/// na własnym połączeniu. Czytniki (Reader) mają zawsze własne połączenie, bo mogą być czytane
	/// w trakcie innych poleceń.
	/// </summary>
	internal static class PlatformDb
	{
		internal const string Schema = "cmn";

		internal static string ConnectionString
		{
			get
			{
				var b = new NpgsqlConnectionStringBuilder(DALFRegistration.ConnectionString ?? FDALPlugin.DefaultConnectionString());
				b.Enlist = false;
				return b.ToString();
			}
		}

		internal static NpgsqlConnection Open()
		{
			var c = new NpgsqlConnection(ConnectionString);
			c.Open();
			return c;
		}

		internal static NpgsqlCommand Command(NpgsqlConnection c, string sql, object[] args)
		{
			var cmd = new NpgsqlCommand(sql, c);
			for (int i = 0; i < args.Length; i++)
				cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
			return cmd;
		}

		/// <summary>
		/// Polecenie w transakcji bieżącego TransScope albo (own, poza zakresem) na własnym połączeniu.
		/// </summary>
		private static T Run<T>(bool own, string sql, object[] args, Func<NpgsqlCommand, T> f)
		{
			NpgsqlTransaction tr = own ? null : TransScope.Current;
			if (tr != null)
				using (var cmd = Command(tr.Connection, sql, args))
				{
					cmd.Transaction = tr;
					return f(cmd);
				}
			using (var c = Open())
			using (var cmd = Command(c, sql, args))
				return f(cmd);
		}

		internal static int Exec(string sql, params object[] args)
		{
			return Run(false, sql, args, cmd => cmd.ExecuteNonQuery());
		}

		internal static object Scalar(string sql, params object[] args)
		{
			return Run(false, sql, args, cmd =>
			{
				object o = cmd.ExecuteScalar();
				return o is DBNull ? null : o;
			});
		}

		/// <summary>
		/// Wiersze wyniku; DBNull zamieniony na null.
		/// </summary>
		internal static List<object[]> Rows(string sql, params object[] args)
		{
			return Run(false, sql, args, ReadAll);
		}

		/// <summary>
		/// Jak Rows, ale zawsze na własnym połączeniu (dane zatwierdzone).
		/// </summary>
		internal static List<object[]> RowsOwn(string sql, params object[] args)
		{
			return Run(true, sql, args, ReadAll);
		}

		private static List<object[]> ReadAll(NpgsqlCommand cmd)
		{
			var list = new List<object[]>();
			using (var r = cmd.ExecuteReader())
				while (r.Read())
				{
					var row = new object[r.FieldCount];
					r.GetValues(row);
					list.Add(row.Select(v => v is DBNull ? null : v).ToArray());
				}
			return list;
		}

		/// <summary>
		/// Reader, który przy zamknięciu zamyka swoje połączenie (dla DREnumerable).
		/// </summary>
		internal static DbDataReader Reader(string sql, params object[] args)
		{
			var c = Open();
			try
			{
				return Command(c, sql, args).ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				c.Dispose();
				throw;
			}
		}

		internal static int[] Ints(IEnumerable<IIdentifier> ids)
		{
			return ids == null ? new int[0] : ids.Where(i => i != null && i.IntId != 0).Select(i => i.IntId).ToArray();
		}

		internal static Guid[] Guids(IEnumerable<IIdentifier> ids)
		{
			return ids == null ? new Guid[0] : ids.Where(i => i != null && i.GuidId != Guid.Empty).Select(i => i.GuidId).ToArray();
		}

		/// <summary>
		/// Wartość kolumny bieżącego wiersza (z prefiksem), gdy reader ją ma i nie jest pusta.
		/// </summary>
		internal static bool TryGet(DbDataReader r, string name, out object value)
		{
			value = null;
			for (int i = 0; i < r.FieldCount; i++)
				if (string.Equals(r.GetName(i), name, StringComparison.OrdinalIgnoreCase))
				{
					if (r.IsDBNull(i))
						return false;
					value = r.GetValue(i);
					return true;
				}
			return false;
		}

		internal static T Get<T>(DbDataReader r, string prefix, string name, T def = default(T))
		{
			object v;
			return TryGet(r, prefix + name, out v) ? (T)Convert.ChangeType(v, typeof(T)) : def;
		}

		internal static Guid GetGuid(DbDataReader r, string prefix, string name)
		{
			object v;
			return TryGet(r, prefix + name, out v) && v is Guid ? (Guid)v : Guid.Empty;
		}

		internal static string Prefix(Dictionary<string, string> columns, string key)
		{
			string p = null;
			if (columns != null)
				columns.TryGetValue(key, out p);
			return p ?? "";
		}

		internal static CResult Fail(CResult result, string message, params object[] args)
		{
			result.Add(new SCTException(message, args));
			return result;
		}
	}
}
