// Stand-in for the host platform's classifications (Symfonia.Common): definitions over dimensions and classifications
// whose values per element live in a table cmn.cls_<id> (elementid and one column per dimension).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Symfonia.Common.Clasifications;
using Symfonia.Common.Clasifications.Clasification;
using Symfonia.Common.Defs;
using Db = Symfonia.Common.StructTree.PlatformDb;

namespace Symfonia.Common.Clasifications
{
	/// <summary>
	/// Wywoływany przed zapisem definicji klasyfikacji; cancel wstrzymuje zapis, resultMessage podaje przyczynę.
	/// </summary>
	public delegate void ClasificationDefChangingHandler(Symfonia.Common.StructTree.Struct.IClasificationDef clasificationDef, out string resultMessage, ref bool cancel);
}

namespace Symfonia.Common.Clasifications.Clasification
{
	using Symfonia.Common.StructTree.Struct;

	[Serializable]
	public class CClasification : IClasification
	{
		public IIdentifier Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string MasterTable { get; set; }
		public string TableName { get; set; }
		public bool MultiValue { get; set; }
		public IClasificationDef ClasificationDef { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}

namespace Symfonia.Common.StructTree.Struct
{
	/// <summary>
	/// Definicja klasyfikacji: zestaw wymiarów
	/// </summary>
	public interface IClasificationDef
	{
		IIdentifier Id { get; }
		string Name { get; }
		string Description { get; }
		ICollection<IExtDimension> ExtDimensions { get; }
		ICollection<IIdentifier> Dimensions { get; }
	}

	[Serializable]
	public class CClasificationDef : IClasificationDef
	{
		public CClasificationDef(IIdentifier id, string name, string description, string application, string applicationName,
			Guid owner, ICollection<IExtDimension> extDimensions)
		{
			Id = id ?? CIdentifier.Empty;
			Name = name;
			Description = description;
			Application = application;
			ApplicationName = applicationName;
			Owner = owner;
			ExtDimensions = new List<IExtDimension>(extDimensions ?? new IExtDimension[0]);
		}

		public IIdentifier Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string Application { get; set; }
		public string ApplicationName { get; set; }
		public Guid Owner { get; set; }
		public ICollection<IExtDimension> ExtDimensions { get; }
		public ICollection<IIdentifier> Dimensions => ExtDimensions.Select(d => d.Id).ToList();

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Klasyfikacja elementów według definicji
	/// </summary>
	public interface IClasification
	{
		IIdentifier Id { get; }
		string Name { get; }
		string Description { get; }
		string TableName { get; }
		IClasificationDef ClasificationDef { get; }
	}

	/// <summary>
	/// Usługa klasyfikacji
	/// </summary>
	public static class FClasifications
	{
		public const string ClasificationElementIdColumnName = "elementid";

		private static readonly List<ClasificationDefChangingHandler> s_Handlers = new List<ClasificationDefChangingHandler>();

		/// <summary>
		/// Nazwa kolumny wymiaru o danym symbolu w tabeli klasyfikacji.
		/// </summary>
		public static string DimColumnName(string symbol)
		{
			var sb = new StringBuilder("dim_");
			foreach (char c in (symbol ?? "").ToLowerInvariant())
				sb.Append(char.IsLetterOrDigit(c) ? c : '_');
			return sb.ToString();
		}

		public static IResult Initialize()
		{
			return CResult.New("FClasifications.Initialize");
		}

		public static IResult RegisterForChanges(ClasificationDefChangingHandler handler)
		{
			lock (s_Handlers)
				if (handler != null && !s_Handlers.Contains(handler))
					s_Handlers.Add(handler);
			return CResult.New("FClasifications.RegisterForChanges");
		}

		public static IResult UnregisterForChanges(ClasificationDefChangingHandler handler)
		{
			lock (s_Handlers)
				s_Handlers.Remove(handler);
			return CResult.New("FClasifications.UnregisterForChanges");
		}

