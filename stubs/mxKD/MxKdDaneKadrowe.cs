// Stand-in for the HR engine's HR values (mxKD): values of HR elements (SKLADNIKI) kept as HRV_ROWS with their parts in HRV_ITEMS.
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace mxKD
{
	public interface IMxKdElement
	{
		int IdElementu { get; }
		string Nazwa { get; }
	}

	/// <summary>
	/// An HR element; its parts are the elements whose element column points to it (in atrybut
	/// order), or the element itself when it has none.
	/// </summary>
	public class MxKdElement : IMxKdElement
	{
		internal MxKdElement(int id, string nazwa, List<MxKdCzesc> czesci)
		{
			IdElementu = id;
			Nazwa = nazwa;
			Czesci = czesci;
		}

		public int IdElementu { get; private set; }
		public string Nazwa { get; private set; }
		internal List<MxKdCzesc> Czesci { get; private set; }
	}

	internal class MxKdCzesc
	{
		public int Id;
		public int IdSlownika;
	}

	/// <summary>
	/// HR values of one employee for the elements chosen by UstawWarunki (IdElementu, Nazwa), those
	/// valid in the range set by DataObowiazywania. Changes are kept until ZapiszZmiany; a removed
	/// value keeps its number until then.
	/// </summary>
	public class MxKdDaneKadrowe : MxKdKolekcja<MxKdElement>, IMxKdDaneKadrowe
	{
		private static readonly Dictionary<string, string> s_Kolumny = new Dictionary<string, string> { { "IdElementu", "s.id" }, { "Nazwa", "s.nazwa" } };

		private readonly MxKdPracownik m_Pracownik;
		private DateTime m_DataOd = DateTime.MinValue;
		private DateTime m_DataDo = DateTime.MaxValue;
		private readonly Dictionary<int, List<MxKdWartoscKadrowaZgrupowana>> m_Wartosci = new Dictionary<int, List<MxKdWartoscKadrowaZgrupowana>>();
		private readonly List<MxKdWartoscKadrowaZgrupowana> m_Usuniete = new List<MxKdWartoscKadrowaZgrupowana>();

		internal MxKdDaneKadrowe(MxKdFirma firma, MxKdPracownik pracownik) : base(firma)
		{
			m_Pracownik = pracownik;
		}

		protected override IDictionary<string, string> Kolumny
		{
			get { return s_Kolumny; }
		}

		protected override string Zapytanie(List<object> p)
		{
			return "select s.id, s.nazwa from " + MxKdFirma.T("SKLADNIKI") + " s where true";
		}

		protected override string Porzadek
		{
			get { return "s.id"; }
		}

		protected override MxKdElement Utworz(DataRow r)
		{
			int id = MxKdFirma.Int(r["id"]);
			List<MxKdCzesc> czesci = new List<MxKdCzesc>();
			foreach (DataRow c in m_Firma.Czytaj("select s.id, s.id_slownik from " + MxKdFirma.T("SKLADNIKI") + " s where s.element = @p0 and s.id <> @p0 order by s.atrybut, s.id", id).Rows)
				czesci.Add(new MxKdCzesc { Id = MxKdFirma.Int(c["id"]), IdSlownika = MxKdFirma.Int(c["id_slownik"]) });
			if (czesci.Count == 0)
				czesci.Add(new MxKdCzesc { Id = id, IdSlownika = MxKdFirma.Int(m_Firma.Wartosc("select id_slownik from " + MxKdFirma.T("SKLADNIKI") + " where id = @p0", id)) });
			return new MxKdElement(id, r["nazwa"] as string, czesci);
		}

		public DateTime DataObowiazywaniaDo
		{
			get { return m_DataDo; }
			set { m_DataDo = value; }
		}

		public void DataObowiazywania(DateTime DataOd, DateTime DataDo)
		{
			m_DataOd = DataOd;
			m_DataDo = DataDo;
		}

		public int LiczbaElementow
		{
			get { return Liczba; }
		}

		public MxKdElement this[int Index]
		{
			get { return Element(Index); }
		}

		/// <summary>
		/// Allows changing values that start in a closed settlement period.
		/// </summary>
		public bool EdycjaDanychWZamknietymOkresie { get; set; }

		/// <summary>
		/// The element given as the element object or as its index in the collection.
		/// </summary>
		private MxKdElement Elem(object e)
		{
			MxKdElement el = e as MxKdElement;
			if (el != null)
				return el;
			if (e is IConvertible)
				return Element(Convert.ToInt32(e));
			throw new ArgumentException("Niepoprawny element.", "Element");
		}

		/// <summary>
		/// Values of the element's data; the element has one data, number 0.
		/// </summary>
		private List<MxKdWartoscKadrowaZgrupowana> Wartosci(MxKdElement el, int numerDanej)
		{
			if (numerDanej != 0)
				return new List<MxKdWartoscKadrowaZgrupowana>();
			List<MxKdWartoscKadrowaZgrupowana> l;
			if (!m_Wartosci.TryGetValue(el.IdElementu, out l))
			{
				l = new List<MxKdWartoscKadrowaZgrupowana>();
				DataTable wiersze = m_Firma.Czytaj("select r.id, r.begin_date, r.end_date from " + MxKdFirma.T("HRV_ROWS") + " r where r.employee_id = @p0 and r.definition_id = @p1 and r.begin_date <= @p2 and r.end_date >= @p3 order by r.begin_date, r.id",
				                                   m_Pracownik.IdPracownika, el.IdElementu, m_DataDo, m_DataOd);
				foreach (DataRow r in wiersze.Rows)
				{
					MxKdWartoscKadrowaZgrupowana w = new MxKdWartoscKadrowaZgrupowana(m_Firma, el, MxKdFirma.Int(r["id"]), Convert.ToDateTime(r["begin_date"]), Convert.ToDateTime(r["end_date"]));
					foreach (DataRow i in m_Firma.Czytaj("select definition_id, value, strvalue, date1 from " + MxKdFirma.T("HRV_ITEMS") + " where row_id = @p0", w.IdWiersza).Rows)
						w.Wczytaj(MxKdFirma.Int(i["definition_id"]), i["value"], i["strvalue"], i["date1"]);
					l.Add(w);
				}
				m_Wartosci[el.IdElementu] = l;
			}
			return l;
		}

		/// <summary>
		/// Values not removed that are still valid in the range.
		/// </summary>
		public int get_LiczbaWartosci(object Element, int NumerDanej = 0)
		{
			return Wartosci(Elem(Element), NumerDanej).FindAll(w => !m_Usuniete.Contains(w) && w.DataObowiazywaniaOd <= m_DataDo && w.DataObowiazywaniaDo >= m_DataOd).Count;
		}

		public IMxKdWartoscKadrowa get_WartoscKadrowa(object Element, int NumerDanej, int numerwartosci)
		{
			List<MxKdWartoscKadrowaZgrupowana> l = Wartosci(Elem(Element), NumerDanej);
			if (numerwartosci < 0 || numerwartosci >= l.Count)
				throw new ArgumentOutOfRangeException(nameof(numerwartosci));
			return l[numerwartosci];
		}

		public IMxKdWartoscKadrowa DodajWartoscKadrowa(object Element, int NumerDanej, DateTime DataOd, DateTime DataDo)
		{
			if (NumerDanej != 0)
				throw new ArgumentOutOfRangeException(nameof(NumerDanej));
			if (DataOd > DataDo)
				throw new ArgumentException("Data początkowa wartości jest późniejsza niż data końcowa.");
			MxKdElement el = Elem(Element);
			MxKdWartoscKadrowaZgrupowana w = new MxKdWartoscKadrowaZgrupowana(m_Firma, el, 0, DataOd.Date, DataDo.Date);
			Wartosci(el, 0).Add(w);
			return w;
		}

		/// <summary>
		/// Removes a value; a value the data does not have is left alone.
		/// </summary>
		public void UsunWartoscKadrowa(object Element, int NumerDanej, int numerwartosci)
		{
			List<MxKdWartoscKadrowaZgrupowana> l = Wartosci(Elem(Element), NumerDanej);
			if (numerwartosci < 0 || numerwartosci >= l.Count)
				return;
			m_Usuniete.Add(l[numerwartosci]);
		}

		/// <summary>
		/// Writes the removed, added and changed values.
		/// </summary>
		public void ZapiszZmiany()
		{
			List<MxKdWartoscKadrowaZgrupowana> zmiany = new List<MxKdWartoscKadrowaZgrupowana>();
			foreach (List<MxKdWartoscKadrowaZgrupowana> l in m_Wartosci.Values)
				zmiany.AddRange(l.FindAll(w => !m_Usuniete.Contains(w)));
			if (!EdycjaDanychWZamknietymOkresie)
			{
				foreach (MxKdWartoscKadrowaZgrupowana w in m_Usuniete)
					SprawdzOkres(w);
				foreach (MxKdWartoscKadrowaZgrupowana w in zmiany)
					if (w.Zmieniona)
						SprawdzOkres(w);
			}
			foreach (MxKdWartoscKadrowaZgrupowana w in m_Usuniete)
				w.Usun();
			m_Usuniete.Clear();
			foreach (MxKdWartoscKadrowaZgrupowana w in zmiany)
				if (w.Zmieniona)
					w.Zapisz(m_Pracownik.IdPracownika);
			m_Wartosci.Clear();
		}

		/// <summary>
		/// A value starting in a closed settlement period (OKRESY with the closed mark, bit 1 of
		/// znaczniki) may not change.
		/// </summary>
		private void SprawdzOkres(MxKdWartoscKadrowaZgrupowana w)
		{
			if (MxKdFirma.Int(m_Firma.Wartosc("select count(*) from " + MxKdFirma.T("OKRESY") + " o where (o.znaczniki & 1) <> 0 and o.data_od <= @p0 and o.data_do >= @p0", w.DataObowiazywaniaOd)) > 0)
				throw new InvalidOperationException(string.Format("Wartość od {0:yyyy-MM-dd} należy do zamkniętego okresu.", w.DataObowiazywaniaOd));
		}
	}

	/// <summary>
	/// One part of an HR value.
	/// </summary>
	public class MxKdWartoscKadrowa : IMxKdWartoscKadrowa
	{
		private object m_Wartosc;
		internal readonly MxKdWartoscKadrowaZgrupowana m_Wlasciciel;

		internal MxKdWartoscKadrowa(MxKdWartoscKadrowaZgrupowana wlasciciel, int idDefinicji)
		{
			m_Wlasciciel = wlasciciel;
			IdDefinicji = idDefinicji;
		}

		internal int IdDefinicji { get; private set; }

		public virtual object Wartosc
		{
			get { return m_Wartosc; }
			set
			{
				m_Wartosc = value;
				m_Wlasciciel.Zmieniona = true;
			}
		}

		internal void Ustaw(object wartosc)
		{
			m_Wartosc = wartosc;
		}
	}

	/// <summary>
	/// A part chosen from a dictionary: NumerWartosc is the position, Wartosc its text.
	/// </summary>
	public class MxKdWartoscKadrowaSlownik : MxKdWartoscKadrowa
	{
		private int m_Numer = -1;

		internal MxKdWartoscKadrowaSlownik(MxKdWartoscKadrowaZgrupowana wlasciciel, int idDefinicji, MxKdSlownik slownik) : base(wlasciciel, idDefinicji)
		{
			Slownik = slownik;
		}

		public MxKdSlownik Slownik { get; private set; }

		public int NumerWartosc
		{
			get { return m_Numer; }
			set
			{
				if (value < 0 || value >= Slownik.LiczbaPozycji)
					throw new ArgumentOutOfRangeException(nameof(NumerWartosc));
				m_Numer = value;
				base.Wartosc = Slownik[value];
			}
		}

		public override object Wartosc
		{
			get { return base.Wartosc; }
			set
			{
				int n = -1;
				for (int i = 0; i < Slownik.LiczbaPozycji; i++)
					if (Slownik[i] == Convert.ToString(value))
						n = i;
				if (n < 0)
					throw new ArgumentException("Wartości nie ma w słowniku.");
				NumerWartosc = n;
			}
		}

		internal void UstawNumer(int n)
		{
			m_Numer = n;
		}
	}

	/// <summary>
	/// An HR value valid from DataObowiazywaniaOd to DataObowiazywaniaDo, with one part per part of
	/// its element.
	/// </summary>
	public class MxKdWartoscKadrowaZgrupowana : IMxKdWartoscKadrowa
	{
		private readonly MxKdFirma m_Firma;
		private readonly MxKdElement m_Element;
		private readonly List<MxKdWartoscKadrowa> m_Czesci = new List<MxKdWartoscKadrowa>();
		private DateTime m_Od, m_Do;

		internal MxKdWartoscKadrowaZgrupowana(MxKdFirma firma, MxKdElement element, int idWiersza, DateTime od, DateTime @do)
		{
			m_Firma = firma;
			m_Element = element;
			IdWiersza = idWiersza;
			m_Od = od;
			m_Do = @do;
			Zmieniona = idWiersza == 0;
			foreach (MxKdCzesc c in element.Czesci)
				m_Czesci.Add(c.IdSlownika > 0 ? new MxKdWartoscKadrowaSlownik(this, c.Id, new MxKdSlownik(firma, c.IdSlownika)) : new MxKdWartoscKadrowa(this, c.Id));
		}

		internal int IdWiersza { get; private set; }
		internal bool Zmieniona { get; set; }

		public DateTime DataObowiazywaniaOd
		{
			get { return m_Od; }
			set { m_Od = value; Zmieniona = true; }
		}

		public DateTime DataObowiazywaniaDo
		{
			get { return m_Do; }
			set { m_Do = value; Zmieniona = true; }
		}

		public int LiczbaCzesci
		{
			get { return m_Czesci.Count; }
		}

		public MxKdWartoscKadrowa this[int Index]
		{
			get
			{
				if (Index < 0 || Index >= m_Czesci.Count)
					throw new ArgumentOutOfRangeException(nameof(Index));
				return m_Czesci[Index];
			}
		}

		/// <summary>
		/// The first part's value.
		/// </summary>
		public object Wartosc
		{
			get { return m_Czesci[0].Wartosc; }
			set { m_Czesci[0].Wartosc = value; }
		}

		internal void Wczytaj(int definicja, object value, object strvalue, object date1)
		{
			foreach (MxKdWartoscKadrowa c in m_Czesci)
				if (c.IdDefinicji == definicja)
				{
					MxKdWartoscKadrowaSlownik s = c as MxKdWartoscKadrowaSlownik;
					if (s != null)
						s.UstawNumer(MxKdFirma.Int(value));
					c.Ustaw(strvalue != DBNull.Value ? strvalue : date1 != DBNull.Value ? date1 : value == DBNull.Value ? null : value);
				}
		}

		internal void Usun()
		{
			if (IdWiersza == 0)
				return;
			m_Firma.Wykonaj("delete from " + MxKdFirma.T("HRV_ITEMS") + " where row_id = @p0", IdWiersza);
			m_Firma.Wykonaj("delete from " + MxKdFirma.T("HRV_ROWS") + " where id = @p0", IdWiersza);
			IdWiersza = 0;
		}

		internal void Zapisz(int pracownik)
		{
			DateTime teraz = DateTime.Now;
			if (IdWiersza == 0)
				IdWiersza = m_Firma.Wstaw("HRV_ROWS", new Dictionary<string, object>
				{
					{ "definition_id", m_Element.IdElementu }, { "employee_id", pracownik }, { "begin_date", m_Od }, { "end_date", m_Do },
					{ "user_id", 0 }, { "last_change", teraz }, { "flags", 0 },
				});
			else
				m_Firma.Wykonaj("update " + MxKdFirma.T("HRV_ROWS") + " set begin_date = @p1, end_date = @p2, last_change = @p3 where id = @p0", IdWiersza, m_Od, m_Do, teraz);
			m_Firma.Wykonaj("delete from " + MxKdFirma.T("HRV_ITEMS") + " where row_id = @p0", IdWiersza);
			foreach (MxKdWartoscKadrowa c in m_Czesci)
			{
				object w = c.Wartosc;
				if (w == null)
					continue;
				MxKdWartoscKadrowaSlownik s = c as MxKdWartoscKadrowaSlownik;
				bool liczba = !(w is string) && !(w is DateTime) && w is IConvertible;
				m_Firma.Wstaw("HRV_ITEMS", new Dictionary<string, object>
				{
					{ "definition_id", c.IdDefinicji }, { "employee_id", pracownik }, { "row_id", IdWiersza }, { "datatype_id", 0 }, { "user_id", 0 },
					{ "last_change", teraz }, { "flags", 0 }, { "element", m_Element.IdElementu },
					{ "value", s != null ? (object)(double)s.NumerWartosc : liczba ? (object)Convert.ToDouble(w) : DBNull.Value },
					{ "strvalue", w is string ? w : DBNull.Value }, { "date1", w is DateTime ? w : DBNull.Value },
				});
			}
			Zmieniona = false;
		}
	}

	/// <summary>
	/// A dictionary of the firm: the active elements of the platform's element kind with the
	/// dictionary's id, in position order.
	/// </summary>
	public class MxKdSlownik
	{
		private readonly List<string> m_Pozycje = new List<string>();

		internal MxKdSlownik(MxKdFirma firma, int id)
		{
			IdSlownika = id;
			foreach (DataRow r in firma.Czytaj("select coalesce(e.title, e.shortcut) as t from cmn.elements e where e.elementkindid = @p0 and e.active order by e.position, e.id", id).Rows)
				m_Pozycje.Add(r["t"] as string);
		}

		public int IdSlownika { get; private set; }

		public int LiczbaPozycji
		{
			get { return m_Pozycje.Count; }
		}

		public string this[int Index]
		{
			get { return m_Pozycje[Index]; }
		}
	}
}
