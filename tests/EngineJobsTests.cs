/*
 * Runs the library's employee, event, absence, balance, conversion and report entry points against
 * a live database. Each test builds its own data through Hr, which inserts an employee, event
 * definitions and a balance row under a unique name and deletes them on Dispose. A KDFSession is
 * opened inside Hr, with BehindLicence in every test but the last. Tests add rows directly with
 * Kd.Sql and Kd.Id, call an entry point, and compare its results and the stored rows as short
 * joined strings built by Names and Balance. The last test checks that every entry point refuses
 * to run when KDFExists is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	/// <summary>
	/// An employee of his own with event definitions an employee may use (flagi2 bit 16, class
	/// 9323 or 9324 in RELACJE): Urlop with a balance, its plan, Praca (working time) and Szkolenie
	/// (only in the civil-contract class 9319, so not shown for an employee); the Urlop balance
	/// row is open-ended from 2025-12-31 with a dimension of 26 and marked for recalculation.
	/// Everything is removed on Dispose.
	/// </summary>
	internal sealed class Hr : IDisposable
	{
		/// <summary>
		/// Definition ids of the three parts of the Urlop balance: they become the definition_id of
		/// items in hrv_items and the reswymiar, resused and reslimit columns of a definition with
		/// a balance, and Stored reads them back by these ids.
		/// </summary>
		public const int Wymiar = 101, Wykorzystane = 102, Limit = 103;
		/// <summary>
		/// Prefixes the employee's last name and every definition name, so Dispose can delete the
		/// definitions with like N% and Names can strip N plus the space from a type name.
		/// </summary>
		public readonly string N = Kd.Unique();
		public readonly int Emp, Res, Urlop, Plan, Praca, Szkolenie, Row;

		public Hr()
		{
			// The employee's last name is N and employment starts 2020-01-01, long before every
			// date the tests use; Employee and Event use the returned id.
			Emp = Kd.Id("insert into kd.vv_pracownicy (guid, idcore, nazwisko, imie1, plec, etat, beginingdate) values (@p0, 1, @p1, 'Jan', 'm', true, '2020-01-01')", Guid.NewGuid(), N);
			// Res is the resource given to the Urlop definition, and it is also the definition_id
			// of the balance row, which ties that row to Urlop's balance type.
			Res = Kd.Id("insert into kd.skladniki (nazwa) values (@p0)", N + " limit");
			// Only Urlop gets a resource, so only Urlop has a balance; Plan points its planowane
			// column at Urlop, which is the type ChangePlanToAbsence turns it into.
			Urlop = Def("Urlop", 512, 1 | 4, Res, null, 9323);
			Plan = Def("Plan urlopu", 512, 128, null, Urlop, 9323);
			Praca = Def("Praca", -32768, 0, null, null, 9324);
			Szkolenie = Def("Szkolenie", 0, 0, null, null, 9319);
			// An end of 9998-12-31 leaves the row open-ended, and the balance tests read it as of
			// BalanceDate; once the engine has counted the row, its flags read 0.
			Row = Kd.Id("insert into kd.hrv_rows (definition_id, employee_id, begin_date, end_date, user_id, flags) values (@p0, @p1, '2025-12-31', '9998-12-31', 0, 4)", Res, Emp);
			// Only the dimension part, 26, is written here; in the balance and ConvertKDF tests
			// the used and limit parts are read back as 5 and 21 only after the engine has counted
			// the row.
			Kd.Sql("insert into kd.hrv_items (definition_id, employee_id, row_id, datatype_id, user_id, value, flags) values (@p0, @p1, @p2, 0, 0, 26, 0)", Wymiar, Emp, Row);
		}

		/// <summary>
		/// Inserts a definition named N + " " + name with flagi2 fixed at 16. The four balance
		/// columns are filled only when res has a value; otherwise they all stay null. The
		/// definition is then linked to class klasa through a relacje row of typ 5, and its id is
		/// returned.
		/// </summary>
		private int Def(string name, int flagi1, int flagi3, int? res, int? planowane, int klasa)
		{
			int id = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi1, flagi2, flagi3, resources, reswymiar, resused, reslimit, planowane) values (@p0, @p1, 16, @p2, @p3, @p4, @p5, @p6, @p7)",
				N + " " + name, flagi1, flagi3, res, res.HasValue ? (object)Wymiar : null, res.HasValue ? (object)Wykorzystane : null, res.HasValue ? (object)Limit : null, planowane);
			Kd.Sql("insert into kd.relacje (typ, id_owner, id_elem) values (5, @p0, @p1)", klasa, id);
			return id;
		}

		/// <summary>An event row as the engine stores it (state, HR state, days used); returns its id</summary>
		public int Event(int def, DateTime od, DateTime @do, int status, int? hrid, double days = 0, Guid? guid = null)
		{
			// Only Praca and Urlop rows get nonzero flag and absence columns; every other
			// definition gets zeros.
			bool praca = def == Praca;
			// Dates are stored without their time, and the time goes into a short with the hour in
			// the high byte and the minute in the low one, e.g. 16:30 gives (16 << 8) | 30 = 4126.
			// A new Guid is used when none is given.
			return Kd.Id("insert into kd.inst_zdarzen (zdarzenie, kalendarz, status, hrid, data_poc, data_kon, czas_poc, czas_kon, czas_utw, flagi1, flagi3, nieobecnosc, rescache, guid) " +
				"values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, now(), @p8, @p9, @p10, @p11, @p12)",
				def, Emp, status, hrid, od.Date, @do.Date, (short)((od.Hour << 8) | od.Minute), (short)((@do.Hour << 8) | @do.Minute),
				praca ? -32768 : 0, def == Urlop ? 1 | 0x1000 : 0, def == Urlop ? 1 : 0, days, guid ?? Guid.NewGuid());
		}

		/// <summary>
		/// Reads the employee through the library by its integer id alone, with an empty Guid, so
		/// the tests pass the entry points the same kind of object they return.
		/// </summary>
		public IKDFEmployee Employee()
		{
			IKDFEmployee e;
			KDFSession.Ok(FKDFEmployees.GetKDFEmployee(new CIdentifier(Emp, Guid.Empty), out e));
			return e;
		}

		/// <summary>
		/// Reads the event type through the library by its definition id; InsertEmployeeEvent,
		/// InsertEmployeeAbsence and the status filters take this object.
		/// </summary>
		public EventType Type(int def)
		{
			EventType et;
			KDFSession.Ok(FKDFEmployeeEvents.ReadEventType(out et, new CIdentifier(def, Guid.Empty)));
			return et;
		}

		/// <summary>Value of a part of the Urlop balance as stored</summary>
		public double Stored(int part)
		{
			// Reads the item of the given part in Row, e.g. Stored(Wymiar) is the 26 written by
			// the constructor.
			return Convert.ToDouble(Kd.Sql("select value from kd.hrv_items where row_id = @p0 and definition_id = @p1", Row, part));
		}

		/// <summary>
		/// Deletes events, balance items and rows before the employee itself, and relacje links
		/// before the definitions they point to. Definitions are found by the N prefix, so a
		/// definition a test has already deleted (Praca) does not break the cleanup.
		/// </summary>
		public void Dispose()
		{
			Kd.Sql("delete from kd.inst_zdarzen where kalendarz = @p0; delete from kd.hrv_items where employee_id = @p0; delete from kd.hrv_rows where employee_id = @p0; delete from kd.vv_pracownicy where id = @p0; " +
				"delete from kd.relacje where id_elem = any(@p3); delete from kd.def_zdarzen where nazwa like @p1; delete from kd.skladniki where id = @p2", Emp, N + "%", Res, new[] { Urlop, Plan, Praca, Szkolenie });
		}
	}

	public class EngineJobsTests
	{
		/// <summary>
		/// Date every balance is asked for: it falls inside the open-ended Urlop row, which starts
		/// 2025-12-31.
		/// </summary>
		private static readonly DateTime BalanceDate = new DateTime(2026, 6, 1);

		private static void Ok(IResult res)
		{
			KDFSession.Ok(res);
		}

		/// <summary>
		/// Loads a message by name from the library's resource set of that name and formats it with
		/// args, so expected error texts come from the library's own resources and are not written
		/// out here.
		/// </summary>
		private static string Res(string resources, string name, params object[] args)
		{
			return string.Format(new ResourceManager("Cyvetro.Kadry.KDFAppServices." + resources, typeof(FKDFEmployeeEvents).Assembly).GetString(name), args);
		}

		private static string Names(IEnumerable<IEmployeeEvent> events, Hr hr)
		{
			// Strips N and the following space from each type name, then joins them in list order,
			// e.g. an accepted N + " Urlop" gives "Urlop:Accepted".
			return string.Join(",", events.Select(x => x.EventType.Name.Substring(hr.N.Length + 1) + ":" + x.Status));
		}

		private static string Balance(IBalanceEmployee b)
		{
			// Dimension/used/current, e.g. "26/5/21": a dimension of 26, 5 days used and 21 left.
			return b.YearDimension + "/" + b.UsedSize + "/" + b.CurrentSize;
		}

		// Job 6

		[Fact]
		public void PublishEmployeeAppraisalScoreWritesTheScoreItsDictionaryChoiceAndDescription()
		{
			int[] oceny;
			// Creates a dictionary with two entries, "Dobra" and "Bardzo dobra", whose kind id
			// becomes the id_slownik of the choice attribute below.
			int kind = Kd.ElementKind(out oceny, new object[] { "Dobra", true }, new object[] { "Bardzo dobra", true });
			// Element 15369 is created only if it is missing, and gets three attributes: 0 the
			// score, 1 the dictionary choice, 2 the description; the finally block removes the
			// element and its attributes.
			Kd.Sql("insert into kd.skladniki (id, nazwa) values (15369, 'Ocena okresowa') on conflict (id) do nothing; " +
				"insert into kd.skladniki (nazwa, element, atrybut, id_slownik) values ('Ocena', 15369, 0, null), ('Nazwa oceny', 15369, 1, @p0), ('Opis', 15369, 2, null)", kind);
			try
			{
				using (Hr hr = new Hr())
				using (new KDFSession().BehindLicence())
				{
					// One entry per item, "begin,end,value,strvalue", joined with ';' and ordered
					// by begin date and then attribute. concat_ws skips nulls, so a number item
					// has no text and the description has no number.
					Func<string> stored = () => (string)Kd.Sql("select string_agg(concat_ws(',', r.begin_date::date, r.end_date::date, i.value, i.strvalue), ';' order by r.begin_date, s.atrybut) " +
						"from kd.hrv_rows r join kd.hrv_items i on i.row_id = r.id join kd.skladniki s on s.id = i.definition_id where r.employee_id = @p0 and r.definition_id = 15369", hr.Emp);
					IKDFEmployee e = hr.Employee();
					// The begin date is passed with a time of 14:30, yet the stored rows show only
					// the date.
					Ok(FKDFEmployees.PublishEmployeeAppraisalScore(e, new DateTime(2026, 1, 1, 14, 30, 0), new DateTime(2026, 12, 31), 4.5m, "Bardzo dobra", "Wzorowo"));
					Assert.Equal("2026-01-01,2026-12-31,4.5;2026-01-01,2026-12-31,1,Bardzo dobra;2026-01-01,2026-12-31,Wzorowo", stored());
					// A value of the period already there is overwritten; a name not in the dictionary keeps the choice.
					Ok(FKDFEmployees.PublishEmployeeAppraisalScore(e, new DateTime(2026, 7, 1), new DateTime(2026, 12, 31), 3m, "Brak", "Poprawa"));
					// The rows keep their 2026-01-01 start although 2026-07-01 was asked for; only
					// the score and the description change, and the choice stays Bardzo dobra.
					Assert.Equal("2026-01-01,2026-12-31,3;2026-01-01,2026-12-31,1,Bardzo dobra;2026-01-01,2026-12-31,Poprawa", stored());
					// With a second value in the period, the first one, begun earlier, ends the day before and the new one follows it.
					Kd.Sql("insert into kd.hrv_rows (definition_id, employee_id, begin_date, end_date, user_id) values (15369, @p0, '2026-10-01', '2026-12-31', 0)", hr.Emp);
					Ok(FKDFEmployees.PublishEmployeeAppraisalScore(e, new DateTime(2026, 9, 1), new DateTime(2026, 12, 31), 2m, "Dobra", "Dalej"));
					// 2026-09-01 minus one day gives the 2026-08-31 end. The row inserted by hand
					// has no items, so the join leaves it out of the result.
					Assert.Equal("2026-01-01,2026-08-31,3;2026-01-01,2026-08-31,1,Bardzo dobra;2026-01-01,2026-08-31,Poprawa;2026-09-01,2026-12-31,2;2026-09-01,2026-12-31,0,Dobra;2026-09-01,2026-12-31,Dalej", stored());
				}
			}
			finally
			{
				Kd.Sql("delete from kd.skladniki where id = 15369 or element = 15369");
				// Runs even when an assertion fails, so element 15369 and the dictionary do not
				// stay behind for the next run.
				Kd.DropElementKind(kind);
			}
		}

		// Job 10

		[Fact]
		public void EmployeeEventsAreReadByIdClassStatusTypeKindAndDate()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				Guid g = Guid.NewGuid();
				// Events, in date order: an accepted Urlop with Guid g and 5 days, a Praca from
				// 8:00 to 16:30, a Szkolenie, and an Urlop with HR state 1 that reads as Waiting.
				hr.Event(hr.Urlop, new DateTime(2026, 3, 2), new DateTime(2026, 3, 6), 8, 2, 5, g);
				hr.Event(hr.Praca, new DateTime(2026, 3, 9, 8, 0, 0), new DateTime(2026, 3, 9, 16, 30, 0), 8, 2);
				hr.Event(hr.Szkolenie, new DateTime(2026, 3, 10), new DateTime(2026, 3, 10), 8, 2);
				hr.Event(hr.Urlop, new DateTime(2026, 4, 1), new DateTime(2026, 4, 2), 8, 1, 2);
				IKDFEmployee[] e = { hr.Employee() };
				List<IEmployeeEvent> l;
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				// Szkolenie is missing, and the rest come in the order of their dates.
				Assert.Equal("Urlop:Accepted,Praca:Accepted,Urlop:Waiting", Names(l, hr));
				// The Praca event keeps its hours, read back from the packed time columns.
				Assert.Equal(new[] { new DateTime(2026, 3, 9, 8, 0, 0), new DateTime(2026, 3, 9, 16, 30, 0) }, new[] { l[1].BeginDate, l[1].EndDate });
				// Filters by class: only 9324, the class Praca is linked to.
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, null, null, new[] { 9324 }, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal("Praca:Accepted", Names(l, hr));
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, new[] { EAbsenceStatus.Waiting }, null, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal("Urlop:Waiting", Names(l, hr));
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, null, new IEventType[] { hr.Type(hr.Praca) }, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal("Praca:Accepted", Names(l, hr));
				// From the first day, before the (exclusive) last one, by the beginning of the event.
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, null, null, null, new DateTime(2026, 3, 2), new DateTime(2026, 4, 1)));
				// The April Urlop begins on the exclusive last day and is left out.
				Assert.Equal("Urlop:Accepted,Praca:Accepted", Names(l, hr));
				Ok(FKDFEmployeeEvents.GetJobTimeEmployeeEvents(out l, e, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal("Praca:Accepted", Names(l, hr));
				Ok(FKDFEmployeeEvents.GetJobTimeOrAbsenceEmployeeEvents(out l, e, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				// The same list as the unfiltered query, since Szkolenie is not shown for an
				// employee anyway.
				Assert.Equal("Urlop:Accepted,Praca:Accepted,Urlop:Waiting", Names(l, hr));

				IEmployeeEvent one;
				// Found by its Guid alone, with an int id of 0, and it carries its days and its
				// employee.
				Ok(FKDFEmployeeEvents.GetEmployeeEvent(out one, new CIdentifier(0, g)));
				Assert.Equal(new object[] { "Urlop:Accepted", 5.0, hr.N }, new object[] { Names(new[] { one }, hr), one.Days, one.Employee.LastName });
			}
		}

		[Fact]
		public void AnEventThatGetsItsFirstHrStateReadsTheSameStatusLater()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				// Both events are stored with no HR state; the first read fills it in from the
				// engine state, and the second read and the status filter then have to agree with
				// it.
				hr.Event(hr.Praca, new DateTime(2026, 3, 9, 8, 0, 0), new DateTime(2026, 3, 9, 16, 0, 0), 2, null);
				hr.Event(hr.Urlop, new DateTime(2026, 4, 1), new DateTime(2026, 4, 2), 1, null);
				IKDFEmployee[] e = { hr.Employee() };
				List<IEmployeeEvent> l;
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				string first = Names(l, hr);
				Assert.Equal("Praca:Accepted,Urlop:Waiting", first);
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal(first, Names(l, hr));
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, e, null, new[] { EAbsenceStatus.Waiting }, null, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal("Urlop:Waiting", Names(l, hr));
			}
		}

		// Job 11

		[Fact]
		public void EmployeeEventsAreInsertedChangedAndRemovedThroughTheEngine()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				IKDFEmployee e = hr.Employee();
				Guid g = Guid.NewGuid();
				IEmployeeEvent ev;
				// The event stores the Guid it is given. The engine counts 5 days for the seven
				// dates from Monday 2 March to Sunday 8 March, and EndDate stays 8 March.
				Ok(FKDFEmployeeEvents.InsertEmployeeEvent(g, out ev, e, hr.Type(hr.Urlop), EAbsenceStatus.Waiting, new DateTime(2026, 3, 2), new DateTime(2026, 3, 8)));
				Assert.Equal(new object[] { g, "Urlop:Waiting", 5.0, new DateTime(2026, 3, 8) }, new object[] { ev.Identifier.GuidId, Names(new[] { ev }, hr), ev.Days, ev.EndDate });
				// The Waiting insert stores HR state 1.
				Assert.Equal(1, Convert.ToInt32(Kd.Sql("select hrid from kd.inst_zdarzen where guid = @p0", g)));

				IBalanceEmployee bal;
				// The balance as of BalanceDate already counts the accepted 5 days: 26 - 5 = 21
				// left.
				Ok(FKDFEmployeeEvents.ChangeEmployeeEventState(ev, EAbsenceStatus.Accepted, out bal, BalanceDate));
				Assert.Equal(EAbsenceStatus.Accepted, ev.Status);
				Assert.Equal("26/5/21", Balance(bal));
				IEmployeeEvent back;
				Ok(FKDFEmployeeEvents.GetEmployeeEvent(out back, ev.Identifier));
				Assert.Equal(EAbsenceStatus.Accepted, back.Status);

				IEmployeeEvent praca;
				// Praca keeps its hours to the minute, here 8:00 to 12:15.
				Ok(FKDFEmployeeEvents.InsertEmployeeEvent(Guid.Empty, out praca, e, hr.Type(hr.Praca), EAbsenceStatus.Accepted, new DateTime(2026, 3, 9, 8, 0, 0), new DateTime(2026, 3, 9, 12, 15, 0)));
				Assert.Equal(new[] { new DateTime(2026, 3, 9, 8, 0, 0), new DateTime(2026, 3, 9, 12, 15, 0) }, new[] { praca.BeginDate, praca.EndDate });
				// The overload without a balance, used for an event whose type has none.
				Ok(FKDFEmployeeEvents.ChangeEmployeeEventState(praca, EAbsenceStatus.Cancelled));
				Ok(FKDFEmployeeEvents.GetEmployeeEvent(out back, praca.Identifier));
				Assert.Equal(EAbsenceStatus.Cancelled, back.Status);

				List<IBalanceEmployee> bl;
				Ok(FKDFEmployeeEvents.RemoveEmployeeEvent(ev, out bl, BalanceDate));
				// Removing the event returns a single balance, with the 5 days given back:
				// 26/0/26.
				Assert.Equal("26/0/26", Balance(Assert.Single(bl)));
				Ok(FKDFEmployeeEvents.RemoveEmployeeEvent(praca));
				// Both events are gone, so no row remains for the employee.
				Assert.Equal(0L, Kd.Sql("select count(*) from kd.inst_zdarzen where kalendarz = @p0", hr.Emp));
			}
		}

		// Job 12

		[Fact]
		public void BalancesAreCountedByTheEngineWhenMarkedAndOtherwiseReadAsStored()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				// Two closed Urlop events: 5 days with HR state 2, and 2 days with HR state 4, a
				// state that reads as Rejected in the status table below.
				hr.Event(hr.Urlop, new DateTime(2026, 3, 2), new DateTime(2026, 3, 6), 8, 2, 5);
				hr.Event(hr.Urlop, new DateTime(2026, 4, 1), new DateTime(2026, 4, 2), 8, 4, 2);
				IKDFEmployee e = hr.Employee();
				IBalanceType bt = hr.Type(hr.Urlop).BalanceType;
				// Marked for recalculation: the engine counts the events not rejected and stores the parts.
				IBalanceEmployee b;
				Ok(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployee(out b, e, bt, BalanceDate));
				// Only the 5 days count, because the 2-day event reads as Rejected, which leaves
				// 26 - 5 = 21.
				Assert.Equal("26/5/21", Balance(b));
				// The counted parts are stored and the row's flags are cleared to 0, so later
				// reads take the stored values.
				Assert.Equal(new object[] { 5.0, 21.0, 0 }, new object[] { hr.Stored(Hr.Wykorzystane), hr.Stored(Hr.Limit), Kd.Sql("select flags from kd.hrv_rows where id = @p0", hr.Row) });
				Dictionary<IIdentifier, IBalanceEmployee> ro;
				Ok(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployeesReadOnlyDatabase(out ro, e, new List<IBalanceType> { bt }, null, BalanceDate));
				// The read-only variant gives the same balance, keyed by the balance type's
				// identifier.
				Assert.Equal("26/5/21", Balance(ro[bt.Identifier]));

				// Not marked: read as stored, the engine is not asked.
				Kd.Sql("update kd.hrv_items set value = 7 where row_id = @p0 and definition_id = @p1", hr.Row, Hr.Wykorzystane);
				Ok(FKDFAbsences.GetAbsenceBalanceForEmployee(out b, e, bt, BalanceDate));
				// With the used part set to 7 by hand, the current part stays at the stored 21
				// instead of becoming 26 - 7 = 19, which shows the row was read and not counted.
				Assert.Equal("26/7/21", Balance(b));
				Dictionary<IKDFEmployee, List<IBalanceEmployee>> d;
				Ok(FKDFAbsences.GetAbsenceBalancesForEmployees(out d, new[] { e }, new[] { bt }));
				Assert.Equal("26/7/21", Balance(Assert.Single(d[e])));
				Ok(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(out d, new[] { e }, new[] { bt }, new DateTime(2025, 12, 31)));
				// Asked as of 2025-12-31, the row's first day, the result is an empty dictionary
				// rather than a key with an empty list.
				Assert.Empty(d);

				// With no employee list, an employee not found as of now (hired later) is left out.
				int later = Kd.Id("insert into kd.vv_pracownicy (guid, idcore, nazwisko, imie1, etat, beginingdate) values (@p0, 1, @p1, 'Jan', true, '2100-01-01')", Guid.NewGuid(), hr.N);
				try
				{
					Kd.Sql("insert into kd.hrv_rows (definition_id, employee_id, begin_date, end_date, user_id) values (@p0, @p1, '2025-12-31', '9998-12-31', 0)", hr.Res, later);
					Ok(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(out d, null, new[] { bt }, BalanceDate));
					Assert.Equal(new[] { hr.Emp }, d.Keys.Select(k => k.Identifier.IntId));
				}
				finally
				{
					// Hr.Dispose deletes only its own employee's rows, so this employee and its
					// balance row are deleted here.
					Kd.Sql("delete from kd.hrv_rows where employee_id = @p0; delete from kd.vv_pracownicy where id = @p0", later);
				}
			}
		}

		// Job 13

		[Fact]
		public void ConvertKDFGivesEventsTheirHrStateAndRecountsMarkedBalances()
		{
			string n = Kd.Unique();
			// Next excludes its upper bound, so the year falls between 2200 and 8999.
			int rok = new Random().Next(2200, 9000);
			// A closed February and an open March
			foreach (int[] p in new[] { new[] { 2, 16 }, new[] { 3, 0 } })
			{
				DateTime d = new DateTime(rok, p[0], 1);
				// Each period runs from the first to the last day of its month, since
				// d.AddMonths(1).AddDays(-1) is the month's last day; the periods are named n +
				// month number, and the finally block deletes them by that prefix.
				Kd.Sql("insert into kd.okresy (typ, znaczniki, nazwa, okresBazowy, okresPodDoch, okresZUS, szablon_od, szablon_do) values (0, @p0, @p1, @p2, @p2, @p2, @p2, @p3)",
					p[1], n + p[0], d, d.AddMonths(1).AddDays(-1));
			}
			try
			{
				using (Hr hr = new Hr())
				using (new KDFSession().BehindLicence())
				{
					// Closed events (state 8) ending before the last closed period get the closed HR state; the events
					// from a month before it to the end of the open periods get theirs from the engine.
					int[] ids =
					{
						hr.Event(hr.Urlop, new DateTime(rok, 1, 5), new DateTime(rok, 1, 5), 8, null, 1),
						hr.Event(hr.Urlop, new DateTime(rok, 1, 6), new DateTime(rok, 1, 6), 2, null, 1),
						hr.Event(hr.Urlop, new DateTime(rok, 3, 2), new DateTime(rok, 3, 3), 2, null, 2),
						hr.Event(hr.Urlop, new DateTime(rok, 5, 4), new DateTime(rok, 5, 4), 2, null, 1),
					};
					Ok(FKDFEmployeeEvents.ConvertKDF());
					// Empty entries are HR states left null. The closed January event gets 8, the
					// accepted January event stays empty, the March event in the open period gets
					// 2, and the May event after the periods stays empty.
					Assert.Equal("8,,2,", string.Join(",", ids.Select(id => Kd.Sql("select hrid from kd.inst_zdarzen where id = @p0", id))));
					// The open-ended balance row, marked, is counted again: the five days of the events not rejected.
					Assert.Equal(new object[] { 0, 5.0, 21.0 }, new object[] { Kd.Sql("select flags from kd.hrv_rows where id = @p0", hr.Row), hr.Stored(Hr.Wykorzystane), hr.Stored(Hr.Limit) });
				}
			}
			finally
			{
				Kd.Sql("delete from kd.okresy where nazwa like @p0", n + "%");
			}
		}

		// Job 14

		[Fact]
		public void AbsencesAreInsertedChangedTurnedFromPlansAndRemovedWithTheirBalances()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				IKDFEmployee e = hr.Employee();
				IAbsence a, changed;
				List<IBalanceEmployee> bl;
				Ok(FKDFAbsences.InsertEmployeeAbsence(Guid.Empty, out a, e, hr.Type(hr.Urlop), EAbsenceStatus.Waiting, new DateTime(2026, 3, 2), new DateTime(2026, 3, 6), out bl, BalanceDate));
				// A Waiting absence is already counted in the balance: 26/5/21.
				Assert.Equal("26/5/21", Balance(Assert.Single(bl)));
				List<IAbsence> list;
				Ok(FKDFAbsences.GetAbsences(out list, new[] { e }, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal(a.Identifier.IntId, Assert.Single(list).Identifier.IntId);
				Ok(FKDFAbsences.ChangeAbsenceState(out changed, a, EAbsenceStatus.Rejected, out bl, BalanceDate));
				Assert.Equal(EAbsenceStatus.Rejected, changed.Status);
				// A rejected absence no longer counts, so its 5 days come back.
				Assert.Equal("26/0/26", Balance(Assert.Single(bl)));

				IAbsence plan, urlop, gone;
				Ok(FKDFAbsences.InsertEmployeeAbsence(Guid.Empty, out plan, e, hr.Type(hr.Plan), EAbsenceStatus.Waiting, new DateTime(2026, 4, 6), new DateTime(2026, 4, 7)));
				Guid g = Guid.NewGuid();
				Ok(FKDFAbsences.ChangePlanToAbsence(out urlop, plan, EAbsenceStatus.Accepted, out bl, BalanceDate, g));
				// The plan becomes an Urlop, through the Plan definition's planowane link, with
				// the Guid given and 2 days (Monday 6 April and Tuesday 7 April).
				Assert.Equal(new object[] { g, "Urlop:Accepted", 2.0 }, new object[] { urlop.Identifier.GuidId, Names(new[] { urlop }, hr), urlop.Days });
				Assert.Equal("26/2/24", Balance(Assert.Single(bl)));
				Ok(FKDFAbsences.GetAbsence(out gone, plan.Identifier));
				// The plan is gone after the change: looking it up succeeds with a null result and
				// no error.
				Assert.Null(gone);

				Ok(FKDFAbsences.RemoveEmployeeAbsence(urlop, out bl, BalanceDate));
				Assert.Equal("26/0/26", Balance(Assert.Single(bl)));
				Ok(FKDFAbsences.RemoveEmployeeAbsence(changed));
				Ok(FKDFAbsences.GetAbsences(out list, new[] { e }, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				// The rejected absence is removed as well, so the employee has no absences left.
				Assert.Empty(list);

				// A plan turned into an absence of its own type with a balance: the unchanged balance comes back once.
				Kd.Sql("update kd.def_zdarzen d set flagi3 = d.flagi3 | 1, planowane = d.id, resources = u.resources, reswymiar = u.reswymiar, resused = u.resused, reslimit = u.reslimit from kd.def_zdarzen u where d.id = @p0 and u.id = @p1", hr.Plan, hr.Urlop);
				// After the update, Plan is planned as itself and carries Urlop's balance columns,
				// so the plan and the absence it becomes share one balance.
				Ok(FKDFAbsences.InsertEmployeeAbsence(Guid.Empty, out plan, e, hr.Type(hr.Plan), EAbsenceStatus.Waiting, new DateTime(2026, 4, 6), new DateTime(2026, 4, 7)));
				Ok(FKDFAbsences.ChangePlanToAbsence(out urlop, plan, EAbsenceStatus.Accepted, out bl, BalanceDate, Guid.NewGuid()));
				Assert.Equal("26/2/24", Balance(Assert.Single(bl)));
			}
		}

		// Job 19

		[Fact]
		public void ExecuteKDFReportRunsTheReportForTheEmployeesAndPeriod()
		{
			// The report writes to this temporary file, which the finally block deletes.
			string file = Path.GetTempFileName();
			using (Hr hr = new Hr())
			{
				// The report's short name is N, so GetKDFReports(hr.N) finds only this report.
				Kd.Sql("insert into kd.basprog (nazwa, skrot, idcomp) values ('Lista nieobecności', @p0, 0)", hr.N);
				try
				{
					using (new KDFSession().BehindLicence())
					{
						hr.Event(hr.Urlop, new DateTime(2026, 3, 2), new DateTime(2026, 3, 6), 8, 2, 5);
						// The Praca event falls in April, after the report period.
						hr.Event(hr.Praca, new DateTime(2026, 4, 1), new DateTime(2026, 4, 1), 8, 2);
						DREnumerable<CKDFReport> reports;
						Ok(FKDFReports.GetKDFReports(out reports, hr.N));
						CKDFReport report;
						using (reports)
							report = Assert.Single(reports.ToList());
						CReportExecuteParameters par = new CReportExecuteParameters { BeginDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 3, 31), TargetFile = file };
						par.Employees.Add(hr.Employee());
						IReportExecuteToken token;
						Ok(FKDFReports.ExecuteKDFReport(report, par, out token));
						Assert.Equal(EReportExecuteStatus.Finished, token.Status);
						// A heading line, the period line, and one line for the one employee,
						// starting with its id, last name and first name.
						Assert.Equal(new[] { "Raport: Lista nieobecności", "Okres: 2026-03-01 - 2026-03-31", hr.Emp + ";" + hr.N + ";Jan;5;1" }, File.ReadAllLines(file));

						Ok(FKDFReports.ExecuteKDFReport(new CKDFReport(new CIdentifier(0, Guid.Empty), hr.N + "X"), par, out token));
						// A report with an unknown name does not fail the call itself: the failure
						// shows up as the token's Error status.
						Assert.Equal(EReportExecuteStatus.Error, token.Status);
					}
				}
				finally
				{
					Kd.Sql("delete from kd.basprog where skrot = @p0", hr.N);
					File.Delete(file);
				}
			}
		}

		// Rules the jobs rest on

		[Fact]
		public void StatusFollowsTheEngineStateAndTheHrStateAndTheEngineGivesOneWhenMissing()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				// engine state, HR state (none: the engine's own), expected
				object[][] cases =
				{
					new object[] { 1, null, EAbsenceStatus.Waiting }, new object[] { 2, null, EAbsenceStatus.Accepted }, new object[] { 8, null, EAbsenceStatus.Closed },
					new object[] { 2, 3, EAbsenceStatus.Waiting }, new object[] { 4, 5, EAbsenceStatus.Rejected }, new object[] { 1, 4, EAbsenceStatus.Rejected },
					new object[] { 8, 5, EAbsenceStatus.Cancelled }, new object[] { 0x20, 3, EAbsenceStatus.WaitingForCancellation }, new object[] { 3, 2, EAbsenceStatus.None },
				};
				// One Praca event per case, on successive May days, so the date order of the read
				// matches the order of the cases.
				int[] ids = cases.Select((c, i) => hr.Event(hr.Praca, new DateTime(2026, 5, 1 + i), new DateTime(2026, 5, 1 + i), (int)c[0], (int?)c[1])).ToArray();
				List<IEmployeeEvent> l;
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, new[] { hr.Employee() }, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				Assert.Equal(cases.Select(c => c[2]), l.Select(x => (object)x.Status));
				// The HR state the engine gave is stored.
				Assert.Equal(new object[] { 1, 2, 8 }, ids.Take(3).Select(id => Kd.Sql("select hrid from kd.inst_zdarzen where id = @p0", id)));
			}
		}

		[Fact]
		public void AnEventOrDefinitionTheEngineCannotFindAnOverlapAndABalanceWithNoYearEndAsTheResultSays()
		{
			using (Hr hr = new Hr())
			using (new KDFSession().BehindLicence())
			{
				IKDFEmployee e = hr.Employee();
				EventType urlop = hr.Type(hr.Urlop);
				IEmployeeEvent ev;
				Ok(FKDFEmployeeEvents.InsertEmployeeEvent(Guid.Empty, out ev, e, urlop, EAbsenceStatus.Accepted, new DateTime(2026, 3, 2), new DateTime(2026, 3, 6)));

				// The engine refuses an absence over another one and says why; nothing is stored.
				IResult res = FKDFEmployeeEvents.InsertEmployeeEvent(Guid.Empty, out ev, e, urlop, EAbsenceStatus.Accepted, new DateTime(2026, 3, 4), new DateTime(2026, 3, 10));
				// The refused insert returns an error result and leaves ev null.
				Assert.True(res.Error && ev == null);
				Assert.StartsWith("Zdarzenie koliduje z nieobecnością", res.Errors[0].Message);
				Assert.Equal(1L, Kd.Sql("select count(*) from kd.inst_zdarzen where kalendarz = @p0", hr.Emp));

				// An event the engine does not find within the event's dates.
				List<IEmployeeEvent> l;
				Ok(FKDFEmployeeEvents.GetEmployeeEvents(out l, new[] { e }, null, null, null, null, DateTime.MinValue, DateTime.MaxValue));
				// Moves the stored event 7 days later after it was read, so the dates of l[0] no
				// longer match what the engine holds.
				Kd.Sql("update kd.inst_zdarzen set data_poc = data_poc + interval '7 days', data_kon = data_kon + interval '7 days' where kalendarz = @p0", hr.Emp);
				res = FKDFEmployeeEvents.ChangeEmployeeEventState(l[0], EAbsenceStatus.Rejected);
				// The error message is the library's ErrorReadingEvent text formatted with the
				// event.
				Assert.Equal(new[] { Res("KDFEmployeeEventsResources", "ErrorReadingEvent", l[0]) }, res.Errors.Select(x => x.Message));

				// A definition removed from the engine.
				EventType praca = hr.Type(hr.Praca);
				// The type was read before the delete, so the insert still has a type object whose
				// definition the engine can no longer find.
				Kd.Sql("delete from kd.def_zdarzen where id = @p0", hr.Praca);
				res = FKDFEmployeeEvents.InsertEmployeeEvent(Guid.Empty, out ev, e, praca, EAbsenceStatus.Accepted, new DateTime(2026, 5, 4), new DateTime(2026, 5, 4));
				Assert.Equal(new[] { Res("KDFEmployeeEventsResources", "ErrorReadingEventDefinition", praca) }, res.Errors.Select(x => x.Message));

				// The open-ended balance asked for at the end of time: the engine has no year for it.
				Kd.Sql("update kd.hrv_rows set flags = 4 where id = @p0", hr.Row);
				Dictionary<IKDFEmployee, List<IBalanceEmployee>> d;
				res = FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(out d, new[] { e }, new[] { urlop.BalanceType }, DateTime.MaxValue);
				Assert.True(res.Success, res.ToString());
				Assert.Equal(new[] { Res("KDFEmployeeEventsResources", "ErrorReadingBalance", e) }, res.Warnings.Select(x => x.Message));
				// The call succeeds with a warning naming the employee, and the balance comes back
				// as all zeros.
				Assert.Equal("0/0/0", Balance(Assert.Single(d[e])));
			}
		}

		[Fact]
		public void WithoutKDFTheEntryPointsRefuse()
		{
			// This session is not opened with BehindLicence, and KDFExists reads false.
			using (new KDFSession())
			{
				Assert.False(FKDFAppServices.KDFExists);
				// An employee object with id 1 and a random Guid, built without any database row.
				IKDFEmployee e = new KDFEmployee(1, new CIdentifier(1, Guid.NewGuid()));
				IEmployeeEvent ev = null;
				IAbsence a = null;
				List<IEmployeeEvent> l;
				List<IBalanceEmployee> bl;
				IBalanceEmployee b;
				IAbsence r;
				IReportExecuteToken t;
				// The arguments are null or dummy. Each call is expected to stop on the NO_KDF
				// check before it uses them, either by throwing KDFAppServicesException or by
				// returning a result whose only error is NO_KDF.
				Func<IResult>[] calls =
				{
					() => FKDFEmployees.PublishEmployeeAppraisalScore(e, DateTime.Today, DateTime.Today, 1m, "", ""),
					() => FKDFEmployeeEvents.GetEmployeeEvent(out ev, new CIdentifier(1, Guid.Empty)),
					() => FKDFEmployeeEvents.GetEmployeeEvents(out l, null, null, null, null, null, DateTime.MinValue, DateTime.MaxValue),
					() => FKDFEmployeeEvents.GetJobTimeOrAbsenceEmployeeEvents(out l, null, null, null, null, null, DateTime.MinValue, DateTime.MaxValue),
					() => FKDFEmployeeEvents.GetJobTimeEmployeeEvents(out l, null, null, null, null, null, DateTime.MinValue, DateTime.MaxValue),
					() => FKDFEmployeeEvents.InsertEmployeeEvent(Guid.Empty, out ev, e, null, EAbsenceStatus.Waiting, DateTime.Today, DateTime.Today),
					() => FKDFEmployeeEvents.ChangeEmployeeEventState(ev, EAbsenceStatus.Accepted),
					() => FKDFEmployeeEvents.ChangeEmployeeEventState(ev, EAbsenceStatus.Accepted, out b),
					() => FKDFEmployeeEvents.ChangeEmployeeEventState(ev, EAbsenceStatus.Accepted, out b, DateTime.Today),
					() => FKDFEmployeeEvents.RemoveEmployeeEvent(ev),
					() => FKDFEmployeeEvents.RemoveEmployeeEvent(ev, out bl, DateTime.Today),
					() => FKDFAbsences.GetAbsence(out a, new CIdentifier(1, Guid.Empty)),
					() => FKDFAbsences.GetAbsences(out List<IAbsence> la, null, null, null, null, DateTime.MinValue, DateTime.MaxValue),
					() => FKDFAbsences.InsertEmployeeAbsence(Guid.Empty, out a, e, null, EAbsenceStatus.Waiting, DateTime.Today, DateTime.Today),
					() => FKDFAbsences.InsertEmployeeAbsence(Guid.Empty, out a, e, null, EAbsenceStatus.Waiting, DateTime.Today, DateTime.Today, out bl),
					() => FKDFAbsences.ChangeAbsenceState(out r, a, EAbsenceStatus.Accepted),
					() => FKDFAbsences.ChangeAbsenceState(out r, a, EAbsenceStatus.Accepted, out bl),
					() => FKDFAbsences.ChangePlanToAbsence(a, EAbsenceStatus.Accepted),
					() => FKDFAbsences.ChangePlanToAbsence(a, EAbsenceStatus.Accepted, Guid.NewGuid()),
					() => FKDFAbsences.ChangePlanToAbsence(a, EAbsenceStatus.Accepted, out bl),
					() => FKDFAbsences.RemoveEmployeeAbsence(a),
					() => FKDFAbsences.RemoveEmployeeAbsence(a, out bl),
					() => FKDFReports.ExecuteKDFReport(null, null, out t),
				};
				foreach (Func<IResult> call in calls)
				{
					IResult res;
					try
					{
						res = call();
					}
					catch (KDFAppServicesException ex)
					{
						Assert.Equal(KDFAppServicesResources.NO_KDF, ex.Message);
						continue;
					}
					Assert.Equal(new[] { KDFAppServicesResources.NO_KDF }, res.Errors.Select(x => x.Message));
				}
				// Balances and ConvertKDF have no licence check of their own: with no firm opened the data layer refuses them.
				Assert.True(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(out Dictionary<IKDFEmployee, List<IBalanceEmployee>> d, new[] { e }, null, DateTime.Today).Error);
				// Only the Error flag is checked here; the message from the data layer is not
				// compared.
				Assert.True(FKDFEmployeeEvents.ConvertKDF().Error);
			}
		}
	}
}