		private static string SqlType(Type t)
		{
			if (t == typeof(Guid)) return "uuid";
			if (t == typeof(int) || t == typeof(short)) return "integer";
			if (t == typeof(long)) return "bigint";
			if (t == typeof(decimal)) return "numeric";
			if (t == typeof(double) || t == typeof(float)) return "double precision";
			if (t == typeof(bool)) return "boolean";
			if (t == typeof(DateTime)) return "timestamp";
			return "text";
		}

		private static CClasificationDef LoadDef(IIdentifier id)
		{
			var r = Db.Rows("select id, guid, name, description, application, applicationname, ownerguid from cmn.clasificationdefs where id = @p0 or guid = @p1",
				id?.IntId ?? 0, id?.GuidId ?? Guid.Empty).FirstOrDefault();
			if (r == null)
				return null;
			var dims = Db.Rows("select " + FDimensions.Cols + ", dd.dimorder, dd.active from cmn.clasificationdefdims dd join cmn.dimensions d on d.id = dd.dimensionid " +
				"where dd.defid = @p0 order by dd.dimorder, d.id", (int)r[0])
				.Select(x => (IExtDimension)new CExtDimension(FDimensions.Make(x)) { DimOrder = (int)x[7], DimActive = (bool)x[8] }).ToList();
			return new CClasificationDef(new CIdentifier((int)r[0], (Guid)r[1]), (string)r[2], (string)r[3], (string)r[4], (string)r[5],
				r[6] as Guid? ?? Guid.Empty, dims);
		}

		private static CClasification LoadClasification(IIdentifier id)
		{
			var r = Db.Rows("select id, guid, name, description, mastertable, tablename, multivalue, defid from cmn.clasifications where id = @p0 or guid = @p1",
				id?.IntId ?? 0, id?.GuidId ?? Guid.Empty).FirstOrDefault();
			if (r == null)
				return null;
			return new CClasification
			{
				Id = new CIdentifier((int)r[0], (Guid)r[1]), Name = (string)r[2], Description = (string)r[3], MasterTable = (string)r[4],
				TableName = (string)r[5], MultiValue = (bool)r[6], ClasificationDef = LoadDef(new CIdentifier((int)r[7]))
			};
		}

		/// <summary>
		/// Dodaje brakujące kolumny wymiarów do tabel klasyfikacji definicji.
		/// </summary>
		private static void EnsureColumns(IClasificationDef def)
		{
			foreach (var r in Db.Rows("select tablename from cmn.clasifications where defid = @p0", def.Id.IntId))
				foreach (var d in def.ExtDimensions)
					Db.Exec("alter table cmn.\"" + r[0] + "\" add column if not exists \"" + DimColumnName(d.Symbol) + "\" " + SqlType(d.DimCLRType));
		}

