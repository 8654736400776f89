// Stand-in for the HR engine's employee events and balances (mxKD): reads and writes INST_ZDARZEN, HRV_ROWS and HRV_ITEMS.
using System;
using System.Collections.Generic;
using System.Data;

namespace mxKD
{
	/// <summary>
	/// Events of one employee (INST_ZDARZEN rows whose kalendarz is the employee), those touching
	/// the period OkresOd..OkresDo; conditions: IdZdarzenia, GuidZdarzenia, IdDefinicji.
	/// </summary>
	public class MxKdZdarzenia : MxKdKolekcja<MxKdZdarzenie>
	{
		internal const int EV_WAITING = 1;
		internal const int EV_ENABLED = 2;
		internal const int EV_CLOSED = 8;
		/// <summary>HR states that free the resource the event used.</summary>
		internal const int HR_ODRZUCONE = 4, HR_ANULOWANE = 5;
		internal const int HR_OCZEKUJACE = 1, HR_ZAAKCEPTOWANE = 2, HR_ZAMKNIETE = 8;
		internal const int GODZIN_W_DNIU = 8;

		private static readonly Dictionary<string, string> s_Kolumny = new Dictionary<string, string>
		{
			{ "IdZdarzenia", "e.id" }, { "GuidZdarzenia", "e.guid" }, { "IdDefinicji", "e.zdarzenie" }
		};

		private readonly MxKdPracownik m_Pracownik;
		private DateTime m_OkresOd = DateTime.MinValue;
		private DateTime m_OkresDo = DateTime.MaxValue;

		internal MxKdZdarzenia(MxKdFirma firma, MxKdPracownik pracownik) : base(firma)
		{
			m_Pracownik = pracownik;
		}

		public DateTime OkresOd
		{
			get { return m_OkresOd; }
			set { m_OkresOd = value; Odswiez(); }
		}

		public DateTime OkresDo
		{
			get { return m_OkresDo; }
			set { m_OkresDo = value; Odswiez(); }
		}

		protected override IDictionary<string, string> Kolumny
		{
			get { return s_Kolumny; }
		}

		protected override string Zapytanie(List<object> p)
		{
			p.Add(m_Pracownik.IdPracownika);
			p.Add(m_OkresDo.Date);
			p.Add(m_OkresOd.Date);
			return "select e.* from " + MxKdFirma.T("INST_ZDARZEN") + " e where e.kalendarz = @p0 and e.data_poc <= @p1 and e.data_kon >= @p2";
		}

		protected override string Porzadek
		{
			get { return "e.data_poc, e.id"; }
		}

		protected override MxKdZdarzenie Utworz(DataRow r)
		{
			return new MxKdZdarzenie(m_Firma, this, r);
		}

		internal MxKdPracownik Pracownik
		{
			get { return m_Pracownik; }
		}

		public int LiczbaZdarzen
		{
			get { return Liczba; }
		}

		public MxKdZdarzenie this[int Index]
		{
			get { return Element(Index); }
		}

		/// <summary>
		/// New whole-day event from the first to the last day of the range.
		/// </summary>
		public MxKdZdarzenie get_HrNoweZdarzenie(MxKdDefinicjaZdarzenia Definicja, DateTime DataOd, DateTime DataDo, int Seria, int HrStatus, Guid Guid)
		{
			return Nowe(Definicja, DataOd.Date, DataDo.Date, false, Seria, HrStatus, Guid);
		}

		/// <summary>
		/// New working-time event from the hour of DataOd to the hour of DataDo.
		/// </summary>
		public MxKdZdarzenie get_HrNoweZdarzenieGodz(MxKdDefinicjaZdarzenia Definicja, DateTime DataOd, DateTime DataDo, int Seria, int HrStatus, Guid Guid)
		{
			return Nowe(Definicja, DataOd, DataDo, true, Seria, HrStatus, Guid);
		}

		/// <summary>
		/// Removes the event from the firm and recalculates the balance it used.
		/// </summary>
		public void UsunZdarzenie(ref object Zdarzenie)
		{
			MxKdZdarzenie z = Zdarzenie as MxKdZdarzenie;
			if (z == null)
				throw new ArgumentException("Nie podano zdarzenia.", nameof(Zdarzenie));
			z.Usun();
			Zdarzenie = null;
			Odswiez();
		}

