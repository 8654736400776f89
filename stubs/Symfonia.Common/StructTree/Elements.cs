// Stand-in for the host platform's structure tree (Symfonia.Common): elements of element kinds with extended attributes, in cmn.elements.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Db = Symfonia.Common.StructTree.PlatformDb;

namespace Symfonia.Common.StructTree.Struct
{
	/// <summary>
	/// Atrybut rozszerzony elementu
	/// </summary>
	public interface IExAttribute
	{
		string Name { get; }
		string Title { get; }
		object Value { get; }
	}

	[Serializable]
	public class CExAttribute : IExAttribute
	{
		public CExAttribute(string name, string title, object value)
		{
			Name = name;
			Title = title;
			Value = value;
		}

		public string Name { get; set; }
		public string Title { get; set; }
		public object Value { get; set; }
	}

	/// <summary>
	/// Element struktury
	/// </summary>
	public interface IElement
	{
		IIdentifier Id { get; }
		IIdentifier ElementKind { get; set; }
		string Shortcut { get; set; }
		string Title { get; set; }
		int Position { get; set; }
		bool Active { get; set; }
		IList<IExAttribute> ExtendedAttributes { get; }
	}

	[Serializable]
	public class CElement : IElement, IDRInterpreter
	{
		public static readonly string ColumnsPrefixKey = "Element_ColumnsPrefixKey";

		private List<IExAttribute> m_Attributes;

		public CElement()
		{
			Id = CIdentifier.Empty;
			Active = true;
		}

		public IIdentifier Id { get; set; }
		public IIdentifier ElementKind { get; set; }
		public string Shortcut { get; set; }
		public string Title { get; set; }
		public int Position { get; set; }
		public bool Active { get; set; }

		/// <summary>
		/// Czytane z bazy przy pierwszym odczycie (własnym połączeniem, więc także w trakcie czytania readera).
		/// </summary>
		public IList<IExAttribute> ExtendedAttributes
		{
			get
			{
				if (m_Attributes == null)
				{
					m_Attributes = new List<IExAttribute>();
					if (Id != null && Id.IntId != 0)
						foreach (var r in Db.RowsOwn("select name, title, value from cmn.elementattributes where elementid = @p0 order by id", Id.IntId))
							m_Attributes.Add(new CExAttribute((string)r[0], (string)r[1], r[2]));
				}
				return m_Attributes;
			}
		}

		public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
		{
			string p = Db.Prefix(columns, ColumnsPrefixKey);
			Id = new CIdentifier(Db.Get<int>(dbReader, p, "id"), Db.GetGuid(dbReader, p, "guid"));
			ElementKind = new CIdentifier(Db.Get<int>(dbReader, p, "elementkindid"));
			Shortcut = Db.Get<string>(dbReader, p, "shortcut");
			Title = Db.Get<string>(dbReader, p, "title");
			Position = Db.Get<int>(dbReader, p, "position");
			Active = Db.Get(dbReader, p, "active", true);
			m_Attributes = null;
			return true;
		}

		public override string ToString()
		{
			return Shortcut;
		}
	}

	/// <summary>
	/// Opcje filtrowania elementów
	/// </summary>
	public class FilterOptions
	{
		/// <summary>true - tylko aktywne, false - tylko nieaktywne, null - wszystkie</summary>
		public bool? Active { get; set; }
	}

	/// <summary>
	/// Tabele typowane struktury (do zapytań warstwy dostępu do danych).
	/// </summary>
	[Serializable]
	public class DataSetStruct : DataSet
	{
		public DataSetStruct()
		{
			DataSetName = "DataSetStruct";
			Tables.Add(new ElementsDataTable());
		}

		public ElementsDataTable Elements => (ElementsDataTable)Tables["elements"];

		[Serializable]
		[DALExtendedProp(Namespace = Db.Schema)]
		public class ElementsDataTable : DataTable
		{
			public ElementsDataTable() : base("elements")
			{
				Columns.Add("id", typeof(int));
				Columns.Add("guid", typeof(Guid));
				Columns.Add("elementkindid", typeof(int));
				Columns.Add("shortcut", typeof(string));
				Columns.Add("title", typeof(string));
				Columns.Add("position", typeof(int));
				Columns.Add("active", typeof(bool));
				PrimaryKey = new[] { IdColumn };
			}

