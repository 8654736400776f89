/*
 * Tests the RCP classification and the work card against a live database, checking what the FKDF
 * services read back. Static helpers add employees, dimensions, RCP records and changes to the RCP
 * classification definition. Most facts make their service calls inside a using of new
 * KDFSession().BehindLicence(), and the classification facts call
 * FKDFAppClassifications.Initialize() before they read its identifiers. Each fact that writes rows
 * removes them in a finally block; where a dimension was added, it is first taken out of the
 * definition and then removed. Names from Kd.Unique keep one run's rows apart from other data, and
 * every time is an offset from Mon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Clasifications.Clasification;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	public class RcpAndWorkCardTests
	{
		/// <summary>
		/// Base time for every record and event below: offsets are hours within a day or whole days
		/// after it, so the expected strings depend only on these offsets.
		/// </summary>
		private static readonly DateTime Mon = new DateTime(2030, 1, 7);

		/// <summary>
		/// Sends every IResult through KDFSession.Ok, so each service call in the facts is checked
		/// in one place.
		/// </summary>
		private static void Ok(IResult res)
		{
			KDFSession.Ok(res);
		}

		/// <summary>An employee row of kd read back through the library</summary>
		private static IKDFEmployee Employee(string nazwisko, string imie)
		{
			// The row gets a fresh guid, idcore 1 and etat set; Kd.Id returns the new row's id.
			int id = Kd.Id("insert into kd.vv_pracownicy (guid, idcore, nazwisko, imie1, etat) values (@p0, 1, @p1, @p2, true)", Guid.NewGuid(), nazwisko, imie);
			// idpracownika of the view is the employee's number, as id (SaveRCPClassificationValues joins on it)
			Kd.Sql("update kd.vv_pracownicy set idpracownika = id where id = @p0", id);
			IKDFEmployee emp;
			// The row is read back by its int id with an empty guid, so the returned employee
			// carries whatever identifiers the library fills in.
			Ok(FKDFEmployees.GetKDFEmployee(new CIdentifier(id, Guid.Empty), out emp));
			return emp;
		}

		private static void DropEmployees(string nazwisko)
		{
			// The classification's values live in a table whose name is stored in
			// cmn.clasifications; when no such row exists the result is null and there are no
			// values to delete.
			object cls = Kd.Sql("select tablename from cmn.clasifications where guid = @p0", FKDFAppClassifications.Guid_Classification_ZapisRCP);
			if (cls != null)
				Kd.Sql("delete from cmn.\"" + cls + "\" where elementid in (select r.guid from kd.rcp r join kd.vv_pracownicy p on p.id = r.pracownik where p.nazwisko = @p0)", nazwisko);
			// Order matters: events and RCP rows point at the employee ids, so they go before the
			// employees. The classification values went first because they are found through the
			// RCP rows.
			Kd.Sql("delete from kd.inst_zdarzen where kalendarz in (select id from kd.vv_pracownicy where nazwisko = @p0); " +
				"delete from kd.rcp where pracownik in (select id from kd.vv_pracownicy where nazwisko = @p0); delete from kd.vv_pracownicy where nazwisko = @p0", nazwisko);
		}

		private static CDimension Dimension(string symbol, DimensionTypes type, int kind)
		{
			// A kind of 0 means no element kind; the value type is always Guid. Saving gives the
			// dimension the identifier that callers later use to remove it.
			CDimension d = new CDimension { Name = symbol, Symbol = symbol, DimCLRType = typeof(Guid), DimType = CDimensionType.Get(type), ElementKind = kind == 0 ? null : new CIdentifier(kind) };
			Ok(FDimensions.Save(d));
			return d;
		}

		/// <summary>The RCP classification definition with its dimensions but the one removed, plus the one added</summary>
		private static IResult SaveRCPDefinition(IIdentifier remove, IDimension add)
		{
			IClasificationDef icd;
			Ok(FKDFAppClassifications.GetRCPClassification(out icd));
			// Callers pass null for remove when they only add, and null for add when they only
			// remove. An added dimension goes last, since DimOrder is set to the count before it.
			List<IExtDimension> dims = icd.ExtDimensions.Where(d => !d.Id.Equals(remove)).ToList();
			if (add != null)
				dims.Add(new CExtDimension(add) { DimOrder = dims.Count });
			// The definition is saved again under its own id, name and description, so this
			// replaces its dimension list. The result is returned unchecked because one fact
			// expects the save to fail.
			return FClasifications.SaveClasificationDef(new CClasificationDef(icd.Id, icd.Name, icd.Description, "KIP", "KIP", Guid.Empty, dims));
		}

		private static CRCPClassifValues Record(IKDFEmployee emp, DateTime entry, DateTime exit, IIdentifier dim, object value)
		{
			IClasification icl;
			Ok(FClasifications.GetClasification(FKDFAppClassifications.Id_Classification_ZapisRCP, out icl));
			// The New state makes the save insert the RCP row, with entry and exit as the record's
			// times.
			CRCPClassifValues r = new CRCPClassifValues { Classification = icl, DataState = DataState.New, RCP = new CKDFRcpEntry(emp, entry, exit) };
			// Without a dimension the record carries no classification value of its own; the
			// minutes are still filled in when it is saved.
			if (dim != null)
				r[dim] = value;
			return r;
		}

		// Job 15

		[Fact]
		public void RcpRecordsAreClassifiedAndReadBackWithTheirValues()
		{
			string n = Kd.Unique();
			int[] el;
			// Three elements, the last one inactive, so only the first two are expected as the
			// dimension's elements.
			int kind = Kd.ElementKind(out el, new object[] { "Projekt A", true }, new object[] { "Projekt B", true }, new object[] { "Projekt C", false });
			// Element guids are the values stored in the dimension: proj[0] stands for Projekt A
			// and proj[1] for Projekt B.
			Guid[] proj = el.Select(i => (Guid)Kd.Sql("select guid from cmn.elements where id = @p0", i)).ToArray();
			// Stays null until the dimension is created, so the finally block only undoes a
			// dimension that exists.
			CDimension dim = null;
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Ok(FKDFAppClassifications.Initialize());
					IIdentifier cls = FKDFAppClassifications.Id_Classification_ZapisRCP;
					dim = Dimension(n, DimensionTypes.dotApplication, kind);
					Ok(SaveRCPDefinition(null, dim));
					List<IExtDimension> visible;
					Ok(FKDFAppClassifications.GetRCPClassificationVisibleDimensions(out visible));
					Assert.Contains(visible, d => d.Id.Equals(dim.Id));
					// The employee and minutes dimensions belong to the definition but are not
					// among the visible ones.
					Assert.DoesNotContain(visible, d => d.Id.Equals(FKDFAppClassifications.Id_Dimension_Minutes) || d.Id.Equals(FKDFAppClassifications.Id_Dimension_Employee));
					// An inactive copy of the dimension is filtered out, leaving only the active
					// one.
					Ok(FKDFAppClassifications.GetClassificationVisibleDimensions(new IExtDimension[] { new CExtDimension(dim) { DimActive = false }, visible.First(d => d.Id.Equals(dim.Id)) }, out visible));
					Assert.Equal(dim.Id, Assert.Single(visible).Id);
					List<IElement> elems;
					Ok(FKDFAppClassifications.GetAllElementsForDimension(dim, out elems));
					// The inactive Projekt C is left out.
					Assert.Equal(new[] { "Projekt A", "Projekt B" }, elems.Select(e => e.Title).ToArray());

					IKDFEmployee emp = Employee(n, "Jan");
					// Two records on Mon: 8:00 to 16:00 on project A, and 16:30 to 17:00 on
					// project B.
					var recs = new[] { Record(emp, Mon.AddHours(8), Mon.AddHours(16), dim.Id, proj[0]), Record(emp, Mon.AddHours(16).AddMinutes(30), Mon.AddHours(17), dim.Id, proj[1]) };
					foreach (var r in recs)
						Ok(FKDFAppClassifications.SaveRCPRecordWithClassifValues(r));
					// A record of the time clock, not classified yet
					int clock = Kd.Id("insert into kd.rcp (pracownik, data, we_czas, wy_czas, nieob) values (@p0, @p1, @p2, @p3, 0)", emp.Identifier.IntId, Mon.AddDays(1),
						FKDFDateTimeConverter.LiczbaMinut(Mon.AddDays(1).AddHours(8)), FKDFDateTimeConverter.LiczbaMinut(Mon.AddDays(1).AddHours(12)));
					IRCPClassifValues one;
					// Reading by the kd.rcp row id turns the stored minute counts back into times.
					// The record has no classification values yet, so Count is 0.
					Ok(FKDFAppClassifications.ReadRCPClassificationValues(new CIdentifier(clock), out one));
					Assert.Equal(new object[] { Mon.AddDays(1).AddHours(8), Mon.AddDays(1).AddHours(12), emp.Identifier.IntId, 0 },
						new object[] { one.RCP.Entry, one.RCP.Exit, one.RCP.Employee.Identifier.IntId, one.Count });
					// Classifying it adds the employee and the minutes from the stored record
					CClassifValues cv = new CClassifValues();
					// Only the project is set here; the assertions below show the employee and the
					// minutes being added when it is saved.
					cv[dim.Id] = proj[0];
					Ok(FKDFAppClassifications.SaveRCPClassificationValues(new CIdentifier(clock), cv));

					RCPClassifValuesSet set;
					Ok(FKDFAppClassifications.ReadRCPClassificationValues(emp.Identifier, Mon.AddDays(-1), Mon.AddDays(7), out set));
					// Worked: 8:00 to 16:00 is 480 minutes on A, 16:30 to 17:00 is 30 on B, and
					// 8:00 to 12:00 the next day is 240 on A. Indexing "AB" by the guid's position
					// in proj turns each guid into its letter.
					Assert.Equal(new[] { "480 A", "30 B", "240 A" }, set.OrderBy(r => r.RCP.Entry).Select(r => r[FKDFAppClassifications.Id_Dimension_Minutes] + " " + "AB"[Array.IndexOf(proj, r[dim.Id])]).ToArray());
					// Every record, the time clock one included, carries the employee's guid in
					// the employee dimension.
					Assert.All(set, r => Assert.Equal(emp.Identifier.GuidId, r[FKDFAppClassifications.Id_Dimension_Employee]));
					// One column per dimension in the classification's table, the record's Guid as the element
					Assert.Equal(proj[1], Kd.Sql("select \"" + FClasifications.DimColumnName(n) + "\" from cmn.\"" + FClasifications.GetClasificationTable(cls).TableName +
						"\" where " + FClasifications.ClasificationElementIdColumnName + " = @p0", recs[1].RCP.Identifier.GuidId));
					Ok(FKDFAppClassifications.ReadRCPClassificationValues(new[] { new CIdentifier(emp.Identifier.GuidId) }, null, Mon, Mon.AddDays(7), out set));
					// This call returns only the time clock record.
					Assert.Equal(clock, Assert.Single(set).RCP.Identifier.IntId);
					KDFDataSet.RCPDataTable dt;
					// These are raw RCP rows from the day before Mon up to Mon+1. The two rows of
					// Mon are counted; the time clock row dated Mon+1, which is the end bound, is
					// not.
					Ok(FKDFAppClassifications.ReadRCPRecords(emp.Identifier, Mon.AddDays(-1), Mon.AddDays(1), out dt));
					Assert.Equal(2, dt.Rows.Count);

					// Records equal on the visible dimensions are merged: their minutes add up
					List<string> titles;
					// Distinct titles of the project dimension over the week. Both projects
					// appear, in no set order, hence the sort.
					Ok(FKDFAppClassifications.GetRCPClassificationDimensionValues(emp.Identifier, dim.Id, Mon.AddDays(-1), Mon.AddDays(7),
						EValueToStringConversionMethod.standard, null, true, out titles));
					Assert.Equal(new[] { "Projekt A", "Projekt B" }, titles.OrderBy(t => t).ToArray());
					List<object> minutes;
					// Worked: the two project A records merge into 480 + 240 = 720, and project B
					// keeps its 30.
					Ok(FKDFAppClassifications.GetRCPClassificationDimensionValues(emp.Identifier, FKDFAppClassifications.Id_Dimension_Minutes, Mon.AddDays(-1), Mon.AddDays(7), true, out minutes));
					Assert.Equal(new object[] { 30, 720 }, minutes.OrderBy(m => m).ToArray());
				}
			}
			finally
			{
				using (new KDFSession().BehindLicence())
				{
					if (dim != null)
					{
						// The dimension is taken out of the definition before the dimension itself
						// is removed.
						Ok(SaveRCPDefinition(dim.Id, null));
						Ok(FDimensions.RemoveDimension(dim.Id));
					}
				}
				// These are plain SQL calls through Kd and run after the session has been
				// disposed.
				DropEmployees(n);
				Kd.DropElementKind(kind);
			}
		}

		[Fact]
		public void TheRcpClassificationIsMadeOnceOnLogonToACheckedDatabaseAndFoundAgainLater()
		{
			// On a database that fails the check nothing is made or found
			Kd.Sql("update kd.settings set type = -1 where usr = 0 and type = 1");
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Ok(FKDFAppClassifications.Initialize());
					// A failed check leaves the classification id null, while Initialize itself
					// still succeeds.
					Assert.Null(FKDFAppClassifications.Id_Classification_ZapisRCP);
				}
			}
			finally
			{
				Kd.Sql("update kd.settings set type = 1 where usr = 0 and type = -1");
			}
			IIdentifier[] ids = new IIdentifier[4];
			// Two logons: the first stores the four identifiers, and the second must see exactly
			// the same ones.
			for (int i = 0; i < 2; i++)
				using (new KDFSession().BehindLicence())
				{
					Ok(FKDFAppClassifications.Initialize());
					IIdentifier[] now = { FKDFAppClassifications.Id_ClassificationDef_ZapisRCP, FKDFAppClassifications.Id_Classification_ZapisRCP,
						FKDFAppClassifications.Id_Dimension_Employee, FKDFAppClassifications.Id_Dimension_Minutes };
					Assert.DoesNotContain(now, id => CIdentifier.IsNullOrEmpty(id));
					Assert.Equal(i == 0 ? now : ids, now);
					ids = now;
				}
			// Among the four fixed guids the tables hold one definition, one classification and
			// two dimensions, so the second logon created nothing new.
			Assert.Equal(new object[] { 1L, 1L, 2L }, new[] { "clasificationdefs", "clasifications", "dimensions" }.Select(t =>
				Kd.Sql("select count(*) from cmn." + t + " where guid in (@p0, @p1, @p2, @p3)", FKDFAppClassifications.Guid_ClassificationDef_ZapisRCP,
					FKDFAppClassifications.Guid_Classification_ZapisRCP, FKDFAppClassifications.Guid_Dimension_Employee, FKDFAppClassifications.Guid_Dimension_Minutes)).ToArray());
		}

		[Fact]
		public void RecordsEqualOnTheChosenDimensionsAreMergedByAddingTheirMinutes()
		{
			// Three dimensions built in memory with ids 1 to 3: p and q hold text, m holds
			// minutes. Nothing here touches the database.
			IExtDimension[] dims = Enumerable.Range(1, 3).Select(i => (IExtDimension)new CExtDimension(new CDimension { Id = new CIdentifier(i, Guid.NewGuid()), Symbol = "d" + i })).ToArray();
			IIdentifier p = dims[0].Id, q = dims[1].Id, m = dims[2].Id;
			CClasification icl = new CClasification { ClasificationDef = new CClasificationDef(new CIdentifier(1), "d", "d", "a", "a", Guid.Empty, dims) };
			// A factory, because merging changes the set and each scenario needs fresh rows.
			Func<RCPClassifValuesSet> set = () =>
			{
				RCPClassifValuesSet s = new RCPClassifValuesSet(icl);
				// Rows are (p, q, m). The last row has no q at all, which is not the same as an
				// equal q.
				object[][] rows = { new object[] { "x", "u", 60 }, new object[] { "x", "v", 30 }, new object[] { "x", "u", 15 }, new object[] { "y", "u", 10 }, new object[] { "x", null, 5 } };
				foreach (object[] r in rows)
				{
					// ElementId numbers the rows 1 to 5, each with a fresh guid, so no two rows
					// share an identity.
					CRCPClassifValues cv = new CRCPClassifValues { Classification = icl, ElementId = new CIdentifier(s.Count + 1, Guid.NewGuid()) };
					cv[p] = r[0];
					if (r[1] != null)
						cv[q] = r[1];
					cv[m] = r[2];
					s.Add(cv);
				}
				return s;
			};
			RCPClassifValuesSet a = set();
			// Worked: row 0 (x, u, 60) and row 2 (x, u, 15) agree on p and q. Row 1 (x, v, 30)
			// differs on q but agrees on p alone. The minutes 60 and 15 differ on m.
			Assert.True(a[0].DimensionsEqual(a[2], new IIdentifier[] { p, q }));
			Assert.False(a[0].DimensionsEqual(a[1], new IIdentifier[] { p, q }));
			Assert.True(a[0].DimensionsEqual(a[1], new IIdentifier[] { p }));
			Assert.False(a[0].DimensionsEqual(a[2], new IIdentifier[] { m }));
			// Rows 0, 1, 2 and 4 have p = x. Dimension 99 is set on no row, and the count of 4
			// shows it does not stop a match.
			Assert.Equal(4, a.GetMatching(a[0], new IIdentifier[] { p, new CIdentifier(99) }).Count);

			// Numbers add up, other values stay, a value missing here is taken over
			CClassifValues x = new CClassifValues { { p, "x" }, { m, 5 } }, y = new CClassifValues { { p, "y" }, { q, "v" }, { m, 7 } };
			// Worked: p stays "x" even though y has "y"; q is missing in x, so it takes "v"; m
			// becomes 5 + 7 = 12. The call returns true.
			Assert.True(x.MergeDimensions(y, p, q, m));
			Assert.Equal(new object[] { "x", "v", 12 }, new[] { x[p], x[q], x[m] });

			// Merging on p alone gives 60 + 30 + 15 + 5 = 110 for x and 10 for y.
			a.MergeByDimensionValues(new IIdentifier[] { p }, m);
			Assert.Equal(new[] { "x:110", "y:10" }, a.Select(r => r[p] + ":" + r[m]).OrderBy(s => s).ToArray());
			RCPClassifValuesSet b = set();
			// Merging on p and q gives xu 60 + 15 = 75, xv 30 and yu 10, while the row without q
			// stays on its own with 5. Ordinal sorting puts "x:5" first because ':' sorts before
			// letters.
			b.MergeByDimensionValues(new IIdentifier[] { p, q }, m);
			Assert.Equal(new[] { "x:5", "xu:75", "xv:30", "yu:10" },
				b.Select(r => (string)r[p] + (r.ContainsKey(q) ? r[q] : "") + ":" + r[m]).OrderBy(s => s, StringComparer.Ordinal).ToArray());
		}

		[Fact]
		public void SavingRecordsInsertsChangesAndDeletesThemWithTheirClassificationValues()
		{
			string n = Kd.Unique();
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Ok(FKDFAppClassifications.Initialize());
					IKDFEmployee emp = Employee(n, "Ewa");
					IIdentifier minutes = FKDFAppClassifications.Id_Dimension_Minutes;
					// Three saved records with no dimension value, one each on Mon, Mon+1 and
					// Mon+2.
					var kept = Record(emp, Mon.AddHours(7), Mon.AddHours(8), null, null);
					var changed = Record(emp, Mon.AddDays(1).AddHours(8), Mon.AddDays(1).AddHours(9), null, null);
					var deleted = Record(emp, Mon.AddDays(2).AddHours(8), Mon.AddDays(2).AddHours(10), null, null);
					foreach (var r in new[] { kept, changed, deleted })
						Ok(FKDFAppClassifications.SaveRCPRecordWithClassifValues(r));
					// A successful save leaves a record in NoChange.
					Assert.Equal(DataState.NoChange, kept.DataState);

					// Through the work card: a new, a changed and a deleted record; the unchanged one stays as it is
					var added = Record(emp, Mon.AddDays(3).AddHours(6), Mon.AddDays(3).AddHours(6).AddMinutes(45), null, null);
					((CKDFRcpEntry)changed.RCP).Exit = Mon.AddDays(1).AddHours(11);
					changed.DataState = DataState.Modified;
					deleted.DataState = DataState.Deleted;
					((CKDFRcpEntry)kept.RCP).Exit = Mon.AddHours(23);
					// kept's exit was moved to 23:00 but its state is still NoChange, and the read
					// below still shows 07:00-08:00. So DataState, not the changed value, decides
					// what is written.
					RCPClassifValuesSet all = new RCPClassifValuesSet(kept.Classification) { kept, changed, deleted, added };
					// The event list is empty, so only the RCP records are saved.
					Ok(FKDFKartaPracy.SaveKartaPracyRecords(new CKDFKartaPracyRecords(all, new List<IEmployeeEvent>())));

					RCPClassifValuesSet set;
					Ok(FKDFAppClassifications.ReadRCPClassificationValues(emp.Identifier, Mon.AddDays(-1), Mon.AddDays(7), out set));
					// Worked: kept 07:00-08:00 is 60, changed, now 08:00-11:00, is 180, and added
					// 06:00-06:45 is 45. The deleted record is gone.
					Assert.Equal(new[] { "07:00-08:00 60", "08:00-11:00 180", "06:00-06:45 45" },
						set.OrderBy(r => r.RCP.Entry).Select(r => r.RCP.Entry.ToString("HH:mm") + "-" + r.RCP.Exit.ToString("HH:mm") + " " + r[minutes]).ToArray());
					// Three rows remain in kd.rcp, and the deleted row's classification element is
					// gone as well.
					Assert.Equal(3L, Kd.Sql("select count(*) from kd.rcp where pracownik = @p0", emp.Identifier.IntId));
					bool exists;
					Ok(FClasifications.HasElement(FKDFAppClassifications.Id_Classification_ZapisRCP, deleted.RCP.Identifier, out exists));
					Assert.False(exists);

					// A deleted record without an identifier is refused
					var noId = Record(emp, Mon, Mon, null, null);
					// With no identifier to point at, the save returns an error result instead of
					// succeeding.
					noId.DataState = DataState.Deleted;
					Assert.True(FKDFAppClassifications.SaveRCPRecordWithClassifValues(noId).Error);
				}
			}
			finally
			{
				DropEmployees(n);
			}
		}

		[Fact]
		public void ADimensionUsedByHRParametersCannotBeRemovedNorDroppedFromTheRcpDefinition()
		{
			string n = Kd.Unique();
			// Stays 0 until the parameter row exists; the finally block deletes by it either way.
			int param = 0;
			CDimension dim = null;
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Ok(FKDFAppClassifications.Initialize());
					// A user dimension with no element kind.
					dim = Dimension(n, DimensionTypes.dotUser, 0);
					Ok(SaveRCPDefinition(null, dim));
					bool used;
					Ok(FKDFAppClassifications.IsDimensionUsedInKDF(dim.Id, out used));
					Assert.False(used);

					// A kd.skladniki row whose atrybut holds the dimension's int id makes the
					// dimension count as used.
					param = Kd.Id("insert into kd.skladniki (nazwa, atrybut) values (@p0, @p1)", n, dim.Id.IntId);
					Ok(FKDFAppClassifications.IsDimensionUsedInKDF(dim.Id, out used));
					Assert.True(used);
					// Dropping it from the RCP definition fails with a message that names the
					// dimension's symbol, n.
					IResult res = SaveRCPDefinition(dim.Id, null);
					Assert.Contains(res.Errors, e => e.Message == "Wymiar " + n + " jest używany w module kadrowym i nie może zostać usunięty.");
					// Removing the dimension itself fails with the same text, minus the name.
					res = FDimensions.RemoveDimension(dim.Id);
					Assert.Contains(res.Errors, e => e.Message == "Wymiar jest używany w module kadrowym i nie może zostać usunięty.");
					// A null dimension id gives an error result rather than an answer of false.
					Assert.True(FKDFAppClassifications.IsDimensionUsedInKDF(null, out used).Error);

					Kd.Sql("delete from kd.skladniki where id = @p0", param);
					// Once the parameter row is gone, both steps succeed.
					Ok(SaveRCPDefinition(dim.Id, null));
					Ok(FDimensions.RemoveDimension(dim.Id));
					// Cleared so the finally block does not try again on a dimension that is
					// already removed.
					dim = null;
				}
			}
			finally
			{
				Kd.Sql("delete from kd.skladniki where id = @p0", param);
				// Reached only when the dimension was not removed. It is taken out of the
				// definition and the result is ignored.
				if (dim != null)
					using (new KDFSession().BehindLicence())
						SaveRCPDefinition(dim.Id, null);
			}
		}

		[Fact]
		public void ValuesAreShownAsTextByTheConversionMethodOfTheirDimension()
		{
			int[] el;
			int kind = Kd.ElementKind(out el, new object[] { "Budowa", true }, new object[] { "Biuro", true });
			// The first element gets shortcut BUD, position 7 and two attributes, one of them
			// null. The second element gets position -1.
			Kd.Sql("update cmn.elements set shortcut = 'BUD', position = 7 where id = @p0; update cmn.elements set position = -1 where id = @p1; " +
				"insert into cmn.elementattributes (elementid, name, title, value) values (@p0, 'miasto', 'Miasto budowy', 'Gdańsk'), (@p0, 'pusty', 'Pusty', null)", el[0], el[1]);
			Guid[] g = el.Select(i => (Guid)Kd.Sql("select guid from cmn.elements where id = @p0", i)).ToArray();
			try
			{
				// Each case lists the value, the conversion method, the attribute name and the
				// expected text.
				var cases = new[]
				{
					Tuple.Create((object)480, EValueToStringConversionMethod.standard, (string)null, "480"),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemTitle, (string)null, "Budowa"),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemShortcut, (string)null, "BUD"),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemPosition, (string)null, "7"),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemPositionOrGuid, (string)null, "7"),
					Tuple.Create((object)g[1], EValueToStringConversionMethod.elemPositionOrGuid, (string)null, g[1].ToString()),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemAttributeValue, "miasto", "Gdańsk"),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemAttributeTitle, "miasto", "Miasto budowy"),
					Tuple.Create((object)g[0], EValueToStringConversionMethod.elemAttributeValue, "pusty", (string)null),
					Tuple.Create((object)"tekst", EValueToStringConversionMethod.elemTitle, (string)null, (string)null),
					Tuple.Create((object)Guid.NewGuid(), EValueToStringConversionMethod.elemTitle, (string)null, (string)null),
				};
				foreach (var c in cases)
				{
					string s;
					Ok(FKDFAppClassifications.GetValueAsString(c.Item1, c.Item2, c.Item3, out s));
					Assert.Equal(c.Item4, s);
				}
				IElement elem;
				Ok(FElements.GetElementByGuid(g[1], out elem));
				string t;
				// The overload that takes an IElement gives the same title as a lookup by guid.
				Ok(FKDFAppClassifications.GetValueAsString(elem, EValueToStringConversionMethod.elemTitle, null, out t));
				Assert.Equal("Biuro", t);

				// An application dimension with an element kind shows the element's title, every other one the value itself
				Func<DimensionTypes, int, IExtDimension> dim = (type, k) => new CExtDimension(new CDimension { DimType = CDimensionType.Get(type), ElementKind = k == 0 ? null : new CIdentifier(k) });
				var dims = new[]
				{
					Tuple.Create(dim(DimensionTypes.dotApplication, kind), EValueToStringConversionMethod.elemTitle, "Budowa"),
					Tuple.Create(dim(DimensionTypes.dotUser, kind), EValueToStringConversionMethod.standard, g[0].ToString()),
					Tuple.Create(dim(DimensionTypes.dotApplicationData, 0), EValueToStringConversionMethod.standard, g[0].ToString()),
				};
				foreach (var d in dims)
				{
					EValueToStringConversionMethod method;
					// Worked: only the application dimension with a kind gets elemTitle, so g[0]
					// reads Budowa. The user dimension with the same kind and the application-data
					// one without a kind give the guid's string.
					Ok(FKDFAppClassifications.GetDimensionValueAsStringConversionMethod(d.Item1, out method));
					Assert.Equal(d.Item2, method);
					Ok(FKDFAppClassifications.GetDimensionValueAsString(g[0], d.Item1, out t));
					Assert.Equal(d.Item3, t);
				}
			}
			finally
			{
				Kd.DropElementKind(kind);
			}
		}

		// Job 16

		[Fact]
		public void TheWorkCardReadsRecordsAndEventsSavesAnAbsenceAndGeneratesAndApprovesAbsences()
		{
			// Named so that they come first in their class: the generated absences are of the first absence type of the work card
			string n = "0" + Kd.Unique();
			// Three types share the prefix n. absence and work carry flagi2 16 and the third does
			// not, and the third is the one left out of the card's types below.
			int absence = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi1, flagi2) values (@p0, 512, 16)", n + " A nieobecność");
			int work = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi1, flagi2) values (@p0, -32768, 16)", n + " B praca");
			int other = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi1) values (@p0, 512)", n + " C poza kartą");
			// Types of the work card class, all of them visible to employees (9324)
			Kd.Sql("insert into kd.relacje (typ, id_owner, id_elem) values (5, 9320, @p0), (5, 9320, @p1), (5, 9320, @p2), (5, 9324, @p0), (5, 9324, @p1), (5, 9324, @p2)", absence, work, other);
			try
			{
				using (new KDFSession().BehindLicence())
				{
					List<IEventType> types;
					Ok(FKDFKartaPracy.GetKartaPracyEventTypes(out types));
					// Only absence and work are returned, in that order, since after the prefix
					// their names continue with A and B.
					Assert.Equal(new[] { absence, work }, types.Where(t => t.Name.StartsWith(n)).Select(t => t.Identifier.IntId).ToArray());
					IEventType absenceType = types.First(t => t.Identifier.IntId == absence), workType = types.First(t => t.Identifier.IntId == work);

					// Both employees have the surname n, so DropEmployees removes both.
					IKDFEmployee jan = Employee(n, "Jan"), ewa = Employee(n, "Ewa");
					Ok(FKDFKartaPracy.SaveRCPRecordWithClassifValues(Record(jan, Mon.AddHours(8), Mon.AddHours(16), null, null)));
					Ok(FKDFKartaPracy.SaveRCPRecordWithClassifValues(Record(ewa, Mon.AddHours(9), Mon.AddHours(15), null, null)));
					IEmployeeEvent ev;
					// Mon+1 gets a waiting absence and Mon+2 an accepted work event.
					Ok(FKDFEmployeeEvents.InsertEmployeeEvent(Guid.NewGuid(), out ev, jan, absenceType, EAbsenceStatus.Waiting, Mon.AddDays(1), Mon.AddDays(1)));
					Ok(FKDFEmployeeEvents.InsertEmployeeEvent(Guid.NewGuid(), out ev, jan, workType, EAbsenceStatus.Accepted, Mon.AddDays(2), Mon.AddDays(2)));

					IKDFKartaPracyRecords kpr;
					Ok(FKDFKartaPracy.GetKartaPracyRecords(jan.Identifier, Mon.AddDays(-1), Mon.AddDays(7), out kpr));
					// Sorted by date: the RCP record of Mon, then the absence on Mon+1, then the
					// work event on Mon+2.
					Assert.Equal(new[] { "RCP " + Mon.AddHours(8), "E" + absence, "E" + work },
						kpr.SortedByDate.Select(o => o is IRCPClassifValues ? "RCP " + ((IRCPClassifValues)o).RCP.Entry : "E" + ((IEmployeeEvent)o).EventType.Identifier.IntId).ToArray());
					IKDFKartaPracyRecords both;
					Ok(FKDFKartaPracy.GetKartaPracyRecords(new[] { jan, ewa }, Mon.AddDays(-1), Mon.AddDays(7), out both));
					// One call with both employees returns the records of each.
					Assert.Equal(new[] { "Ewa", "Jan" }, both.RCPClassifs.Select(r => r.RCP.Employee.FirstName).OrderBy(s => s).ToArray());

					// A changed absence of the card is saved with its new state
					Absence waiting = new Absence(kpr.EmployeeEvents.First(e => e.EventType.Identifier.IntId == absence));
					waiting.Status = EAbsenceStatus.Accepted;
					waiting.DataState = DataState.Modified;
					Ok(FKDFKartaPracy.SaveKartaPracyRecords(new CKDFKartaPracyRecords(new RCPClassifValuesSet(), new List<IEmployeeEvent> { waiting })));
					// After the save the state is Updated, and a fresh read shows the accepted
					// status.
					Assert.Equal(DataState.Updated, waiting.DataState);
					Ok(FKDFKartaPracy.GetKartaPracyRecords(jan.Identifier, Mon.AddDays(-1), Mon.AddDays(7), out kpr));
					Assert.Equal(EAbsenceStatus.Accepted, kpr.EmployeeEvents.First(e => e.EventType.Identifier.IntId == absence).Status);

					// Workdays without a record or event get a waiting absence; approving accepts them and fills the rest
					Func<string> absences = () =>
					{
						List<IEmployeeEvent> evs;
						Ok(FKDFEmployeeEvents.GetJobTimeOrAbsenceEmployeeEvents(out evs, new[] { jan }, null, null, null, null, Mon, Mon.AddDays(14)));
						// Each absence of the absence type, written as its day of month plus w for
						// waiting or a for accepted.
						return string.Join(",", evs.Where(e => e.EventType.Identifier.IntId == absence).OrderBy(e => e.BeginDate).Select(e => e.BeginDate.Day + (e.Status == EAbsenceStatus.Waiting ? "w" : "a")));
					};
					Ok(FKDFKartaPracy.GenerateKartaPracyAbsences(jan.Identifier, Mon, Mon.AddDays(5)));
					// Worked: 8 is Mon+1, the absence accepted above. Mon has an RCP record and
					// Mon+2 the work event, so only Mon+3 and Mon+4 (10 and 11) get waiting
					// absences.
					Assert.Equal("8a,10w,11w", absences());
					Ok(FKDFKartaPracy.GenerateKartaPracyAbsences(jan.Identifier, Mon, Mon.AddDays(5)));
					// A second run adds nothing, so days that already have an absence get no
					// duplicate.
					Assert.Equal("8a,10w,11w", absences());
					Ok(FKDFKartaPracy.ApproveKartaPracyDys(jan.Identifier, Mon, Mon.AddDays(8)));
					// Approving over Mon to Mon+8 accepts 10 and 11 and adds an accepted absence
					// on 14, which is Mon+7. Mon+5, Mon+6 and Mon+8 get none.
					Assert.Equal("8a,10a,11a,14a", absences());
				}
			}
			finally
			{
				DropEmployees(n);
				// Relations go before the definitions they point to.
				Kd.Sql("delete from kd.relacje where id_elem in (@p0, @p1, @p2); delete from kd.def_zdarzen where id in (@p0, @p1, @p2)", absence, work, other);
			}
		}
	}
}