		/// <summary>
		/// Balance of the definition's resource at the date: dimension, used and remaining; rok is
		/// the balance year, 0 when the employee has no balance covering the date.
		/// </summary>
		public void HrZasoby(MxKdDefinicjaZdarzenia Definicja, DateTime Data, out object Wymiar, out object Wykorzystane, out object Pozostale, out int Rok)
		{
			MxKdBilans b = MxKdBilans.Czytaj(m_Firma, m_Pracownik.IdPracownika, Definicja, Data);
			Wymiar = b == null ? 0.0 : b.Wymiar;
			Wykorzystane = b == null ? 0.0 : b.Wykorzystane;
			Pozostale = b == null ? 0.0 : b.Wymiar - b.Wykorzystane;
			Rok = b == null ? 0 : b.Rok;
		}

		/// <summary>
		/// Balance left from the previous year: its dimension and the part used.
		/// </summary>
		public void HrZasobyZalegle(MxKdDefinicjaZdarzenia Definicja, DateTime Data, out object Wymiar, out object Wykorzystane, out int Rok)
		{
			MxKdBilans b = MxKdBilans.Czytaj(m_Firma, m_Pracownik.IdPracownika, Definicja, Data);
			Wymiar = b == null ? 0.0 : b.WymiarZalegly;
			Wykorzystane = b == null ? 0.0 : b.WykorzystaneZalegle;
			Rok = b == null ? 0 : b.Rok;
		}

		private MxKdZdarzenie Nowe(MxKdDefinicjaZdarzenia d, DateTime od, DateTime @do, bool godzinowe, int seria, int hrStatus, Guid guid)
		{
			if (d == null)
				throw new ArgumentNullException(nameof(d));
			if (od > @do)
			{
				m_Firma.Blad("Data początkowa zdarzenia jest późniejsza niż data końcowa.");
				return null;
			}
			if (guid == Guid.Empty)
				guid = Guid.NewGuid();
			if (MxKdFirma.Int(m_Firma.Wartosc("select count(*) from " + MxKdFirma.T("INST_ZDARZEN") + " e where lower(trim(both '{}' from e.guid::text)) = @p0", guid.ToString("D"))) > 0)
			{
				m_Firma.Blad("Zdarzenie o podanym identyfikatorze już istnieje.");
				return null;
			}
			// An absence may not overlap another absence of the employee that is still in force
			// (plans do not count).
			if (d.Nieobecnosc && (d.Flagi3 & MxKdDefinicjaZdarzenia.F_EV_HR_PLAN) == 0 && hrStatus != HR_ODRZUCONE && hrStatus != HR_ANULOWANE)
			{
				DataTable kol = m_Firma.Czytaj("select e.data_poc, e.data_kon, d.nazwa from " + MxKdFirma.T("INST_ZDARZEN") + " e join " + MxKdFirma.T("DEF_ZDARZEN") + " d on d.id = e.zdarzenie" +
				                               " where e.kalendarz = @p0 and e.nieobecnosc >= 1 and (e.flagi3 & 128) = 0 and coalesce(e.hrid, 0) not in (4, 5) and e.data_poc <= @p1 and e.data_kon >= @p2" +
				                               (godzinowe ? " and e.nieobecnosc = 1" : ""), m_Pracownik.IdPracownika, @do.Date, od.Date);
				if (kol.Rows.Count > 0)
				{
					m_Firma.Blad(string.Format("Zdarzenie koliduje z nieobecnością {0} od {1:yyyy-MM-dd} do {2:yyyy-MM-dd}.", kol.Rows[0]["nazwa"], kol.Rows[0]["data_poc"], kol.Rows[0]["data_kon"]));
					return null;
				}
			}
			double zasoby = Zasoby(d, od, @do, godzinowe);
			if (d.MaZasoby && hrStatus != HR_ODRZUCONE && hrStatus != HR_ANULOWANE && (d.Flagi3 & (MxKdDefinicjaZdarzenia.F_EV_RES_ABORT | MxKdDefinicjaZdarzenia.F_EV_RES_WARN)) != 0)
			{
				MxKdBilans b = MxKdBilans.Czytaj(m_Firma, m_Pracownik.IdPracownika, d, od.Date);
				if (b != null && b.Wymiar + b.WymiarZalegly - b.Wykorzystane - b.WykorzystaneZalegle < zasoby)
				{
					string t = string.Format("Przekroczony limit zasobów: pozostało {0}, zdarzenie wymaga {1}.", b.Wymiar + b.WymiarZalegly - b.Wykorzystane - b.WykorzystaneZalegle, zasoby);
					if ((d.Flagi3 & MxKdDefinicjaZdarzenia.F_EV_RES_ABORT) != 0)
					{
						m_Firma.Blad(t);
						return null;
					}
					m_Firma.Ostrzezenie(t);
				}
			}
			DateTime teraz = DateTime.Now;
			int flagi3 = d.Flagi3 | (d.MaZasoby ? MxKdDefinicjaZdarzenia.F_EV_RES_CACHED : 0);
			Dictionary<string, object> w = new Dictionary<string, object>
			{
				{ "zdarzenie", d.IdDefinicji }, { "kalendarz", m_Pracownik.IdPracownika }, { "transakcja", 0 }, { "seria", seria },
				{ "ukryte", 0 }, { "akcja", 0 }, { "autor_utw", 0 }, { "autor_mod", 0 },
				{ "status", (short)(hrStatus > 0 ? EV_CLOSED : EV_ENABLED) }, { "flagi1", (short)d.Flagi1 }, { "flagi2", (short)0 }, { "flagi3", unchecked((short)flagi3) },
				{ "data_poc", od.Date }, { "data_kon", @do.Date }, { "okres", (short)0 },
				{ "czas_poc", godzinowe ? AmCzas(od) : (short)0 }, { "czas_kon", godzinowe ? AmCzas(@do) : (short)0 },
				{ "czas_utw", teraz }, { "data_utw", teraz.Date }, { "data_mod", teraz }, { "offset", (short)0 },
				{ "nieobecnosc", (short)(d.Nieobecnosc ? (godzinowe ? 2 : 1) : 0) }, { "nowe", (short)1 }, { "rcp", 0 },
				{ "resources", d.Zasob }, { "resused", d.ZasobWykorzystany }, { "reslimit", d.ZasobLimit }, { "reseval", 0 }, { "okresrozl", 0 },
				{ "hrid", hrStatus > 0 ? (object)hrStatus : DBNull.Value }, { "reswymiar", d.ZasobWymiar }, { "rescache", zasoby },
				{ "Guid", guid }, { "flagi4", (short)d.Flagi4 }, { "reswymzal", (double)d.ZasobWymiarZalegly }, { "resvalzal", (double)d.ZasobWykorzystanyZalegly },
			};
			int id = m_Firma.Wstaw("INST_ZDARZEN", w);
			if (d.MaZasoby)
				MxKdBilans.Przelicz(m_Firma, m_Pracownik.IdPracownika, d);
			Odswiez();
			DataTable t2 = m_Firma.Czytaj("select e.* from " + MxKdFirma.T("INST_ZDARZEN") + " e where e.id = @p0", id);
			return new MxKdZdarzenie(m_Firma, this, t2.Rows[0]);
		}