		public static IResult GetClasificationDef(IIdentifier id, out IClasificationDef clasificationDef)
		{
			var result = CResult.New("FClasifications.GetClasificationDef");
			clasificationDef = null;
			try
			{
				clasificationDef = LoadDef(id);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zapisuje definicję (rozpoznaną po Guidzie) z jej wymiarami, o ile nikt nie wstrzyma zmiany.
		/// </summary>
		public static IResult SaveClasificationDef(IClasificationDef clasificationDef)
		{
			var result = SCTParamsValidator.Validate("FClasifications.SaveClasificationDef",
				new CParamValidator("clasificationDef", clasificationDef, clasificationDef != null && clasificationDef.Id != null));
			if (!result)
				return result;
			try
			{
				ClasificationDefChangingHandler[] handlers;
				lock (s_Handlers)
					handlers = s_Handlers.ToArray();
				foreach (var h in handlers)
				{
					string message;
					bool cancel = false;
					h(clasificationDef, out message, ref cancel);
					if (cancel)
						return Db.Fail(result, message ?? "Zmiana definicji klasyfikacji {0} została wstrzymana", clasificationDef.Name);
				}
				if (clasificationDef.Id.GuidId == Guid.Empty)
					clasificationDef.Id.GuidId = Guid.NewGuid();
				var cd = clasificationDef as CClasificationDef;
				int id = Convert.ToInt32(Db.Scalar(
					"insert into cmn.clasificationdefs (guid, name, description, application, applicationname, ownerguid) values (@p0, @p1, @p2, @p3, @p4, @p5) " +
					"on conflict (guid) do update set name = excluded.name, description = excluded.description returning id",
					clasificationDef.Id.GuidId, clasificationDef.Name, clasificationDef.Description, cd?.Application, cd?.ApplicationName, cd?.Owner));
				clasificationDef.Id.IntId = id;
				Db.Exec("delete from cmn.clasificationdefdims where defid = @p0", id);
				foreach (var d in clasificationDef.ExtDimensions)
				{
					IIdentifier dimId;
					if (d.Id.IntId == 0 && result.Check(FDimensions.GetDimensionByGuid(d.Id.GuidId, out dimId)) && dimId != null)
						d.Id.IntId = dimId.IntId;
					Db.Exec("insert into cmn.clasificationdefdims (defid, dimensionid, dimorder, active) values (@p0, @p1, @p2, @p3)",
						id, d.Id.IntId, d.DimOrder, d.DimActive);
				}
				EnsureColumns(clasificationDef);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Usuwa definicję; jej klasyfikacje (z tabelami) tylko gdy removeClasifications, inaczej są one błędem.
		/// </summary>
		public static IResult RemoveClasificationDef(IIdentifier id, bool removeClasifications)
		{
			var result = SCTParamsValidator.Validate("FClasifications.RemoveClasificationDef",
				new CParamValidator("id", id, !CIdentifier.IsNullOrEmpty(id)));
			if (!result)
				return result;
			try
			{
				var def = LoadDef(id);
				if (def == null)
					return result;
				var tables = Db.Rows("select tablename from cmn.clasifications where defid = @p0", def.Id.IntId);
				if (tables.Count > 0 && !removeClasifications)
					return Db.Fail(result, "Definicja klasyfikacji {0} ma klasyfikacje", def.Name);
				foreach (var t in tables)
					Db.Exec("drop table if exists cmn.\"" + t[0] + "\"");
				Db.Exec("delete from cmn.clasificationdefs where id = @p0", def.Id.IntId);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult GetClasification(IIdentifier id, out IClasification clasification)
		{
			var result = CResult.New("FClasifications.GetClasification");
			clasification = null;
			try
			{
				clasification = LoadClasification(id);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Dodaje klasyfikację według definicji wraz z jej tabelą wartości cmn.cls_&lt;id&gt;.
		/// </summary>
		public static IResult AddClasification(IIdentifier clasificationDefId, Guid guid, string name, string description,
			string masterTable, string masterTableTitle, bool multiValue, out IIdentifier id)
		{
			var result = SCTParamsValidator.Validate("FClasifications.AddClasification",
				new CParamValidator("clasificationDefId", clasificationDefId, !CIdentifier.IsNullOrEmpty(clasificationDefId)));
			id = null;
			if (!result)
				return result;
			try
			{
				var def = LoadDef(clasificationDefId);
				if (def == null)
					return Db.Fail(result, "Brak definicji klasyfikacji {0}", clasificationDefId);
				if (guid == Guid.Empty)
					guid = Guid.NewGuid();
				int i = Convert.ToInt32(Db.Scalar(
					"insert into cmn.clasifications (guid, defid, name, description, mastertable, mastertabletitle, multivalue) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6) returning id",
					guid, def.Id.IntId, name, description, masterTable, masterTableTitle, multiValue));
				string table = "cls_" + i;
				Db.Exec("create table if not exists cmn." + table + " (" + ClasificationElementIdColumnName + " uuid primary key)");
				Db.Exec("update cmn.clasifications set tablename = @p1 where id = @p0", i, table);
				EnsureColumns(def);
				id = new CIdentifier(i, guid);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Pusta tabela o kształcie tabeli wartości klasyfikacji (do zapytań warstwy dostępu do danych).
		/// </summary>
		public static DataTable GetClasificationTable(IIdentifier clasificationId)
		{
			var cl = LoadClasification(clasificationId);
			if (cl == null)
				throw new SCTException("Brak klasyfikacji {0}", clasificationId);
			var t = new DataTable(cl.TableName);
			t.ExtendedProperties["Namespace"] = Db.Schema;
			t.PrimaryKey = new[] { t.Columns.Add(ClasificationElementIdColumnName, typeof(Guid)) };
			foreach (var d in cl.ClasificationDef.ExtDimensions)
				if (!t.Columns.Contains(DimColumnName(d.Symbol)))
					t.Columns.Add(DimColumnName(d.Symbol), d.DimCLRType ?? typeof(string));
			return t;
		}

		private static CClasification Need(IIdentifier clasificationId)
		{
			var cl = LoadClasification(clasificationId);
			if (cl == null)
				throw new SCTException("Brak klasyfikacji {0}", clasificationId);
			return cl;
		}

		public static IResult HasElement(IIdentifier clasificationId, IIdentifier elementId, out bool exists)
		{
			var result = CResult.New("FClasifications.HasElement");
			exists = false;
			try
			{
				exists = Db.Scalar("select 1 from cmn.\"" + Need(clasificationId).TableName + "\" where " + ClasificationElementIdColumnName + " = @p0",
					elementId.GuidId) != null;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Wstawia (insert) albo zmienia (update) wartości wymiarów elementu; klucze to wymiary definicji.
		/// </summary>
		private static IResult Write(string name, IIdentifier clasificationId, IIdentifier elementId, IDictionary<IIdentifier, object> values, bool insert)
		{
			var result = SCTParamsValidator.Validate(name,
				new CParamValidator("elementId", elementId, elementId != null && elementId.GuidId != Guid.Empty),
				new CParamValidator("values", values, values != null));
			if (!result)
				return result;
			try
			{
				var cl = Need(clasificationId);
				var cols = new List<string>();
				var args = new List<object> { elementId.GuidId };
				foreach (var kv in values)
				{
					var dim = cl.ClasificationDef.ExtDimensions.FirstOrDefault(d => d.Id.Equals(kv.Key));
					if (dim == null)
						return Db.Fail(result, "Wymiar {0} nie należy do klasyfikacji {1}", kv.Key, cl.Name);
					cols.Add("\"" + DimColumnName(dim.Symbol) + "\"");
					args.Add(kv.Value);
				}
				string table = "cmn.\"" + cl.TableName + "\"";
				string sql = insert
					? "insert into " + table + " (" + string.Join("", cols.Select(c => c + ", ")) + ClasificationElementIdColumnName + ") values (" +
						string.Join("", cols.Select((c, i) => "@p" + (i + 1) + ", ")) + "@p0)"
					: "update " + table + " set " + (cols.Count == 0 ? ClasificationElementIdColumnName + " = @p0" : string.Join(", ", cols.Select((c, i) => c + " = @p" + (i + 1)))) +
						" where " + ClasificationElementIdColumnName + " = @p0";
				if (Db.Exec(sql, args.ToArray()) == 0)
					return Db.Fail(result, "Brak elementu {0} w klasyfikacji {1}", elementId, cl.Name);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult AddElement(IIdentifier clasificationId, IIdentifier elementId, IDictionary<IIdentifier, object> values)
		{
			return Write("FClasifications.AddElement", clasificationId, elementId, values, true);
		}

		public static IResult ModifyElement(IIdentifier clasificationId, IIdentifier elementId, IDictionary<IIdentifier, object> values)
		{
			return Write("FClasifications.ModifyElement", clasificationId, elementId, values, false);
		}

		/// <summary>
		/// Usuwa wartości elementu z klasyfikacji; brak elementu nie jest błędem.
		/// </summary>
		public static IResult RemoveElement(IIdentifier clasificationId, IIdentifier elementId)
		{
			var result = SCTParamsValidator.Validate("FClasifications.RemoveElement",
				new CParamValidator("elementId", elementId, elementId != null && elementId.GuidId != Guid.Empty));
			if (!result)
				return result;
			try
			{
				Db.Exec("delete from cmn.\"" + Need(clasificationId).TableName + "\" where " + ClasificationElementIdColumnName + " = @p0", elementId.GuidId);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
