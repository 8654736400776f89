// Stand-in for the host platform's persons and employees (Symfonia.Common): cmn.persons and cmn.employees, with change events.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Persons;
using Db = Symfonia.Common.StructTree.PlatformDb;

namespace Symfonia.Common.Subjects
{
	/// <summary>
	/// Tabele typowane podmiotów (do zapytań warstwy dostępu do danych).
	/// </summary>
	[Serializable]
	public class DSSubjects : DataSet
	{
		public DSSubjects()
		{
			DataSetName = "DSSubjects";
			Tables.Add(new EmployeesDataTable());
		}

		public EmployeesDataTable Employees => (EmployeesDataTable)Tables["employees"];

		[Serializable]
		[DALExtendedProp(Namespace = Db.Schema)]
		public class EmployeesDataTable : DataTable
		{
			public EmployeesDataTable() : base("employees")
			{
				PrimaryKey = new[] { Columns.Add("id", typeof(int)) };
				Columns.Add("guid", typeof(Guid));
				Columns.Add("personguid", typeof(Guid));
			}

			protected override DataTable CreateInstance() => new EmployeesDataTable();

			public DataColumn IdColumn => Columns["id"];
			public DataColumn GuidColumn => Columns["guid"];
			public DataColumn PersonGuidColumn => Columns["personguid"];
		}
	}
}

namespace Symfonia.Common.Subjects.Persons
{
	/// <summary>
	/// Osoba
	/// </summary>
	public interface IPerson
	{
		IIdentifier Id { get; }
		string Firstname { get; set; }
		string Surname { get; set; }
		DateTime BirthDate { get; set; }
	}

	[Serializable]
	public class CPerson : IPerson, IDRInterpreter
	{
		public static readonly string ColumnsPrefixKey = "Person_ColumnsPrefixKey";

		public CPerson()
		{
			Id = CIdentifier.Empty;
		}

		public IIdentifier Id { get; set; }
		public string Firstname { get; set; }
		public string Surname { get; set; }
		public DateTime BirthDate { get; set; }

		public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
		{
			string p = Db.Prefix(columns, ColumnsPrefixKey);
			Id = new CIdentifier(Db.Get<int>(dbReader, p, "id"), Db.GetGuid(dbReader, p, "guid"));
			Firstname = Db.Get<string>(dbReader, p, "firstname");
			Surname = Db.Get<string>(dbReader, p, "surname");
			BirthDate = Db.Get(dbReader, p, "birthdate", DateTime.MinValue);
			return true;
		}

		public override string ToString()
		{
			return Firstname + " " + Surname;
		}
	}

	/// <summary>
	/// Zmiana danych osoby
	/// </summary>
	[Serializable]
	public class PersonChangedEventArgs : DataChangedEventArgs
	{
		public PersonChangedEventArgs(IIdentifier personId, DataChangeType changeType, RemoteNotificationInformation remoteNotification)
			: base(personId, changeType, remoteNotification)
		{
		}

		public IIdentifier PersonId => Id;
	}

	/// <summary>
	/// Usługa osób
	/// </summary>
	public static class FPersons
	{
		private const string Cols = "id, guid, firstname, surname, birthdate";

		public static event ResultEventHandler<PersonChangedEventArgs> PersonChanged;