		/// <summary>
		/// Time of day in the engine's form: hours in the high byte, minutes in the low byte.
		/// </summary>
		internal static short AmCzas(DateTime t)
		{
			return (short)((t.Hour << 8) | t.Minute);
		}

		/// <summary>
		/// Resource the event uses: working days (Monday to Friday) of a day event, hours / 8 of a
		/// working-time event; in hours when the definition counts its resource in hours.
		/// </summary>
		internal static double Zasoby(MxKdDefinicjaZdarzenia d, DateTime od, DateTime @do, bool godzinowe)
		{
			double dni;
			if (godzinowe)
				dni = (@do - od).TotalHours / GODZIN_W_DNIU;
			else
			{
				dni = 0;
				for (DateTime x = od.Date; x <= @do.Date; x = x.AddDays(1))
					if (x.DayOfWeek != DayOfWeek.Saturday && x.DayOfWeek != DayOfWeek.Sunday)
						dni++;
			}
			return (d.Flagi3 & MxKdDefinicjaZdarzenia.F_EV_RES_HOURS) != 0 ? dni * GODZIN_W_DNIU : dni;
		}
	}

	/// <summary>
	/// One event of an employee.
	/// </summary>
	public class MxKdZdarzenie
	{
		private readonly MxKdFirma m_Firma;
		private readonly MxKdZdarzenia m_Zdarzenia;
		private int? m_HrId;
		private bool m_Usuniete;

