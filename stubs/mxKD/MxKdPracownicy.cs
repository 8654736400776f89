// Stand-in for the HR engine's employee and event-definition collections (mxKD), read from the kd tables.
using System;
using System.Collections.Generic;
using System.Data;

namespace mxKD
{
	/// <summary>
	/// Base of the engine's collections: rows of one kd query, narrowed by the condition string set
	/// with UstawWarunki, read again after every change of the condition.
	/// </summary>
	public abstract class MxKdKolekcja<T> where T : class
	{
		protected readonly MxKdFirma m_Firma;
		private string m_Warunki;
		private List<T> m_Elementy;

		protected MxKdKolekcja(MxKdFirma firma)
		{
			m_Firma = firma;
		}

		/// <summary>
		/// Names usable in conditions and the SQL columns they stand for.
		/// </summary>
		protected abstract IDictionary<string, string> Kolumny { get; }

		/// <summary>
		/// The query without the condition; it must end so that " AND (...)" can follow, and the
		/// order is given by Porzadek.
		/// </summary>
		protected abstract string Zapytanie(List<object> p);

		protected abstract string Porzadek { get; }

		protected abstract T Utworz(DataRow r);

		public void UstawWarunki(string pVal)
		{
			m_Warunki = pVal;
			Odswiez();
		}

		protected void Odswiez()
		{
			m_Elementy = null;
		}

		protected List<T> Elementy
		{
			get
			{
				if (m_Elementy == null)
				{
					List<object> p = new List<object>();
					string sql = Zapytanie(p);
					string w = MxKdFirma.Warunek(m_Warunki, Kolumny, p);
					if (w != null)
						sql += " and (" + w + ")";
					List<T> l = new List<T>();
					foreach (DataRow r in m_Firma.Czytaj(sql + " order by " + Porzadek, p.ToArray()).Rows)
						l.Add(Utworz(r));
					m_Elementy = l;
				}
				return m_Elementy;
			}
		}

		protected int Liczba
		{
			get { return Elementy.Count; }
		}

		protected T Element(int index)
		{
			if (index < 0 || index >= Elementy.Count)
				throw new ArgumentOutOfRangeException(nameof(index));
			return Elementy[index];
		}
	}

	/// <summary>
	/// Employees of the firm (VV_PRACOWNICY); conditions: IdPracownika.
	/// </summary>
	public class MxKdPracownicy : MxKdKolekcja<MxKdPracownik>
	{
		private static readonly Dictionary<string, string> s_Kolumny = new Dictionary<string, string> { { "IdPracownika", "p.id" } };

		internal MxKdPracownicy(MxKdFirma firma) : base(firma)
		{
		}

		protected override IDictionary<string, string> Kolumny
		{
			get { return s_Kolumny; }
		}

		protected override string Zapytanie(List<object> p)
		{
			// With a usage limit (above 0) the engine serves only that many employees, the first by id.
			string sql = "select p.id from " + MxKdFirma.T("VV_PRACOWNICY") + " p where true";
			if (m_Firma.LimitUzycia.HasValue && m_Firma.LimitUzycia.Value > 0)
			{
				sql += " and p.id in (select id from " + MxKdFirma.T("VV_PRACOWNICY") + " order by id limit @p" + p.Count + ")";
				p.Add(m_Firma.LimitUzycia.Value);
			}
			return sql;
		}

		protected override string Porzadek
		{
			get { return "p.id"; }
		}

		protected override MxKdPracownik Utworz(DataRow r)
		{
			return new MxKdPracownik(m_Firma, MxKdFirma.Int(r["id"]));
		}

		public int LiczbaPracownikow
		{
			get { return Liczba; }
		}

		public MxKdPracownik this[int Index]
		{
			get { return Element(Index); }
		}
	}

	public class MxKdPracownik
	{
		private readonly MxKdFirma m_Firma;

		internal MxKdPracownik(MxKdFirma firma, int id)
		{
			m_Firma = firma;
			IdPracownika = id;
		}

		public int IdPracownika { get; private set; }

		public MxKdZdarzenia Zdarzenia
		{
			get { return new MxKdZdarzenia(m_Firma, this); }
		}

		public MxKdDaneKadrowe DaneKadrowe
		{
			get { return new MxKdDaneKadrowe(m_Firma, this); }
		}
	}

