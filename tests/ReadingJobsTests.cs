/*
 * Holds database helpers and tests for the reading services: employees, cost centres, event types,
 * periods and the database check. Kd runs parameterised SQL on FDALPlugin's default connection
 * string. The facts use it to add rows, call the FKDF services inside a KDFSession, and compare
 * the results. Added rows carry a Kd.Unique name or a random number, so assertions filter by it
 * and ignore other data. Each fact that changes settings, periods, a database function or other
 * rows restores or removes them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvetro.Common.Interfaces;
using Cyvetro.Kadry.Defs;
using Npgsql;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Company;
using Symfonia.Common.Users;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	/// <summary>
	/// Rows of the test database written straight through Npgsql: values go as @p0, @p1, ...
	/// </summary>
	internal static class Kd
	{
		/// <summary>
		/// Opens a new connection on every call, and the caller disposes it. Facts share one
		/// connection when a temp table must outlive a single statement.
		/// </summary>
		public static NpgsqlConnection Connect()
		{
			NpgsqlConnection c = new NpgsqlConnection(FDALPlugin.DefaultConnectionString());
			c.Open();
			return c;
		}

		/// <summary>
		/// Parameters are named p0, p1 and so on by position, and a null argument is sent as
		/// DBNull. ExecuteScalar returns the first column of the first row, which is how Id gets
		/// the returned id.
		/// </summary>
		public static object Sql(NpgsqlConnection c, string sql, params object[] args)
		{
			using (NpgsqlCommand cmd = new NpgsqlCommand(sql, c))
			{
				for (int i = 0; i < args.Length; i++)
					cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// Opens and closes its own connection, so session state such as a temp table is lost once
		/// the call returns.
		/// </summary>
		public static object Sql(string sql, params object[] args)
		{
			using (NpgsqlConnection c = Connect())
				return Sql(c, sql, args);
		}

		/// <summary>INSERT ... RETURNING id</summary>
		public static int Id(string insert, params object[] args)
		{
			// The insert must end with its values clause because " returning id" is appended. For
			// example, Id("insert into t (a) values (@p0)", 5) runs "insert into t (a) values
			// (@p0) returning id".
			return Convert.ToInt32(Sql(insert + " returning id", args));
		}

		/// <summary>A value no other test or run uses</summary>
		public static string Unique()
		{
			// The letter T followed by the first 12 hex digits of a new guid: 13 characters in
			// all.
			return "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
		}

		/// <summary>An element kind of the structure tree with elements (title, active, attribute name/value pairs); returns the kind's id</summary>
		public static int ElementKind(out int[] elements, params object[][] elems)
		{
			// Every kind is named MPK. Element i gets position i, its title from elems[i][0] and
			// its active flag from elems[i][1].
			int kind = Id("insert into cmn.elementkinds (guid, name) values (@p0, 'MPK')", Guid.NewGuid());
			elements = new int[elems.Length];
			for (int i = 0; i < elems.Length; i++)
			{
				elements[i] = Id("insert into cmn.elements (guid, elementkindid, title, position, active) values (@p0, @p1, @p2, @p3, @p4)",
					Guid.NewGuid(), kind, elems[i][0], i, elems[i][1]);
				// Entries after the first two are read as name/value pairs, so their count must be
				// even or a + 1 runs past the end.
				for (int a = 2; a < elems[i].Length; a += 2)
					Sql("insert into cmn.elementattributes (elementid, name, value) values (@p0, @p1, @p2)", elements[i], elems[i][a], elems[i][a + 1]);
			}
			return kind;
		}

		public static void DropElementKind(int kind)
		{
			// Elements are deleted before their kind.
			Sql("delete from cmn.elements where elementkindid = @p0; delete from cmn.elementkinds where id = @p0", kind);
		}
	}

	public class ReadingJobsTests
	{
		private static void Ok(IResult res)
		{
			KDFSession.Ok(res);
		}

		// Job 3

		[Fact]
		public void VerifyKDFDatabasePassesAGoodDatabaseAndWarnsWithoutPeriods()
		{
			using (new KDFSession().BehindLicence())
			using (NpgsqlConnection c = Kd.Connect())
			{
				// The copy is a temp table, so it exists only on connection c; the emptying and
				// the restore must both run through c.
				Kd.Sql(c, "create temp table okresy_kopia as select * from kd.okresy; delete from kd.okresy");
				try
				{
					IResult res = FKDFAppServices.VerifyKDFDatabase();
					Assert.False(res.Error, res.ToString());
					// With no periods the check still passes, but with a warning.
					Assert.Contains(res.Warnings, w => w.Message == KDFAppServicesResources.NO_Periods);
					Kd.Sql(c, "insert into kd.okresy (typ, nazwa) values (0, 'Grudzień')");
					res = FKDFAppServices.VerifyKDFDatabase();
					// One period is enough to clear the warning, leaving no warnings and no infos.
					Assert.True(res.Success && !res.Warning && res.Infos.Count == 0, res.ToString());
				}
				finally
				{
					Kd.Sql(c, "delete from kd.okresy; insert into kd.okresy select * from okresy_kopia");
				}
			}
		}

		[Fact]
		public void VerifyKDFDatabaseReportsTheStateOfTheDatabaseAsErrors()
		{
			using (new KDFSession().BehindLicence())
			using (NpgsqlConnection c = Kd.Connect())
			{
				// A period is added so the missing-period warning stays out of the errors checked
				// here.
				int period = Kd.Id("insert into kd.okresy (typ, nazwa) values (0, @p0)", Kd.Unique());
				try
				{
					// The changes pile up, because each case leaves the earlier ones in place. Yet
					// only the latest case's message is reported, so each later state takes
					// precedence over the ones before it.
					var cases = new[]
					{
						Tuple.Create("insert into kd.settings (usr, type, value) values (0, 3, 1)", KDFAppServicesResources.KDFBaseInMigrationState),
						Tuple.Create("insert into kd.settings (usr, type, value) values (0, 2, 1)", KDFAppServicesResources.KDFBaseBrokenConversion),
						Tuple.Create("update kd.settings set value = 1100 where usr = 0 and type = 1", KDFAppServicesResources.KDFBaseVersionNotSupported),
						Tuple.Create("delete from kd.settings where usr = 0 and type = 1", KDFAppServicesResources.NotKDFBase),
					};
					foreach (var cs in cases)
					{
						Kd.Sql(c, cs.Item1);
						IResult res = FKDFAppServices.VerifyKDFDatabase();
						Assert.True(res.Error);
						Assert.Equal(new[] { cs.Item2 }, res.Errors.Select(e => e.Message).ToArray());
						// The same message also appears among the infos.
						Assert.Contains(cs.Item2, res.Infos);
					}
				}
				finally
				{
					// Removes setting types 1 to 3, then writes the version row back from
					// KDFAppDatabaseVersion and deletes the added period.
					Kd.Sql(c, "delete from kd.settings where usr = 0 and type in (1, 2, 3); insert into kd.settings (usr, type, value) values (0, 1, @p0); delete from kd.okresy where id = @p1",
						int.Parse(KDFAppVersion.KDFAppDatabaseVersion), period);
				}
			}
		}

		[Fact]
		public void OnAVerifiedDatabaseTheLicenceIsRefusedSoKDFDoesNotExist()
		{
			int period = Kd.Id("insert into kd.okresy (typ, nazwa) values (0, @p0)", Kd.Unique());
			// There is no BehindLicence here; the company is opened directly as admin.
			using (new KDFSession())
			{
				Ok(FCompany.OpenCompany(KDFSession.ConfiguredDatabase(), new CIdentifier(KDFAppVersion.ModulKDF), "admin", false, new CUserPassword("admin")));
				try
				{
					Ok(FKDFAppServices.VerifyKDFDatabase());
					Assert.Contains(FKDFAppServices.CheckKDFLicence().Errors, e => e.Message == KDFAppServicesResources.No_KDF_OLE_Licence);
					Assert.False(FKDFAppServices.GetFunctionality(Resource.ModulePrefix, Resource.FunctionalityPrefix));
					// Without the licence the functionality check fails and KDFExists is false,
					// even though the database passed the check.
					Assert.False(FKDFAppServices.KDFExists);
				}
				finally
				{
					Ok(FCompany.CloseCompany());
					Kd.Sql("delete from kd.okresy where id = @p0", period);
				}
			}
		}

		// Job 4

		[Fact]
		public void GetKDFEmployeesFindsTheEmployeesByNamePhraseAndId()
		{
			string nazwisko = Kd.Unique();
			Guid guid = Guid.NewGuid();
			int[] mpk;
			// One cost-centre element with an MPK number and an analytic account but no synthetic
			// account, which is why that field reads "" below.
			int kind = Kd.ElementKind(out mpk, new object[] { "Dział IT", true, "numer MPK", "501", "numer konta analitycznego", "501-01" });
			int id = Kd.Id("insert into kd.vv_pracownicy (guid, idcore, nazwisko, imie1, plec, etat, positionname, beginingdate, dataurodz) " +
				"values (@p0, 77, @p1, 'Anna', 'k', true, 'Analityk', '2020-01-01', '1990-05-06')", guid, nazwisko);
			// The HR row starts in 2021 and points at the element, so a date before it finds no
			// cost centre for the employee.
			int row = Kd.Id("insert into kd.hrv_rows (definition_id, employee_id, begin_date, end_date, user_id) values (15373, @p0, '2021-01-01', '2099-12-31', 0)", id);
			Kd.Sql("insert into kd.hrv_items (definition_id, employee_id, row_id, datatype_id, user_id, element) values (15373, @p0, @p1, 0, 0, @p2)", id, row, mpk[0]);
			// A second row with the same surname, cywil set and no guid; only the shorter phrase
			// below finds it.
			Kd.Sql("insert into kd.vv_pracownicy (nazwisko, imie1, cywil) values (@p0, 'Piotr', true)", nazwisko);
			try
			{
				using (new KDFSession().BehindLicence())
				{
					List<IKDFEmployee> list;
					// Matching ignores case: a lower-case first name and an upper-case surname
					// still find the one employee.
					Ok(FKDFEmployees.GetKDFEmployees(out list, "anna", nazwisko.ToUpper()));
					IKDFEmployee e = Assert.Single(list);
					Assert.Equal(new object[] { id, guid, "Anna", nazwisko, EEmployeeSex.Female, EEmployeeType.ActualWorker, "Analityk", new DateTime(1990, 5, 6) },
						new object[] { e.Identifier.IntId, e.Identifier.GuidId, e.FirstName, e.LastName, e.EmployeeSex, e.EmployeeType, e.PositionName, e.BirthDate });
					Assert.Equal(77, ((KDFEmployee)e).IdSC.IntId);
					ICostCenter cc = e.CostCenter;
					Assert.Equal(new object[] { mpk[0], "Dział IT", "501", "501-01", "" },
						new object[] { cc.Identifier.IntId, cc.DisplayName, cc.Number, cc.AccountNumber, cc.SyntheticAccountNumber });

					// Part of the surname finds both rows, and the second is read as a civil
					// contract.
					Ok(FKDFEmployees.GetKDFEmployees(out list, nazwisko.Substring(3).ToLower()));
					Assert.Equal(new[] { "Anna", "Piotr" }, list.Select(x => x.FirstName).ToArray());
					Assert.Equal(EEmployeeType.CivilContract, list[1].EmployeeType);

					IKDFEmployee one;
					Ok(FKDFEmployees.GetKDFEmployee(e.Identifier, out one));
					Assert.Equal(id, one.Identifier.IntId);
					// On a day before the cost centre's HR value the employee has none.
					Ok(FKDFEmployees.GetKDFEmployee(new CIdentifier(id, Guid.Empty), new DateTime(2020, 6, 1), out one));
					Assert.Equal("Anna", one.FirstName);
					Assert.Null(one.CostCenter);
				}
			}
			finally
			{
				Kd.Sql("delete from kd.hrv_items where employee_id = @p0; delete from kd.hrv_rows where employee_id = @p0; delete from kd.vv_pracownicy where nazwisko = @p1", id, nazwisko);
				Kd.DropElementKind(kind);
			}
		}

		[Fact]
		public void EmployeeTypesFilterByTheCategoryFlagsAndTheDate()
		{
			string nazwisko = Kd.Unique();
			// first name, etat, cywil, coprat, planed, archiv, beginingdate
			object[][] rows =
			{
				new object[] { "Etat", true, false, false, false, false, new DateTime(2020, 1, 1) },
				new object[] { "Archiwalny", true, false, false, false, true, new DateTime(2010, 1, 1) },
				new object[] { "Cywil", false, true, false, false, false, null },
				new object[] { "Wspolpracownik", false, false, true, false, false, null },
				new object[] { "Planowany", false, false, false, true, false, new DateTime(2099, 1, 1) },
				new object[] { "Nieznany", false, false, false, false, false, null },
				new object[] { "Przyszly", true, false, false, false, false, new DateTime(2099, 1, 1) },
			};
			// The surname is put in front, so each row's values fill @p1 to @p7.
			foreach (object[] r in rows)
				Kd.Sql("insert into kd.vv_pracownicy (nazwisko, imie1, etat, cywil, coprat, planed, archiv, beginingdate) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
					new[] { nazwisko }.Concat(r).ToArray());
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Func<IEnumerable<IKDFEmployee>, string> mine = l => string.Join(",", l.Where(x => x.LastName == nazwisko).Select(x => x.FirstName).OrderBy(x => x));
					var cases = new[]
					{
						Tuple.Create(new[] { EEmployeeType.Employes }, "Etat"),
						Tuple.Create(new[] { EEmployeeType.Contractors }, "Cywil"),
						Tuple.Create(new[] { EEmployeeType.Cooperating }, "Wspolpracownik"),
						Tuple.Create(new[] { EEmployeeType.Planed }, "Planowany"),
						Tuple.Create(new[] { EEmployeeType.Archived }, "Archiwalny"),
						Tuple.Create(new[] { EEmployeeType.All }, "Etat,Nieznany"),
						Tuple.Create(new[] { EEmployeeType.Employes, EEmployeeType.Contractors }, "Cywil,Etat,Nieznany"),
						Tuple.Create(new[] { EEmployeeType.Employes, EEmployeeType.Archived }, "Archiwalny,Etat,Nieznany"),
						Tuple.Create(new EEmployeeType[0], "Archiwalny,Cywil,Etat,Nieznany,Planowany,Wspolpracownik"),
					};
					foreach (var cs in cases)
					{
						List<IKDFEmployee> list;
						Ok(FKDFEmployees.GetKDFEmployees(out list, cs.Item1));
						Assert.Equal(cs.Item2, mine(list));
					}
					// On a later date the employee who begins in 2099 is there too.
					DREnumerable<KDFEmployee> dre;
					// With a later reference date the future employee counts as begun.
					Ok(FKDFEmployees.GetKDFEmployees(out dre, new DateTime(2100, 1, 1), EEmployeeType.Employes));
					using (dre)
						Assert.Equal("Etat,Przyszly", mine(dre.Cast<IKDFEmployee>().ToList()));
				}
			}
			finally
			{
				Kd.Sql("delete from kd.vv_pracownicy where nazwisko = @p0", nazwisko);
			}
		}

		[Fact]
		public void EmptyPhraseUnknownIdAndADatabaseErrorEndAsTheResultSays()
		{
			using (new KDFSession().BehindLicence())
			{
				List<IKDFEmployee> list;
				// An empty phrase is an error, while an unknown id succeeds with a null employee.
				Assert.True(FKDFEmployees.GetKDFEmployees(out list, "").Error);

				IKDFEmployee one;
				Ok(FKDFEmployees.GetKDFEmployee(new CIdentifier(int.MaxValue, Guid.Empty), out one));
				Assert.Null(one);
				Assert.True(FKDFEmployees.GetKDFEmployee(null, out one).Error);

				// Renaming the function makes the name search fail in the database. The error text
				// carries the function's name and the list stays null.
				Kd.Sql("alter function kd.sp_readkdfemployeesbyname rename to sp_readkdfemployeesbyname_x");
				try
				{
					IResult res = FKDFEmployees.GetKDFEmployees(out list, "Anna", "Nowak");
					Assert.True(res.Error);
					Assert.Contains(res.Errors, e => e.ToString().Contains("sp_readkdfemployeesbyname"));
					Assert.Null(list);
				}
				finally
				{
					Kd.Sql("alter function kd.sp_readkdfemployeesbyname_x rename to sp_readkdfemployeesbyname");
				}
			}
		}

		// Job 5

		[Fact]
		public void GetAllCostCentersListsTheActiveElementsOfTheCostCentreDictionary()
		{
			int[] el;
			int kind = Kd.ElementKind(out el,
				new object[] { "Produkcja", true, "numer MPK", "100", "numer konta analitycznego", "500-1", "numer konta syntetycznego", "500" },
				new object[] { "Magazyn", false, "numer MPK", "200" },
				new object[] { "Biuro", true });
			try
			{
				using (new KDFSession().BehindLicence())
				{
					List<ICostCenter> list;
					Ok(FKDFEmployees.GetAllCostCenters(out list));
					// Before kd.skladniki 15373 points at the kind, none of its elements is
					// listed.
					Assert.Empty(list.Where(x => el.Contains(x.Identifier.IntId)));

					// An upsert, so an existing 15373 row is pointed at this kind; the finally
					// block deletes the row outright.
					Kd.Sql("insert into kd.skladniki (id, nazwa, id_slownik) values (15373, 'Centrum kosztów', @p0) on conflict (id) do update set id_slownik = @p0", kind);
					Ok(FKDFEmployees.GetAllCostCenters(out list));
					// Magazyn is inactive and left out. Biuro has no attributes, so its three
					// empty fields produce the trailing spaces. Produkcja, at position 0, comes
					// first.
					Assert.Equal(new[] { "Produkcja 100 500-1 500", "Biuro   " },
						list.Select(x => string.Join(" ", x.DisplayName, x.Number, x.AccountNumber, x.SyntheticAccountNumber)).ToArray());
					Assert.Equal(el[0], list[0].Identifier.IntId);
				}
			}
			finally
			{
				Kd.Sql("delete from kd.skladniki where id = 15373");
				Kd.DropElementKind(kind);
			}
		}

		// Job 9

		[Fact]
		public void EventTypesAreReadByClassAndByEmployeeType()
		{
			string n = Kd.Unique();
			// A random class id, so the relations added below are told apart by it.
			int klasa = new Random().Next(1000000, 2000000);
			int limit = Kd.Id("insert into kd.skladniki (nazwa) values ('Limit urlopu')");
			int urlop = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi1, flagi2, flagi3, resources) values (@p0, 512, 16, 1, @p1)", n + "A urlop", limit);
			int opieka = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi2) values (@p0, 528)", n + "B opieka");
			int delegacja = Kd.Id("insert into kd.def_zdarzen (nazwa) values (@p0)", n + "C delegacja");
			int inna = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi2) values (@p0, 16)", n + "D inna relacja");
			// typ 5 links urlop and delegacja to klasa, and urlop, opieka and delegacja to 9319;
			// inna is linked to 9319 only through typ 4.
			Kd.Sql("insert into kd.relacje (typ, id_owner, id_elem) values (5, @p0, @p1), (5, @p0, @p2), (5, 9319, @p1), (5, 9319, @p3), (5, 9319, @p2), (4, 9319, @p4)",
				klasa, urlop, delegacja, opieka, inna);
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Func<IEnumerable<IEventType>, string> mine = l => string.Join(",", l.Where(x => x.Name.StartsWith(n)).Select(x => x.Name.Substring(n.Length, 1)));
					DREnumerable<EventType> dre;
					Ok(FKDFEmployeeEvents.ReadEventsDefsFromClass(out dre, new CIdentifier(klasa, Guid.Empty)));
					List<EventType> byClass;
					using (dre)
						byClass = dre.ToList();
					// Worked: by klasa the result is A (urlop) and C (delegacja). urlop carries a
					// balance taken from the limit row.
					Assert.Equal("A,C", mine(byClass));
					EventType a = byClass[0];
					Assert.True(a.IsAbsence && a.HasBalance && !a.IsJobTime);
					Assert.Equal(limit, ((BalanceType)a.BalanceType).Resources);
					Assert.Equal("Limit urlopu", ((BalanceType)a.BalanceType).ResName);

					// By employee type: the insert class of the type, only definitions marked for employees.
					List<IEventType> list;
					Ok(FKDFEmployeeEvents.GetEventTypesValidForAbsenceUse(out list, EEmployeeType.Cywil));
					// By employee type the result is urlop and opieka. delegacja has no flagi2 and
					// inna's link is typ 4, so both are left out.
					Assert.Equal("A,B", mine(list));
					Ok(FKDFAbsences.GetEventTypesValidForAbsenceUse(out list, EEmployeeType.Contractors));
					Assert.Equal("A,B", mine(list));
					Ok(FKDFAbsences.GetEventTypesValidForAbsenceUse(out list, new KDFEmployee { EmployeeType = EEmployeeType.Cywil, IdKDF = 1 }));
					Assert.Equal("A,B", mine(list));
					Ok(FKDFAbsences.GetEventTypesValidForAbsenceUse(out list));
					Assert.Equal("A,B", mine(list.OrderBy(x => x.Name)));
					Ok(FKDFAbsences.GetEventTypesValidForAbsenceUse(out list, EEmployeeType.Planed));
					// Planned employees get no types.
					Assert.Empty(list);

					List<int> ids;
					Ok(FKDFEmployeeEvents.GetEventTypesForListClass(out ids, new[] { klasa, 9319 }));
					// Across klasa and 9319 only urlop and opieka are returned, urlop first.
					Assert.Equal(new[] { urlop, opieka }, ids.Where(i => new[] { urlop, opieka, delegacja, inna }.Contains(i)).ToArray());

					EventType et;
					Ok(FKDFEmployeeEvents.ReadEventType(out et, new CIdentifier(opieka, Guid.Empty)));
					Assert.Equal(n + "B opieka", et.Name);
					Ok(FKDFEmployeeEvents.ReadEventsTypes(out dre, new IIdentifier[] { new CIdentifier(delegacja, Guid.Empty), new CIdentifier(urlop, Guid.Empty) }));
					using (dre)
						Assert.Equal("A,C", mine(dre));

					// A negative class id and an empty class list both give error results.
					Assert.True(FKDFEmployeeEvents.ReadEventsDefsFromClass(out dre, new CIdentifier(-1, Guid.Empty)).Error);
					Assert.True(FKDFEmployeeEvents.GetEventTypesForListClass(out ids, new int[0]).Error);
				}
			}
			finally
			{
				// Definitions are found by their name prefix, so their relations are deleted
				// first.
				Kd.Sql("delete from kd.relacje where id_elem in (select id from kd.def_zdarzen where nazwa like @p0); delete from kd.def_zdarzen where nazwa like @p0; delete from kd.skladniki where id = @p1",
					n + "%", limit);
			}
		}

		// Job 17

		[Fact]
		public void GetFKDFPeriodsReadsTheSettlementPeriodsByStatus()
		{
			string n = Kd.Unique();
			// A random year keeps these periods apart from any others.
			int rok = new Random().Next(2200, 9000);
			// znaczniki, month; typ 1 is not a settlement period
			int[][] rows = { new[] { 16, 2, 0 }, new[] { 0, 1, 0 }, new[] { 5, 3, 0 }, new[] { 0, 4, 1 }, new[] { 16, 5, 1 } };
			foreach (int[] r in rows)
			{
				DateTime d = new DateTime(rok, r[1], 1);
				// Each period spans its month, from the first day to the day before the next month
				// begins.
				Kd.Sql("insert into kd.okresy (typ, znaczniki, nazwa, okresBazowy, okresPodDoch, okresZUS, szablon_od, szablon_do) values (@p0, @p1, @p2, @p3, @p3, @p3, @p3, @p4)",
					(short)r[2], (short)r[0], n + r[1], d, d.AddMonths(1).AddDays(-1));
			}
			try
			{
				using (new KDFSession().BehindLicence())
				{
					List<KDFPeriod> list;
					Ok(FKDFPeriods.GetFKDFPeriods(out list));
					List<KDFPeriod> mine = list.Where(p => p.NazwaSkrocona.StartsWith(n)).ToList();
					// Only the three typ 0 rows come back, in month order: month 1 (znaczniki 0)
					// is Czynny, month 2 (16) UkonczonyZRozlicz, and month 3 (5) UkonczonyBezRozl.
					Assert.Equal(new[] { EPeriodStatus.Czynny, EPeriodStatus.UkonczonyZRozlicz, EPeriodStatus.UkonczonyBezRozl }, mine.Select(p => p.Status).ToArray());
					// mine[1] is month 2, so it ends on the 28th, or on the 29th in a leap year.
					Assert.Equal(new DateTime(rok, 2, 28).AddDays(DateTime.IsLeapYear(rok) ? 1 : 0), mine[1].DataDo);

					foreach (var st in new[] { Tuple.Create(EPeriodStatus.Czynny, 1), Tuple.Create(EPeriodStatus.UkonczonyZRozlicz, 2), Tuple.Create(EPeriodStatus.UkonczonyBezRozl, 3) })
					{
						Ok(FKDFPeriods.GetFKDFPeriods(out list, st.Item1));
						Assert.Equal(new[] { n + st.Item2 }, list.Where(p => p.NazwaSkrocona.StartsWith(n)).Select(p => p.NazwaSkrocona).ToArray());
					}
#pragma warning disable 618
					DREnumerable<KDFPeriod> dre;
					// The obsolete Open status returns the same single period as Czynny.
					Ok(FKDFPeriods.GetFKDFPeriods(out dre, EPeriodStatus.Open));
#pragma warning restore 618
					using (dre)
						Assert.Equal(new[] { n + 1 }, dre.Where(p => p.NazwaSkrocona.StartsWith(n)).Select(p => p.NazwaSkrocona).ToArray());
				}
			}
			finally
			{
				Kd.Sql("delete from kd.okresy where nazwa like @p0", n + "%");
			}
		}
	}
}