		internal MxKdZdarzenie(MxKdFirma firma, MxKdZdarzenia zdarzenia, DataRow r)
		{
			m_Firma = firma;
			m_Zdarzenia = zdarzenia;
			IdZdarzenia = MxKdFirma.Int(r["id"]);
			object g = r["Guid"];
			Guid = g is Guid ? (Guid)g : (g == null || g == DBNull.Value ? Guid.Empty : Guid.Parse(g.ToString().Trim('{', '}')));
			IdDefinicji = MxKdFirma.Int(r["zdarzenie"]);
			Godzinowe = MxKdFirma.Int(r["nieobecnosc"]) == 2 || (MxKdFirma.Int(r["flagi1"]) & MxKdDefinicjaZdarzenia.F_EV_CLASS_JOB) != 0;
			DataOd = Convert.ToDateTime(r["data_poc"]) + Czas(r["czas_poc"]);
			DataDo = Convert.ToDateTime(r["data_kon"]) + Czas(r["czas_kon"]);
			m_HrId = r["hrid"] == DBNull.Value ? (int?)null : MxKdFirma.Int(r["hrid"]);
			HrZasoby = MxKdFirma.Dbl(r["rescache"]);
		}

		private static TimeSpan Czas(object am)
		{
			int v = MxKdFirma.Int(am);
			return new TimeSpan((v & 0xFF00) >> 8, v & 0xFF, 0);
		}

		public int IdZdarzenia { get; private set; }
		public Guid Guid { get; private set; }
		public int IdDefinicji { get; private set; }
		public DateTime DataOd { get; private set; }
		public DateTime DataDo { get; private set; }
		internal bool Godzinowe { get; private set; }

		/// <summary>
		/// Resource the event uses (days, or hours for resources counted in hours).
		/// </summary>
		public double HrZasoby { get; private set; }

		private MxKdDefinicjaZdarzenia Definicja
		{
			get
			{
				MxKdDefinicjaZdarzenia d = MxKdDefinicjeZdarzen.Czytaj(m_Firma, IdDefinicji);
				if (d == null)
					throw new InvalidOperationException("Brak definicji zdarzenia.");
				return d;
			}
		}

		/// <summary>
		/// HR state of the event; 0 when it has none.
		/// </summary>
		public int get_HrStatus()
		{
			return m_HrId ?? 0;
		}

		/// <summary>
		/// Sets the HR state; 0 keeps the state (giving an event without one the state its engine
		/// state stands for) and returns it. A rejected or cancelled event is
		/// removed when its definition says so. The balance the event uses is recalculated.
		/// </summary>
		public void set_HrStatus(ref int HrStatus)
		{
			if (m_Usuniete)
				throw new InvalidOperationException("Zdarzenie zostało usunięte.");
			if (HrStatus == 0)
			{
				// An event without an HR state gets the one its engine state stands for, and is
				// closed with it, as an explicit HR state closes it.
				if (m_HrId == null)
				{
					int st = MxKdFirma.Int(m_Firma.Wartosc("select status from " + MxKdFirma.T("INST_ZDARZEN") + " where id = @p0", IdZdarzenia));
					int hr = (st & MxKdZdarzenia.EV_CLOSED) != 0 ? MxKdZdarzenia.HR_ZAMKNIETE : (st & MxKdZdarzenia.EV_ENABLED) != 0 ? MxKdZdarzenia.HR_ZAAKCEPTOWANE : MxKdZdarzenia.HR_OCZEKUJACE;
					m_Firma.Wykonaj("update " + MxKdFirma.T("INST_ZDARZEN") + " set hrid = @p0, status = @p1 where id = @p2 and hrid is null", hr, (short)MxKdZdarzenia.EV_CLOSED, IdZdarzenia);
					m_HrId = hr;
				}
				HrStatus = get_HrStatus();
				return;
			}
			if (HrStatus < 0)
				throw new ArgumentOutOfRangeException(nameof(HrStatus));
			MxKdDefinicjaZdarzenia d = Definicja;
			if ((HrStatus == MxKdZdarzenia.HR_ODRZUCONE && (d.Flagi3 & MxKdDefinicjaZdarzenia.F_EV_HR_REMOVE_REJECTED) != 0) ||
			    (HrStatus == MxKdZdarzenia.HR_ANULOWANE && (d.Flagi3 & MxKdDefinicjaZdarzenia.F_EV_HR_REMOVE_CANCELLED) != 0))
			{
				m_HrId = HrStatus;
				Usun();
				return;
			}
			if (m_Firma.Wykonaj("update " + MxKdFirma.T("INST_ZDARZEN") + " set hrid = @p0, status = @p1, data_mod = @p2 where id = @p3",
			                    HrStatus, (short)MxKdZdarzenia.EV_CLOSED, DateTime.Now, IdZdarzenia) != 1)
				throw new InvalidOperationException("Zdarzenie nie istnieje.");
			m_HrId = HrStatus;
			if (d.MaZasoby)
				MxKdBilans.Przelicz(m_Firma, m_Zdarzenia.Pracownik.IdPracownika, d);
		}