	/// <summary>
	/// Event definitions (DEF_ZDARZEN); conditions: IdDefinicji, Nazwa.
	/// </summary>
	public class MxKdDefinicjeZdarzen : MxKdKolekcja<MxKdDefinicjaZdarzenia>
	{
		private static readonly Dictionary<string, string> s_Kolumny = new Dictionary<string, string> { { "IdDefinicji", "d.id" }, { "Nazwa", "d.nazwa" } };

		internal MxKdDefinicjeZdarzen(MxKdFirma firma) : base(firma)
		{
		}

		protected override IDictionary<string, string> Kolumny
		{
			get { return s_Kolumny; }
		}

		protected override string Zapytanie(List<object> p)
		{
			return "select d.* from " + MxKdFirma.T("DEF_ZDARZEN") + " d where true";
		}

		protected override string Porzadek
		{
			get { return "d.id"; }
		}

		protected override MxKdDefinicjaZdarzenia Utworz(DataRow r)
		{
			return new MxKdDefinicjaZdarzenia(r);
		}

		public int LiczbaDefinicji
		{
			get { return Liczba; }
		}

		public MxKdDefinicjaZdarzenia this[int Index]
		{
			get { return Element(Index); }
		}

		internal static MxKdDefinicjaZdarzenia Czytaj(MxKdFirma firma, int id)
		{
			DataTable t = firma.Czytaj("select d.* from " + MxKdFirma.T("DEF_ZDARZEN") + " d where d.id = @p0", id);
			return t.Rows.Count == 1 ? new MxKdDefinicjaZdarzenia(t.Rows[0]) : null;
		}
	}

	/// <summary>
	/// One event definition: its kind and the resource (balance) it draws on.
	/// </summary>
	public class MxKdDefinicjaZdarzenia
	{
		internal const int F_EV_ABSENCE = 0x200;
		internal const int F_EV_CLASS_JOB = 0x8000;
		internal const int F_EV_RESOURCES = 0x1;
		internal const int F_EV_RES_WARN = 0x2;
		internal const int F_EV_RES_ABORT = 0x4;
		internal const int F_EV_RES_HOURS = 0x20;
		internal const int F_EV_HR_PLAN = 0x80;
		internal const int F_EV_HR_REMOVE_CANCELLED = 0x400;
		internal const int F_EV_HR_REMOVE_REJECTED = 0x800;
		internal const int F_EV_RES_CACHED = 0x1000;

		internal MxKdDefinicjaZdarzenia(DataRow r)
		{
			IdDefinicji = MxKdFirma.Int(r["id"]);
			Nazwa = r["nazwa"] as string;
			Flagi1 = MxKdFirma.Int(r["flagi1"]);
			Flagi3 = MxKdFirma.Int(r["flagi3"]);
			Flagi4 = MxKdFirma.Int(r["flagi4"]);
			Zasob = MxKdFirma.Int(r["resources"]);
			ZasobWykorzystany = MxKdFirma.Int(r["resused"]);
			ZasobLimit = MxKdFirma.Int(r["reslimit"]);
			ZasobWymiar = MxKdFirma.Int(r["reswymiar"]);
			ZasobWymiarZalegly = MxKdFirma.Int(r["reswymzal"]);
			ZasobWykorzystanyZalegly = MxKdFirma.Int(r["resvalzal"]);
			Planowane = MxKdFirma.Int(r["planowane"]);
		}

		public int IdDefinicji { get; private set; }
		public string Nazwa { get; private set; }

		public MxKdRodzajZdarzenia RodzajZdarzenia
		{
			get { return (Flagi1 & F_EV_CLASS_JOB) != 0 ? MxKdRodzajZdarzenia.MxKdZdarzenieCzasPracy : MxKdRodzajZdarzenia.MxKdZdarzenieZwykle; }
		}

		internal int Flagi1;
		internal int Flagi3;
		internal int Flagi4;
		/// <summary>Resource element (SKLADNIKI id) of the balance; 0 when none.</summary>
		internal int Zasob;
		/// <summary>HR value definitions that hold the balance parts.</summary>
		internal int ZasobWykorzystany, ZasobLimit, ZasobWymiar, ZasobWymiarZalegly, ZasobWykorzystanyZalegly;
		/// <summary>For a plan: the definition the plan turns into.</summary>
		internal int Planowane;

		internal bool MaZasoby
		{
			get { return (Flagi3 & F_EV_RESOURCES) != 0 && Zasob > 0; }
		}

		internal bool Nieobecnosc
		{
			get { return (Flagi1 & F_EV_ABSENCE) != 0; }
		}
	}
}