			protected override DataTable CreateInstance() => new ElementsDataTable();

			public DataColumn IdColumn => Columns["id"];
			public DataColumn GuidColumn => Columns["guid"];
			public DataColumn ElementKindIdColumn => Columns["elementkindid"];
			public DataColumn ShortcutColumn => Columns["shortcut"];
			public DataColumn TitleColumn => Columns["title"];
			public DataColumn PositionColumn => Columns["position"];
			public DataColumn ActiveColumn => Columns["active"];
		}
	}

	/// <summary>
	/// Usługa elementów struktury
	/// </summary>
	public static class FElements
	{
		private const string Cols = "e.id, e.guid, e.elementkindid, e.shortcut, e.title, e.position, e.active";
		// Rodzaj podany liczbą lub Guidem (elementy słowników mogą mieć rodzaj spoza cmn.elementkinds).
		private const string KindCond = "(e.elementkindid = @p0 or e.elementkindid in (select id from cmn.elementkinds where guid = @p1 and @p1 <> '00000000-0000-0000-0000-000000000000'))";

		private static IElement One(string where, params object[] args)
		{
			var r = Db.Rows("select " + Cols + " from cmn.elements e where " + where + " order by e.id limit 1", args).FirstOrDefault();
			return r == null ? null : new CElement
			{
				Id = new CIdentifier((int)r[0], (Guid)r[1]), ElementKind = new CIdentifier((int)r[2]), Shortcut = (string)r[3],
				Title = (string)r[4], Position = (int)r[5], Active = (bool)r[6]
			};
		}

