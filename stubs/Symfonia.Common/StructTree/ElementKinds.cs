// Stand-in for the host platform's element kinds, their operations and users' permissions on elements (Symfonia.Common), in cmn tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Symfonia.Common.Defs;
using Db = Symfonia.Common.StructTree.PlatformDb;

namespace Symfonia.Common.StructTree.Struct
{
	/// <summary>
	/// Rodzaj elementu struktury
	/// </summary>
	public interface IElementKind
	{
		IIdentifier Id { get; }
		string Shortcut { get; set; }
		string Name { get; set; }
		string Owner { get; set; }
	}

	[Serializable]
	public class CElementKind : IElementKind
	{
		public CElementKind()
		{
			Id = CIdentifier.Empty;
		}

		/// <summary>
		/// Kopia rodzaju (z własnym identyfikatorem)
		/// </summary>
		public CElementKind(IElementKind source) : this()
		{
			if (source != null)
			{
				Id = new CIdentifier(source.Id);
				Shortcut = source.Shortcut;
				Name = source.Name;
				Owner = source.Owner;
			}
		}

		public IIdentifier Id { get; set; }
		public string Shortcut { get; set; }
		public string Name { get; set; }
		public string Owner { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Usługa rodzajów elementów
	/// </summary>
	public static class FElementKind
	{
		public static IResult GetElementKindByGuid(Guid guid, out IElementKind elementKind)
		{
			return GetElementKind(new CIdentifier(guid), out elementKind);
		}

		/// <summary>
		/// Rodzaj o danym identyfikatorze (liczbą lub Guidem); null, gdy go nie ma.
		/// </summary>
		public static IResult GetElementKind(IIdentifier id, out IElementKind elementKind)
		{
			var result = CResult.New("FElementKind.GetElementKind");
			elementKind = null;
			try
			{
				var r = Db.Rows("select id, guid, shortcut, name, owner from cmn.elementkinds where id = @p0 or guid = @p1",
					id?.IntId ?? 0, id?.GuidId ?? Guid.Empty).FirstOrDefault();
				if (r != null)
					elementKind = new CElementKind { Id = new CIdentifier((int)r[0], (Guid)r[1]), Shortcut = (string)r[2], Name = (string)r[3], Owner = (string)r[4] };
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult NewElementKind(out IElementKind elementKind)
		{
			elementKind = new CElementKind { Id = new CIdentifier(Guid.NewGuid()) };
			return CResult.New("FElementKind.NewElementKind");
		}

		/// <summary>
		/// Zapisuje rodzaj (rozpoznany po Guidzie) i uzupełnia liczbę w jego identyfikatorze.
		/// </summary>
		public static IResult SaveElementKind(IElementKind elementKind)
		{
			var result = SCTParamsValidator.Validate("FElementKind.SaveElementKind",
				new CParamValidator("elementKind", elementKind, elementKind != null && elementKind.Id != null && elementKind.Id.GuidId != Guid.Empty));
			if (!result)
				return result;
			try
			{
				elementKind.Id.IntId = Convert.ToInt32(Db.Scalar(
					"insert into cmn.elementkinds (guid, shortcut, name, owner) values (@p0, @p1, @p2, @p3) " +
					"on conflict (guid) do update set shortcut = excluded.shortcut, name = excluded.name, owner = excluded.owner returning id",
					elementKind.Id.GuidId, elementKind.Shortcut, elementKind.Name, elementKind.Owner));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		internal static int KindIntId(IIdentifier kind)
		{
			if (kind == null)
				return 0;
			if (kind.IntId != 0)
				return kind.IntId;
			return Convert.ToInt32(Db.Scalar("select id from cmn.elementkinds where guid = @p0", kind.GuidId) ?? 0);
		}
	}

	/// <summary>
	/// Operacja wykonywana na elementach rodzaju
	/// </summary>
	public interface IOperation
	{
		IIdentifier Id { get; }
		string Name { get; set; }
		string Description { get; set; }
	}

	[Serializable]
	public class COperation : IOperation
	{
		public COperation(Guid guid, string name, string description)
			: this(new CIdentifier(guid), name, description)
		{
		}

		public COperation(IIdentifier id, string name, string description)
		{
			Id = id ?? CIdentifier.Empty;
			Name = name;
			Description = description;
		}

		public IIdentifier Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Usługa operacji rodzajów elementów
	/// </summary>
	public static class FEKOperations
	{
		public static IResult GetAllOperationsForElementKind(IIdentifier elementKind, out List<IOperation> operations)
		{
			var result = SCTParamsValidator.Validate("FEKOperations.GetAllOperationsForElementKind",
				new CParamValidator("elementKind", elementKind, !CIdentifier.IsNullOrEmpty(elementKind)));
			operations = null;
			if (!result)
				return result;
			try
			{
				operations = Db.Rows("select id, guid, name, description from cmn.operations where elementkindid = @p0 order by id", FElementKind.KindIntId(elementKind))
					.Select(r => (IOperation)new COperation(new CIdentifier((int)r[0], (Guid)r[1]), (string)r[2], (string)r[3])).ToList();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Dodaje operacje do rodzaju (istniejące o tym samym Guidzie zostają) i uzupełnia ich identyfikatory.
		/// </summary>
		public static IResult AddOperation(ICollection<IOperation> operations, IIdentifier elementKind)
		{
			var result = SCTParamsValidator.Validate("FEKOperations.AddOperation",
				new CParamValidator("operations", operations, operations != null),
				new CParamValidator("elementKind", elementKind, !CIdentifier.IsNullOrEmpty(elementKind)));
			if (!result)
				return result;
			try
			{
				int kind = FElementKind.KindIntId(elementKind);
				if (kind == 0)
					return Db.Fail(result, "Brak rodzaju elementu {0}", elementKind);
				foreach (var op in operations)
					op.Id.IntId = Convert.ToInt32(Db.Scalar(
						"insert into cmn.operations (guid, elementkindid, name, description) values (@p0, @p1, @p2, @p3) " +
						"on conflict (elementkindid, guid) do update set name = excluded.name, description = excluded.description returning id",
						op.Id.GuidId, kind, op.Name, op.Description));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}

	/// <summary>
	/// Usługa uprawnień użytkowników do elementów. Użytkownicy są rozpoznawani po Guidzie
	/// (albo po liczbie z cmn.users), elementy i operacje po liczbie lub Guidzie.
	/// </summary>
	public static class FPermissions
	{
		// @p0/@p1 użytkownicy, @p2/@p3 elementy, @p4/@p5 operacje (liczby/Guidy)
		private const string Users = "(select unnest(@p1::uuid[]) union select guid from cmn.users where id = any(@p0))";
		private const string Pairs = " from cmn.elements e join cmn.operations o on o.elementkindid = e.elementkindid ";
		private const string PairsWhere = " where (e.id = any(@p2) or e.guid = any(@p3)) and (o.id = any(@p4) or o.guid = any(@p5))";

		private static object[] Args(ICollection<IIdentifier> users, ICollection<IIdentifier> elements, ICollection<IIdentifier> operations)
		{
			return new object[] { Db.Ints(users), Db.Guids(users), Db.Ints(elements), Db.Guids(elements), Db.Ints(operations), Db.Guids(operations) };
		}

		public static IResult IsElementKindAlreadySecured(IIdentifier elementKind, out bool secured)
		{
			var result = CResult.New("FPermissions.IsElementKindAlreadySecured");
			secured = false;
			try
			{
				secured = Db.Scalar("select secured from cmn.elementkinds where id = @p0 or guid = @p1",
					elementKind?.IntId ?? 0, elementKind?.GuidId ?? Guid.Empty) as bool? ?? false;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Obejmuje rodzaj ochroną uprawnień i rejestruje jego operacje.
		/// </summary>
		public static IResult SecureElementKind(IIdentifier elementKind, string name, string description, ICollection<IOperation> operations)
		{
			var result = SCTParamsValidator.Validate("FPermissions.SecureElementKind",
				new CParamValidator("elementKind", elementKind, !CIdentifier.IsNullOrEmpty(elementKind)));
			if (!result)
				return result;
			try
			{
				if (Db.Exec("update cmn.elementkinds set secured = true, securedname = @p2, secureddescription = @p3 where id = @p0 or guid = @p1",
					elementKind.IntId, elementKind.GuidId, name, description) == 0)
					return Db.Fail(result, "Brak rodzaju elementu {0}", elementKind);
				if (operations != null && operations.Count > 0)
					result.Check(FEKOperations.AddOperation(operations, elementKind));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Nadaje użytkownikom operacje na elementach (tylko operacje rodzaju danego elementu).
		/// </summary>
		public static IResult GrantAccessToElement(ICollection<IIdentifier> users, ICollection<IIdentifier> elements, ICollection<IIdentifier> operations)
		{
			var result = SCTParamsValidator.Validate("FPermissions.GrantAccessToElement",
				new CParamValidator("users", users, users != null),
				new CParamValidator("elements", elements, elements != null),
				new CParamValidator("operations", operations, operations != null));
			if (!result)
				return result;
			try
			{
				Db.Exec("insert into cmn.permissions (userguid, elementid, operationid) select u.g, e.id, o.id" + Pairs + "cross join " + Users + " u(g)" +
					PairsWhere + " on conflict do nothing",
					Args(users, elements, operations));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Odbiera użytkownikom operacje na elementach; users albo operations równe null - wszyscy / wszystkie.
		/// </summary>
		public static IResult DenyAccessToElement(ICollection<IIdentifier> users, ICollection<IIdentifier> elements, ICollection<IIdentifier> operations)
		{
			var result = SCTParamsValidator.Validate("FPermissions.DenyAccessToElement",
				new CParamValidator("elements", elements, elements != null));
			if (!result)
				return result;
			try
			{
				var args = Args(users, elements, operations).Concat(new object[] { users == null, operations == null }).ToArray();
				Db.Exec("delete from cmn.permissions p using cmn.elements e where p.elementid = e.id and (e.id = any(@p2) or e.guid = any(@p3)) " +
					"and (@p6 or p.userguid in " + Users + ") " +
					"and (@p7 or p.operationid in (select id from cmn.operations where id = any(@p4) or guid = any(@p5)))", args);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// granted - użytkownik ma każdą z operacji na każdym z elementów (i jest co najmniej jedna para).
		/// </summary>
		public static IResult VerifyAccessToElements(IIdentifier user, ICollection<IIdentifier> elements, ICollection<IIdentifier> operations, out bool granted)
		{
			var result = SCTParamsValidator.Validate("FPermissions.VerifyAccessToElements",
				new CParamValidator("user", user, !CIdentifier.IsNullOrEmpty(user)),
				new CParamValidator("elements", elements, elements != null && elements.Count > 0),
				new CParamValidator("operations", operations, operations != null && operations.Count > 0));
			granted = false;
			if (!result)
				return result;
			try
			{
				granted = (bool)Db.Scalar("select exists (select 1" + Pairs + PairsWhere + ") and not exists (select 1" + Pairs + PairsWhere +
					" and not exists (select 1 from cmn.permissions p where p.elementid = e.id and p.operationid = o.id and p.userguid in " + Users + "))",
					Args(new[] { user }, elements, operations));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
