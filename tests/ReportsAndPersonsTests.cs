/*
 * Integration tests against a live database for FKDFReports and HRPersonsService. Each test
 * inserts its own rows, tagged with a unique name from Kd.Unique, then exercises the services
 * inside a KDFSession behind the licence. A finally block deletes those rows, so a failed
 * assertion still cleans up. Reports creates report rows, Names narrows a listing to one test's
 * rows, and DropReports removes reports and their elements by prefix. Inside the tests, a report
 * must be secured before it has elements, grants or a place in the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	public class ReportsAndPersonsTests
	{
		/// <summary>
		/// Sends each service result through KDFSession.Ok, the same check StartTests uses.
		/// </summary>
		private static void Ok(IResult res)
		{
			KDFSession.Ok(res);
		}

		/// <summary>Reports of BASPROG named n + suffix (shortcut, or only the full name when the suffix starts with '-')</summary>
		private static IKDFReport[] Reports(string n, params string[] suffixes)
		{
			// Each suffix inserts one kd.basprog row with idcomp 0. For a suffix starting with
			// '-', n + s is stored only as nazwa. Otherwise nazwa is 'Raport' and n + s is skrot.
			// The returned id becomes the report identifier and n + s its name; with n "X" and
			// suffixes "A", "-C", this gives XA as a shortcut and X-C as a name only.
			return suffixes.Select(s => (IKDFReport)new CKDFReport(new CIdentifier(s.StartsWith("-")
				? Kd.Id("insert into kd.basprog (nazwa, idcomp) values (@p0, 0)", n + s)
				: Kd.Id("insert into kd.basprog (nazwa, skrot, idcomp) values ('Raport', @p0, 0)", n + s)), n + s)).ToArray();
		}

		private static void DropReports(string n)
		{
			// The pattern n + "%" matches every shortcut or name with this test's prefix, so
			// elements made by securing are removed along with the reports.
			Kd.Sql("delete from cmn.elements where shortcut like @p0; delete from kd.basprog where skrot like @p0 or nazwa like @p0", n + "%");
		}

		private static string[] Names(DREnumerable<CKDFReport> reports, string n)
		{
			// The enumerable is disposed after one pass. Only names starting with n are kept,
			// which ignores other rows. Ordinal sorting puts '-' before letters, which is why n +
			// "-C" comes first below.
			using (reports)
				return reports.Select(r => r.Name).Where(x => x.StartsWith(n)).OrderBy(x => x, StringComparer.Ordinal).ToArray();
		}

		// Job 18

		[Fact]
		public void ReportsAreListedAllOrByNameAndSharedOnlyOnceSecured()
		{
			string n = Kd.Unique();
			// r[0] is A, r[1] is B and r[2] is -C, which is stored by name only.
			IKDFReport[] r = Reports(n, "A", "B", "-C");
			try
			{
				using (new KDFSession().BehindLicence())
				{
					DREnumerable<CKDFReport> list;
					// A null filter lists every report, including the one without a shortcut.
					Ok(FKDFReports.GetKDFReports(out list, null));
					Assert.Equal(new[] { n + "-C", n + "A", n + "B" }, Names(list, n));
					// A pattern ending in % narrows the list to B alone.
					Ok(FKDFReports.GetKDFReports(out list, n + "B%"));
					Assert.Equal(new[] { n + "B" }, Names(list, n));

					// A report never secured is not shared.
					Ok(FKDFReports.GetSharedKDFReports(out list));
					Assert.Empty(Names(list, n));
					// Securing B alone is what puts it in the shared list.
					Ok(FKDFReports.SecureKDFReports(new[] { r[1] }));
					Ok(FKDFReports.GetSharedKDFReports(out list));
					Assert.Equal(new[] { n + "B" }, Names(list, n));
				}
			}
			finally
			{
				DropReports(n);
			}
		}

		// Job 20

		[Fact]
		public void SecuredReportsGetElementsAndAUsersAccessIsGrantedVerifiedAndDenied()
		{
			string n = Kd.Unique();
			IKDFReport[] r = Reports(n, "A", "B", "C");
			Guid user = Guid.NewGuid();
			// The user's guid is the grantee identifier below, and the finally block removes this
			// row and its permissions.
			int userId = Kd.Id("insert into cmn.users (guid, login) values (@p0, @p1)", user, n);
			try
			{
				using (new KDFSession().BehindLicence())
				{
					// The element kind and its four operations are made once and found again.
					Ok(FKDFReports.Initialize());
					IElementKind kind = FKDFReports.KDFReportsElementKind;
					Assert.Equal(FKDFReports.KDFReports_ElementKind_Name, kind.Name);
					List<IOperation> ops;
					Ok(FKDFReports.GetKDFReportsElementKindOperations(out ops));
					Assert.Equal(new[] { FKDFReports.OperationName_ExecuteReport_For_Myself, FKDFReports.OperationName_ExecuteReport_For_Subordinates,
						FKDFReports.OperationName_ExecuteReport_For_Subsidiary_Cells, FKDFReports.OperationName_ExecuteReport_For_All }, ops.Select(o => o.Name).ToArray());
					Assert.Equal(ops[3].Id.IntId, FKDFReports.OperationId_ExecuteReport_For_All.IntId);
					// Deinitialize keeps the kind, and the counts below show that one element kind
					// and four operations exist. Kd.Sql returns each count as a long here.
					Ok(FKDFReports.Deinitialize());
					Assert.Equal(kind.Id.IntId, FKDFReports.KDFReportsElementKind.Id.IntId);
					Assert.Equal(new object[] { 1L, 4L }, new[] { Kd.Sql("select count(*) from cmn.elementkinds where guid = @p0", kind.Id.GuidId),
						Kd.Sql("select count(*) from cmn.operations where elementkindid = @p0", kind.Id.IntId) });

					Ok(FKDFReports.SecureKDFReports(new[] { r[0], r[1] }));
					// Securing A a second time adds no element, so the three reports below yield
					// two ids.
					Ok(FKDFReports.SecureKDFReports(new[] { r[0] }));
					List<IIdentifier> ids;
					Ok(FKDFReports.GetKDFReportsElements(out ids, r));
					Assert.Equal(2, ids.Count);
					DREnumerable<CElement> elements;
					Ok(FKDFReports.GetKDFReportsElements(out elements));
					using (elements)
						Assert.Equal(new[] { n + "A", n + "B" }, elements.Select(e => e.Shortcut).Where(s => s.StartsWith(n)).ToArray());

					// Grant, verify, deny after grant.
					var me = new CIdentifier(user);
					// Reads the access flag for this user, failing the test if the call itself
					// errors.
					Func<IKDFReport, IIdentifier, bool> granted = (rep, op) =>
					{
						bool g;
						Ok(FKDFReports.VerifyAccessToReport(rep, op, me, out g));
						return g;
					};
					Ok(FKDFReports.GrantAccessToReports(new[] { r[0], r[1] }, new[] { FKDFReports.OperationId_ExecuteReport_For_Myself }, new IIdentifier[] { me }));
					Assert.True(granted(r[0], FKDFReports.OperationId_ExecuteReport_For_Myself));
					// A grant covers only the operation named in it, not ExecuteReport_For_All.
					Assert.False(granted(r[0], FKDFReports.OperationId_ExecuteReport_For_All));
					Ok(FKDFReports.DenyAccessToReports(new[] { r[0] }, new[] { FKDFReports.OperationId_ExecuteReport_For_Myself }, new IIdentifier[] { me }));
					Assert.False(granted(r[0], FKDFReports.OperationId_ExecuteReport_For_Myself));
					// Denying on A leaves the grant on B intact.
					Assert.True(granted(r[1], FKDFReports.OperationId_ExecuteReport_For_Myself));

					// A report never secured has no access to check.
					bool none;
					// An unsecured report gives an error result rather than false, so it is not
					// passed through Ok.
					IResult res = FKDFReports.VerifyAccessToReport(r[2], FKDFReports.OperationId_ExecuteReport_For_Myself, me, out none);
					Assert.True(res.Error);
					Assert.Contains(res.Errors, e => e.Message.Contains("nie został zabezpieczony"));

					// Renaming a shared report moves its element and the rights with it.
					Ok(FKDFReports.ChangeSharedMZZReportName(n + "B", n + "D"));
					// A report with a null identifier is looked up by name, so the rights are
					// found under the new name D.
					Assert.True(granted(new CKDFReport(null, n + "D"), FKDFReports.OperationId_ExecuteReport_For_Myself));
					Ok(FKDFReports.GetKDFReportsElements(out ids, new[] { r[1] }));
					// r[1] still carries the name B, which no longer has an element.
					Assert.Empty(ids);

					// Unsecuring removes the elements and their rights.
					Ok(FKDFReports.UnsecureKDFReports(new[] { r[0], new CKDFReport(null, n + "D") }));
					Ok(FKDFReports.GetKDFReportsElements(out ids, r));
					Assert.Empty(ids);
					// Unsecuring also deletes the permissions rows for this user.
					Assert.Equal(0L, Kd.Sql("select count(*) from cmn.permissions where userguid = @p0", user));
				}
			}
			finally
			{
				DropReports(n);
				Kd.Sql("delete from cmn.permissions where userguid = @p0; delete from cmn.users where id = @p1", user, userId);
			}
		}

		// Job 21

		[Fact]
		public void PersonsAreListedWithTheirKDFEmployees()
		{
			string n = Kd.Unique();
			Guid kdf = Guid.NewGuid(), anna = Guid.NewGuid(), jan = Guid.NewGuid();
			// A vv_pracownicy row whose guid kdf is later used as the cmn.employees guid, which
			// links it to Anna.
			int employee = Kd.Id("insert into kd.vv_pracownicy (guid, idcore, nazwisko, imie1, etat) values (@p0, 5, @p1, 'Anna', true)", kdf, n);
			// Both persons share surname n, and only Anna gets an employee row.
			Kd.Sql("insert into cmn.persons (guid, firstname, surname) values (@p0, 'Anna', @p2), (@p1, 'Jan', @p2); insert into cmn.employees (guid, personguid) values (@p3, @p0)",
				anna, jan, n, kdf);
			try
			{
				using (new KDFSession().BehindLicence())
				{
					Ok(HRPersonsService.Initialize());
					List<IHRPerson> persons;
					Ok(HRPersonsService.GetPersons(out persons));
					IHRPerson[] mine = persons.Where(p => p.LastName == n).ToArray();
					// Anna comes before Jan, so mine[0] is Anna and mine[1] is Jan.
					Assert.Equal(new[] { "Anna", "Jan" }, mine.Select(p => p.FirstName).ToArray());
					// The employee identifier resolves to the vv_pracownicy id, found through the
					// shared guid kdf.
					Assert.Equal(employee, mine[0].Employee.Identifier.IntId);
					// A person without an employee has none.
					Assert.Null(mine[1].Employee);

					IHRPerson one;
					Ok(HRPersonsService.GetPerson(out one, new CIdentifier(anna)));
					Assert.Equal(mine[0].Identifier.IntId, one.Identifier.IntId);
					Assert.Equal(employee, one.Employee.Identifier.IntId);
					IKDFEmployee e;
					// Jan has no employee, so the call succeeds and returns null.
					Ok(HRPersonsService.GetEmployeePerson(out e, new CIdentifier(jan)));
					Assert.Null(e);

					// An unknown person is not found.
					Ok(HRPersonsService.GetPerson(out one, new CIdentifier(Guid.NewGuid())));
					Assert.Null(one);
					Ok(HRPersonsService.GetEmployeePerson(out e, new CIdentifier(Guid.NewGuid())));
					Assert.Null(e);
					Ok(HRPersonsService.Deinitialize());
				}
			}
			finally
			{
				Kd.Sql("delete from cmn.employees where guid = @p0; delete from cmn.persons where surname = @p1; delete from kd.vv_pracownicy where id = @p2", kdf, n, employee);
			}
		}
	}
}