		/// <summary>
		/// Osoby, których imię lub nazwisko zawiera phrase (null - wszystkie), według nazwiska.
		/// </summary>
		public static IResult GetPersons(out DREnumerable<CPerson> persons, string phrase)
		{
			var result = CResult.New("FPersons.GetPersons");
			persons = null;
			try
			{
				persons = new DREnumerable<CPerson>(Db.Reader("select " + Cols + " from cmn.persons where @p0::text is null or " +
					"position(lower(@p0::text) in lower(coalesce(firstname, '') || ' ' || coalesce(surname, ''))) > 0 order by surname, firstname, id",
					(object)phrase ?? DBNull.Value));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Osoba o identyfikatorze (liczbą lub Guidem); null, gdy jej nie ma.
		/// </summary>
		public static IResult GetPerson(IIdentifier id, out IPerson person)
		{
			var result = CResult.New("FPersons.GetPerson");
			person = null;
			try
			{
				if (!CIdentifier.IsNullOrEmpty(id))
					using (var de = new DREnumerable<CPerson>(Db.Reader("select " + Cols + " from cmn.persons where id = @p0 or guid = @p1", id.IntId, id.GuidId)))
						person = de.FirstOrDefault();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zapisuje osobę (rozpoznaną po Guidzie) i powiadamia subskrybentów PersonChanged.
		/// </summary>
		public static IResult SavePerson(IPerson person)
		{
			var result = SCTParamsValidator.Validate("FPersons.SavePerson",
				new CParamValidator("person", person, person != null && person.Id != null));
			if (!result)
				return result;
			try
			{
				if (person.Id.GuidId == Guid.Empty)
					person.Id.GuidId = Guid.NewGuid();
				bool exists = Db.Scalar("select id from cmn.persons where guid = @p0", person.Id.GuidId) != null;
				person.Id.IntId = Convert.ToInt32(Db.Scalar("insert into cmn.persons (guid, firstname, surname, birthdate) values (@p0, @p1, @p2, @p3) " +
					"on conflict (guid) do update set firstname = excluded.firstname, surname = excluded.surname, birthdate = excluded.birthdate returning id",
					person.Id.GuidId, person.Firstname, person.Surname, person.BirthDate == DateTime.MinValue ? (object)null : person.BirthDate));
				OnPersonChanged(new PersonChangedEventArgs(new CIdentifier(person.Id), exists ? DataChangeType.Modified : DataChangeType.Added, null), result);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static void OnPersonChanged(PersonChangedEventArgs args, CResult result)
		{
			var handler = PersonChanged;
			if (handler != null)
				foreach (ResultEventHandler<PersonChangedEventArgs> h in handler.GetInvocationList())
					result.Check(h(null, args));
		}
	}
}

namespace Symfonia.Common.Subjects.Employees
{
	/// <summary>
	/// Pracownik (zatrudnienie osoby)
	/// </summary>
	public interface IEmployee
	{
		IIdentifier Id { get; }
		IIdentifier PersonId { get; }
		IPerson Person { get; }
	}

	[Serializable]
	public class CEmployee : IEmployee
	{
		private IPerson m_Person;

		public IIdentifier Id { get; set; }
		public IIdentifier PersonId { get; set; }

		/// <summary>
		/// Osoba czytana przy pierwszym odczycie.
		/// </summary>
		public IPerson Person
		{
			get
			{
				if (m_Person == null && !CIdentifier.IsNullOrEmpty(PersonId))
					FPersons.GetPerson(PersonId, out m_Person);
				return m_Person;
			}
			set { m_Person = value; }
		}
	}

	/// <summary>
	/// Usługa pracowników
	/// </summary>
	public static class FEmployees
	{
		private static List<IEmployee> Read(string where, params object[] args)
		{
			return Db.Rows("select e.id, e.guid, e.personguid, p.id from cmn.employees e left join cmn.persons p on p.guid = e.personguid where " + where + " order by e.id", args)
				.Select(r => (IEmployee)new CEmployee { Id = new CIdentifier((int)r[0], (Guid)r[1]), PersonId = new CIdentifier(r[3] as int? ?? 0, (Guid)r[2]) }).ToList();
		}

		/// <summary>
		/// Pracownik o identyfikatorze (liczbą lub Guidem); null, gdy go nie ma.
		/// </summary>
		public static IResult GetEmployee(IIdentifier id, out IEmployee employee)
		{
			var result = CResult.New("FEmployees.GetEmployee");
			employee = null;
			try
			{
				if (!CIdentifier.IsNullOrEmpty(id))
					employee = Read("e.id = @p0 or e.guid = @p1", id.IntId, id.GuidId).FirstOrDefault();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Pracownicy danej osoby (lista pusta, gdy ich nie ma).
		/// </summary>
		public static IResult GetPersonEmployeesList(IIdentifier personId, out List<IEmployee> employees)
		{
			var result = CResult.New("FEmployees.GetPersonEmployeesList");
			employees = new List<IEmployee>();
			try
			{
				if (!CIdentifier.IsNullOrEmpty(personId))
					employees = Read("e.personguid = @p1 or p.id = @p0", personId.IntId, personId.GuidId);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