		/// <summary>
		/// Turns a plan into the absence its definition plans, with a new identity, and removes the
		/// plan. Returns the new absence's guid, or Guid.Empty when this is no plan.
		/// </summary>
		public Guid HrChangePlanToAbsence(int HrStatus)
		{
			return HrChangePlanToAbsenceWithGuid(HrStatus, Guid.Empty);
		}

		public Guid HrChangePlanToAbsenceWithGuid(int HrStatus, Guid Guid)
		{
			MxKdDefinicjaZdarzenia d = Definicja;
			MxKdDefinicjaZdarzenia cel = (d.Flagi3 & MxKdDefinicjaZdarzenia.F_EV_HR_PLAN) != 0 && d.Planowane > 0 ? MxKdDefinicjeZdarzen.Czytaj(m_Firma, d.Planowane) : null;
			if (cel == null)
			{
				m_Firma.Blad("Zdarzenie nie jest planem nieobecności.");
				return Guid.Empty;
			}
			MxKdZdarzenie nowe = cel.RodzajZdarzenia == MxKdRodzajZdarzenia.MxKdZdarzenieCzasPracy
				? m_Zdarzenia.get_HrNoweZdarzenieGodz(cel, DataOd, DataDo, 0, HrStatus, Guid)
				: m_Zdarzenia.get_HrNoweZdarzenie(cel, DataOd, DataDo, 0, HrStatus, Guid);
			if (nowe == null)
				return Guid.Empty;
			Usun();
			return nowe.Guid;
		}

		internal void Usun()
		{
			if (m_Usuniete)
				return;
			MxKdDefinicjaZdarzenia d = MxKdDefinicjeZdarzen.Czytaj(m_Firma, IdDefinicji);
			if (m_Firma.Wykonaj("delete from " + MxKdFirma.T("INST_ZDARZEN") + " where id = @p0", IdZdarzenia) != 1)
				throw new InvalidOperationException("Zdarzenie nie istnieje.");
			m_Usuniete = true;
			if (d != null && d.MaZasoby)
				MxKdBilans.Przelicz(m_Firma, m_Zdarzenia.Pracownik.IdPracownika, d);
		}
	}

	/// <summary>
	/// An employee's balance of one resource for one balance period: an HRV_ROWS row of the
	/// resource with HRV_ITEMS for the parts. Used is the resource of the employee's events in the
	/// period that are not rejected or cancelled; the part left from the previous year is used
	/// first.
	/// </summary>
	internal class MxKdBilans
	{
		public int IdWiersza;
		public int Rok;
		public double Wymiar, Wykorzystane, WymiarZalegly, WykorzystaneZalegle;

		/// <summary>
		/// The balance covering the date (begin_date &lt; date &lt;= end_date), recalculated and
		/// stored; null when there is none.
		/// </summary>
		public static MxKdBilans Czytaj(MxKdFirma f, int pracownik, MxKdDefinicjaZdarzenia d, DateTime data)
		{
			if (d.Zasob <= 0)
				return null;
			DataTable t = f.Czytaj("select r.id, r.begin_date, r.end_date from " + MxKdFirma.T("HRV_ROWS") + " r where r.employee_id = @p0 and r.definition_id = @p1 and r.begin_date < @p2 and r.end_date >= @p2 order by r.begin_date desc",
			                       pracownik, d.Zasob, data.Date);
			return t.Rows.Count == 0 ? null : Licz(f, pracownik, d, t.Rows[0]);
		}

