// Stand-in for the HR engine's automation server (mxKD): the firm object over the kd tables of one PostgreSQL database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace mxKD
{
	/// <summary>
	/// A message the engine leaves while processing (the library reads them as the process result).
	/// </summary>
	public class MxKdKomunikat
	{
		public MxKdKomunikat(bool blad, string tekst)
		{
			Blad = blad;
			Tekst = tekst;
		}

		public bool Blad { get; private set; }
		public string Tekst { get; private set; }
	}

	/// <summary>
	/// The firm opened in the engine: its collections read and write the kd tables of the firm's
	/// database. The connection uses PGHOST, PGPORT, PGUSER and PGPASSWORD (defaults localhost,
	/// 5432, kdf, kdf) and the database named in OtworzFirme.
	/// </summary>
	public class MxKdFirma
	{
		private NpgsqlConnection m_Polaczenie;
		private readonly object m_Lock = new object();
		private readonly Dictionary<string, bool> m_IdZSekwencji = new Dictionary<string, bool>();

		public MxKdFirma()
		{
			KomunikatyProcesu = new List<MxKdKomunikat>();
		}

		/// <summary>
		/// Messages left by the last operations; the caller clears them.
		/// </summary>
		public List<MxKdKomunikat> KomunikatyProcesu { get; private set; }

		/// <summary>
		/// Usage limit of the licence (number of employees the engine may serve), none when null.
		/// </summary>
		public int? LimitUzycia { get; set; }

		public string Serwer { get; private set; }
		public string Baza { get; private set; }
		public string Uzytkownik { get; private set; }

		public bool FirmaOtwarta
		{
			get { return m_Polaczenie != null; }
		}

		public void OtworzFirme(string serwer, string baza, bool zintegrowany, string uzytkownik, string haslo)
		{
			if (FirmaOtwarta)
				throw new InvalidOperationException("Firma jest już otwarta.");
			if (string.IsNullOrEmpty(baza))
				throw new ArgumentException("Nie podano bazy firmy.", nameof(baza));
			NpgsqlConnectionStringBuilder csb = new NpgsqlConnectionStringBuilder();
			csb.Host = Env("PGHOST", "localhost");
			csb.Port = int.Parse(Env("PGPORT", "5432"), CultureInfo.InvariantCulture);
			csb.Username = Env("PGUSER", "kdf");
			csb.Password = Env("PGPASSWORD", "kdf");
			csb.Database = baza;
			NpgsqlConnection c = new NpgsqlConnection(csb.ToString());
			c.Open();
			try
			{
				using (NpgsqlCommand cmd = new NpgsqlCommand("select count(*) from information_schema.tables where table_schema = @s and table_name = @t", c))
				{
					cmd.Parameters.AddWithValue("s", Schemat);
					cmd.Parameters.AddWithValue("t", "inst_zdarzen");
					if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
						throw new InvalidOperationException(string.Format("Baza {0} nie jest bazą firmy programu kadrowego.", baza));
				}
			}
			catch
			{
				c.Dispose();
				throw;
			}
			m_Polaczenie = c;
			Serwer = serwer;
			Baza = baza;
			Uzytkownik = uzytkownik;
		}

		public void ZamknijFirme()
		{
			lock (m_Lock)
			{
				if (m_Polaczenie != null)
					m_Polaczenie.Dispose();
				m_Polaczenie = null;
				KomunikatyProcesu.Clear();
			}
		}

		public MxKdPracownicy Pracownicy
		{
			get { return new MxKdPracownicy(this); }
		}

		public MxKdDefinicjeZdarzen DefinicjeZdarzen
		{
			get { return new MxKdDefinicjeZdarzen(this); }
		}

		public MxKdRaporty Raporty
		{
			get { return new MxKdRaporty(this); }
		}

		#region Baza danych
		internal const string Schemat = "kd";

		private static string Env(string name, string def)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? def : v;
		}

		/// <summary>
		/// Qualified name of a kd table (kd names are unquoted, so any case).
		/// </summary>
		internal static string T(string tabela)
		{
			return Schemat + "." + tabela;
		}

		internal void Blad(string tekst)
		{
			KomunikatyProcesu.Add(new MxKdKomunikat(true, tekst));
		}

		internal void Ostrzezenie(string tekst)
		{
			KomunikatyProcesu.Add(new MxKdKomunikat(false, tekst));
		}

		private NpgsqlCommand Polecenie(string sql, IList<object> p)
		{
			if (m_Polaczenie == null)
				throw new InvalidOperationException("Firma nie jest otwarta.");
			NpgsqlCommand cmd = new NpgsqlCommand(sql, m_Polaczenie);
			for (int i = 0; p != null && i < p.Count; i++)
				cmd.Parameters.AddWithValue("p" + i, p[i] ?? DBNull.Value);
			return cmd;
		}

		/// <summary>
		/// Runs a query; parameters are @p0, @p1, ... in order.
		/// </summary>
		internal DataTable Czytaj(string sql, params object[] p)
		{
			lock (m_Lock)
				using (NpgsqlCommand cmd = Polecenie(sql, p))
				using (NpgsqlDataReader r = cmd.ExecuteReader())
				{
					DataTable t = new DataTable();
					t.Load(r);
					return t;
				}
		}

		internal int Wykonaj(string sql, params object[] p)
		{
			lock (m_Lock)
				using (NpgsqlCommand cmd = Polecenie(sql, p))
					return cmd.ExecuteNonQuery();
		}

		internal object Wartosc(string sql, params object[] p)
		{
			lock (m_Lock)
				using (NpgsqlCommand cmd = Polecenie(sql, p))
				{
					object o = cmd.ExecuteScalar();
					return o == DBNull.Value ? null : o;
				}
		}

		/// <summary>
		/// Inserts a row and returns its id: generated by the table when it generates ids, otherwise
		/// the next free number.
		/// </summary>
		internal int Wstaw(string tabela, IDictionary<string, object> wartosci)
		{
			bool sekwencja;
			lock (m_Lock)
				if (!m_IdZSekwencji.TryGetValue(tabela, out sekwencja))
				{
					sekwencja = Int(Wartosc("select count(*) from information_schema.columns where table_schema = @p0 and table_name = @p1 and column_name = 'id' and (column_default is not null or is_identity = 'YES')", Schemat, tabela.ToLowerInvariant())) > 0;
					m_IdZSekwencji[tabela] = sekwencja;
				}
			StringBuilder kol = new StringBuilder();
			StringBuilder war = new StringBuilder();
			List<object> p = new List<object>();
			if (!sekwencja)
			{
				kol.Append("id");
				war.Append("(select coalesce(max(id), 0) + 1 from " + T(tabela) + ")");
			}
			foreach (KeyValuePair<string, object> kv in wartosci)
			{
				if (kol.Length > 0)
				{
					kol.Append(", ");
					war.Append(", ");
				}
				kol.Append("\"" + kv.Key.ToLowerInvariant() + "\"");
				war.Append("@p" + p.Count);
				p.Add(kv.Value);
			}
			object id = Wartosc("insert into " + T(tabela) + " (" + kol + ") values (" + war + ") returning id", p.ToArray());
			return Convert.ToInt32(id);
		}

		private static readonly Regex s_Warunek = new Regex(
			@"\G\s*(?:(?<n>\()|(?<z>\))|(?<l>AND|OR|NOT)\b|(?<k>\w+)\s*(?<o><>|<=|>=|=|<|>)\s*(?<w>'(?:[^']|'')*'|[-\w.{}]+))",
			RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

		/// <summary>
		/// Turns an engine condition string (for example "IdZdarzenia=5 OR GuidZdarzenia='{...}'")
		/// into SQL over the given columns; the values become parameters appended to p. Names the
		/// collection does not know are rejected.
		/// </summary>
		internal static string Warunek(string warunki, IDictionary<string, string> kolumny, List<object> p)
		{
			if (string.IsNullOrWhiteSpace(warunki))
				return null;
			StringBuilder sql = new StringBuilder();
			int poz = 0;
			Match m;
			while (poz < warunki.Length && (m = s_Warunek.Match(warunki, poz)).Success && m.Length > 0)
			{
				poz += m.Length;
				if (m.Groups["n"].Success)
					sql.Append(" (");
				else if (m.Groups["z"].Success)
					sql.Append(" )");
				else if (m.Groups["l"].Success)
					sql.Append(" " + m.Groups["l"].Value.ToUpperInvariant());
				else
				{
					string nazwa = m.Groups["k"].Value;
					string kolumna = null;
					foreach (KeyValuePair<string, string> kv in kolumny)
						if (string.Equals(kv.Key, nazwa, StringComparison.OrdinalIgnoreCase))
							kolumna = kv.Value;
					if (kolumna == null)
						throw new ArgumentException(string.Format("Nieznane pole warunku: {0}.", nazwa));
					string w = m.Groups["w"].Value;
					if (w.StartsWith("'"))
						w = w.Substring(1, w.Length - 2).Replace("''", "'");
					string o = m.Groups["o"].Value;
					if (kolumna.EndsWith(".guid"))
					{
						Guid g = Guid.Parse(w.Trim('{', '}'));
						sql.Append(" lower(trim(both '{}' from " + kolumna + "::text)) " + o + " @p" + p.Count);
						p.Add(g.ToString("D"));
					}
					else
					{
						sql.Append(" " + kolumna + " " + o + " @p" + p.Count);
						long l;
						if (long.TryParse(w, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
							p.Add(l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l);
						else
							p.Add(w);
					}
				}
			}
			if (warunki.Substring(poz).Trim().Length > 0)
				throw new ArgumentException(string.Format("Niepoprawny warunek: {0}", warunki));
			return sql.ToString();
		}

		internal static int Int(object o)
		{
			return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
		}

		internal static double Dbl(object o)
		{
			return o == null || o == DBNull.Value ? 0 : Convert.ToDouble(o, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