		public static IResult GetElementByGuid(Guid guid, out IElement element)
		{
			var result = CResult.New("FElements.GetElementByGuid");
			element = null;
			try
			{
				element = One("e.guid = @p0", guid);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Element danego rodzaju o danym skrócie; null, gdy go nie ma.
		/// </summary>
		public static IResult GetElementByShortcut(string shortcut, IIdentifier elementKind, bool onlyActive, out IElement element)
		{
			var result = SCTParamsValidator.Validate("FElements.GetElementByShortcut",
				new CParamValidator("elementKind", elementKind, !CIdentifier.IsNullOrEmpty(elementKind)));
			element = null;
			if (!result)
				return result;
			try
			{
				element = One(KindCond + " and e.shortcut = @p2 and (e.active or not @p3)",
					elementKind.IntId, elementKind.GuidId, shortcut, onlyActive);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult GetElements(IIdentifier elementKind, out DREnumerable<CElement> elements)
		{
			return GetElements(out elements, elementKind, null, null, null, -1);
		}

		/// <summary>
		/// Elementy rodzaju; onlyActive pomija nieaktywne.
		/// </summary>
		public static IResult GetElements(IIdentifier elementKind, bool onlyActive, out DREnumerable<CElement> elements)
		{
			return GetElements(out elements, elementKind, null, null, null, -1, onlyActive ? new FilterOptions { Active = true } : null);
		}

		/// <summary>
		/// Elementy rodzaju przez warstwę dostępu do danych, z dodatkowymi złączeniami, porządkiem i warunkami
		/// na tabeli DataSetStruct.ElementsDataTable; rowsLimit &lt;= 0 - bez ograniczenia.
		/// </summary>
		public static IResult GetElements(out DREnumerable<CElement> elements, IIdentifier elementKind,
			ICollection<IJoinCriteria> joins, ICollection<IOrderedCol> orders, ICollection<ICondition> conditions,
			int rowsLimit, FilterOptions filterOptions = null)
		{
			var result = SCTParamsValidator.Validate("FElements.GetElements",
				new CParamValidator("elementKind", elementKind, elementKind != null));
			elements = null;
			if (!result)
				return result;
			try
			{
				if ((joins == null || joins.Count == 0) && (orders == null || orders.Count == 0) && (conditions == null || conditions.Count == 0))
				{
					bool? active = filterOptions?.Active;
					string sql = "select " + Cols + " from cmn.elements e where " + KindCond
						+ (active.HasValue ? " and e.active = @p2" : "") + " order by e.position, e.id"
						+ (rowsLimit > 0 ? " limit " + rowsLimit : "");
					elements = new DREnumerable<CElement>(Db.Reader(sql, elementKind.IntId, elementKind.GuidId, active ?? true));
					return result;
				}
				elements = GetElementsDAL(elementKind, joins, orders, conditions, rowsLimit, filterOptions, result);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult NewElement(out IElement element)
		{
			element = new CElement { Id = new CIdentifier(Guid.NewGuid()) };
			return CResult.New("FElements.NewElement");
		}

		/// <summary>
		/// Zapisuje element (nowy lub istniejący, rozpoznany po Guidzie) i uzupełnia jego identyfikator.
		/// </summary>
		public static IResult SaveElement(IElement element)
		{
			var result = SCTParamsValidator.Validate("FElements.SaveElement",
				new CParamValidator("element", element, element != null && element.Id != null && !CIdentifier.IsNullOrEmpty(element.ElementKind)));
			if (!result)
				return result;
			try
			{
				if (element.Id.GuidId == Guid.Empty)
				{
					var g = Db.Scalar("select guid from cmn.elements where id = @p0", element.Id.IntId);
					element.Id.GuidId = g is Guid ? (Guid)g : Guid.NewGuid();
				}
				int kind = element.ElementKind.IntId;
				if (kind == 0)
					kind = Convert.ToInt32(Db.Scalar("select id from cmn.elementkinds where guid = @p0", element.ElementKind.GuidId) ?? 0);
				if (kind == 0)
					return Db.Fail(result, "Brak rodzaju elementu {0}", element.ElementKind);
				element.Id.IntId = Convert.ToInt32(Db.Scalar(
					"insert into cmn.elements (guid, elementkindid, shortcut, title, position, active) values (@p0, @p1, @p2, @p3, @p4, @p5) " +
					"on conflict (guid) do update set elementkindid = excluded.elementkindid, shortcut = excluded.shortcut, title = excluded.title, " +
					"position = excluded.position, active = excluded.active returning id",
					element.Id.GuidId, kind, element.Shortcut, element.Title, element.Position, element.Active));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Usuwa element wraz z jego atrybutami i uprawnieniami.
		/// </summary>
		public static IResult RemoveElement(IIdentifier id)
		{
			var result = SCTParamsValidator.Validate("FElements.RemoveElement",
				new CParamValidator("id", id, !CIdentifier.IsNullOrEmpty(id)));
			if (!result)
				return result;
			try
			{
				Db.Exec("delete from cmn.elements where id = @p0 or guid = @p1", id.IntId, id.GuidId);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static DREnumerable<CElement> GetElementsDAL(IIdentifier elementKind, ICollection<IJoinCriteria> joins,
			ICollection<IOrderedCol> orders, ICollection<ICondition> conditions, int rowsLimit, FilterOptions filterOptions, CResult result)
		{
			var t = new DataSetStruct.ElementsDataTable();
			var conds = new List<ICondition> { new CCondition(t.ElementKindIdColumn, FElementKind.KindIntId(elementKind)) };
			if (filterOptions?.Active != null)
				conds.Add(new CCondition(t.ActiveColumn, filterOptions.Active.Value));
			if (conditions != null)
				conds.AddRange(conditions);
			if (orders == null || orders.Count == 0)
				orders = new IOrderedCol[] { new COrderedCol(t, t.PositionColumn, SSOrder.Asc), new COrderedCol(t, t.IdColumn, SSOrder.Asc) };
			var rq = new CDALRequest(t, null, CDALRequest.GetResCols(t), joins, conds, orders, null, null, ResultSetModifiers.HasPrimary);
			rq.RowsToRetrieve = rowsLimit;
			IDALResult dalres = DALFExec.ExecuteCmd(rq);
			return result.Check(dalres) ? new DREnumerable<CElement>(dalres.DataReader) : null;
		}
	}
}