		/// <summary>
		/// Recalculates every balance of the employee for the definition's resource.
		/// </summary>
		public static void Przelicz(MxKdFirma f, int pracownik, MxKdDefinicjaZdarzenia d)
		{
			if (d.Zasob <= 0)
				return;
			foreach (DataRow r in f.Czytaj("select r.id, r.begin_date, r.end_date from " + MxKdFirma.T("HRV_ROWS") + " r where r.employee_id = @p0 and r.definition_id = @p1", pracownik, d.Zasob).Rows)
				Licz(f, pracownik, d, r);
		}

		private static MxKdBilans Licz(MxKdFirma f, int pracownik, MxKdDefinicjaZdarzenia d, DataRow r)
		{
			MxKdBilans b = new MxKdBilans();
			b.IdWiersza = MxKdFirma.Int(r["id"]);
			DateTime od = Convert.ToDateTime(r["begin_date"]), @do = Convert.ToDateTime(r["end_date"]);
			b.Rok = @do.Year >= 9998 ? Math.Max(od.Year, 1) : @do.Year;
			b.Wymiar = Pozycja(f, b.IdWiersza, d.ZasobWymiar);
			b.WymiarZalegly = d.ZasobWymiarZalegly > 0 ? Pozycja(f, b.IdWiersza, d.ZasobWymiarZalegly) : 0;
			double razem = MxKdFirma.Dbl(f.Wartosc("select sum(e.rescache) from " + MxKdFirma.T("INST_ZDARZEN") + " e join " + MxKdFirma.T("DEF_ZDARZEN") + " d on d.id = e.zdarzenie" +
			                                       " where e.kalendarz = @p0 and d.resources = @p1 and coalesce(e.hrid, 0) not in (4, 5) and e.data_poc > @p2 and e.data_poc <= @p3",
			                                       pracownik, d.Zasob, od, @do));
			b.WykorzystaneZalegle = Math.Min(Math.Max(b.WymiarZalegly, 0), razem);
			b.Wykorzystane = razem - b.WykorzystaneZalegle;
			Zapisz(f, pracownik, b.IdWiersza, d.ZasobWykorzystany, b.Wykorzystane);
			Zapisz(f, pracownik, b.IdWiersza, d.ZasobLimit, b.Wymiar - b.Wykorzystane);
			Zapisz(f, pracownik, b.IdWiersza, d.ZasobWykorzystanyZalegly, b.WykorzystaneZalegle);
			Zapisz(f, pracownik, b.IdWiersza, d.ZasobWymiar, null);
			Zapisz(f, pracownik, b.IdWiersza, d.ZasobWymiarZalegly, null);
			f.Wykonaj("update " + MxKdFirma.T("HRV_ROWS") + " set flags = flags & ~4, last_change = @p1 where id = @p0 and (flags & 4) <> 0", b.IdWiersza, DateTime.Now);
			return b;
		}

		private static double Pozycja(MxKdFirma f, int wiersz, int definicja)
		{
			return definicja <= 0 ? 0 : MxKdFirma.Dbl(f.Wartosc("select value from " + MxKdFirma.T("HRV_ITEMS") + " where row_id = @p0 and definition_id = @p1 order by id limit 1", wiersz, definicja));
		}

		/// <summary>
		/// Stores a part of the balance and clears its recalculation mark; with no value only the
		/// mark is cleared.
		/// </summary>
		private static void Zapisz(MxKdFirma f, int pracownik, int wiersz, int definicja, double? wartosc)
		{
			if (definicja <= 0)
				return;
			DateTime teraz = DateTime.Now;
			if (wartosc == null)
			{
				f.Wykonaj("update " + MxKdFirma.T("HRV_ITEMS") + " set flags = flags & ~4 where row_id = @p0 and definition_id = @p1 and (flags & 4) <> 0", wiersz, definicja);
				return;
			}
			if (f.Wykonaj("update " + MxKdFirma.T("HRV_ITEMS") + " set value = @p2, flags = flags & ~4, last_change = @p3 where row_id = @p0 and definition_id = @p1", wiersz, definicja, wartosc.Value, teraz) == 0)
				f.Wstaw("HRV_ITEMS", new Dictionary<string, object>
				{
					{ "definition_id", definicja }, { "employee_id", pracownik }, { "row_id", wiersz }, { "datatype_id", 0 }, { "user_id", 0 },
					{ "last_change", teraz }, { "flags", 0 }, { "value", wartosc.Value }, { "element", 0 },
				});
		}
	}
}
