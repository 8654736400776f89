// Stand-in for the host platform's dimensions (Symfonia.Common): dimension definitions in cmn.dimensions, with change vetoes.
using System;
using System.Collections.Generic;
using System.Linq;
using Symfonia.Common.Defs;
using Db = Symfonia.Common.StructTree.PlatformDb;

namespace Symfonia.Common.StructTree.Struct
{
	/// <summary>
	/// Rodzaj wymiaru
	/// </summary>
	public enum DimensionTypes
	{
		dotUser = 0,
		dotApplication = 1,
		dotApplicationData = 2
	}

	[Serializable]
	public class CDimensionType
	{
		private CDimensionType(DimensionTypes type)
		{
			DimType = type;
		}

		public DimensionTypes DimType { get; }

		public static CDimensionType Get(DimensionTypes type)
		{
			return new CDimensionType(type);
		}

		public override string ToString()
		{
			return DimType.ToString();
		}
	}

	/// <summary>
	/// Definicja wymiaru
	/// </summary>
	public interface IDimension
	{
		IIdentifier Id { get; }
		string Name { get; }
		string Symbol { get; }
		Type DimCLRType { get; }
		IIdentifier ElementKind { get; }
		CDimensionType DimType { get; }
	}

	/// <summary>
	/// Wymiar w definicji klasyfikacji
	/// </summary>
	public interface IExtDimension : IDimension
	{
		int DimOrder { get; set; }
		bool DimActive { get; set; }
	}

	[Serializable]
	public class CDimension : IDimension
	{
		public CDimension()
		{
			Id = CIdentifier.Empty;
			DimCLRType = typeof(string);
			DimType = CDimensionType.Get(DimensionTypes.dotUser);
		}

		public CDimension(IDimension source)
		{
			Id = new CIdentifier(source.Id);
			Name = source.Name;
			Symbol = source.Symbol;
			DimCLRType = source.DimCLRType;
			ElementKind = source.ElementKind;
			DimType = source.DimType;
		}

		public IIdentifier Id { get; set; }
		public string Name { get; set; }
		public string Symbol { get; set; }
		public Type DimCLRType { get; set; }
		public IIdentifier ElementKind { get; set; }
		public CDimensionType DimType { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	[Serializable]
	public class CExtDimension : CDimension, IExtDimension
	{
		public CExtDimension(IDimension source) : base(source)
		{
			DimActive = true;
		}

		public int DimOrder { get; set; }
		public bool DimActive { get; set; }
	}

	/// <summary>
	/// Wywoływany przed zmianą wymiaru; cancel wstrzymuje zmianę, resultMessage podaje przyczynę.
	/// </summary>
	public delegate void DimensionChangingHandler(IIdentifier dimension, DataChangeType changeType, out string resultMessage, ref bool cancel);

	/// <summary>
	/// Usługa wymiarów
	/// </summary>
	public static class FDimensions
	{
		private static readonly List<DimensionChangingHandler> s_Handlers = new List<DimensionChangingHandler>();

		internal const string Cols = "d.id, d.guid, d.name, d.symbol, d.clrtype, d.elementkindid, d.dimtype";

		internal static CDimension Make(object[] r)
		{
			return new CDimension
			{
				Id = new CIdentifier((int)r[0], (Guid)r[1]),
				Name = (string)r[2],
				Symbol = (string)r[3],
				DimCLRType = Type.GetType((string)r[4]) ?? typeof(string),
				ElementKind = r[5] == null ? null : new CIdentifier((int)r[5]),
				DimType = CDimensionType.Get((DimensionTypes)(int)r[6])
			};
		}

		public static IResult RegisterForChanges(DimensionChangingHandler handler)
		{
			lock (s_Handlers)
				if (handler != null && !s_Handlers.Contains(handler))
					s_Handlers.Add(handler);
			return CResult.New("FDimensions.RegisterForChanges");
		}

		public static IResult UnregisterForChanges(DimensionChangingHandler handler)
		{
			lock (s_Handlers)
				s_Handlers.Remove(handler);
			return CResult.New("FDimensions.UnregisterForChanges");
		}

		/// <summary>
		/// Pyta zarejestrowanych o zgodę na zmianę; pierwsza odmowa trafia do wyniku jako błąd.
		/// </summary>
		private static bool MayChange(IIdentifier dimension, DataChangeType changeType, CResult result)
		{
			DimensionChangingHandler[] handlers;
			lock (s_Handlers)
				handlers = s_Handlers.ToArray();
			foreach (var h in handlers)
			{
				string message;
				bool cancel = false;
				h(dimension, changeType, out message, ref cancel);
				if (cancel)
				{
					Db.Fail(result, message ?? "Zmiana wymiaru {0} została wstrzymana", dimension);
					return false;
				}
			}
			return true;
		}

		public static IResult GetDimension(IIdentifier id, out IDimension dimension)
		{
			var result = CResult.New("FDimensions.GetDimension");
			dimension = null;
			try
			{
				var r = Db.Rows("select " + Cols + " from cmn.dimensions d where d.id = @p0 or d.guid = @p1",
					id?.IntId ?? 0, id?.GuidId ?? Guid.Empty).FirstOrDefault();
				if (r != null)
					dimension = Make(r);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Identyfikator wymiaru o danym Guidzie; null, gdy go nie ma.
		/// </summary>
		public static IResult GetDimensionByGuid(Guid guid, out IIdentifier id)
		{
			var result = CResult.New("FDimensions.GetDimensionByGuid");
			id = null;
			try
			{
				object i = Db.Scalar("select id from cmn.dimensions where guid = @p0", guid);
				if (i != null)
					id = new CIdentifier((int)i, guid);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zapisuje wymiar (rozpoznany po Guidzie) i uzupełnia jego identyfikator.
		/// </summary>
		public static IResult Save(CDimension dimension)
		{
			var result = SCTParamsValidator.Validate("FDimensions.Save",
				new CParamValidator("dimension", dimension, dimension != null && !string.IsNullOrEmpty(dimension.Symbol)));
			if (!result)
				return result;
			try
			{
				if (dimension.Id == null || dimension.Id.GuidId == Guid.Empty)
					dimension.Id = new CIdentifier(dimension.Id?.IntId ?? 0, Guid.NewGuid());
				bool exists = Db.Scalar("select id from cmn.dimensions where guid = @p0", dimension.Id.GuidId) != null;
				if (!MayChange(dimension.Id, exists ? DataChangeType.dctUpdate : DataChangeType.dctInsert, result))
					return result;
				int kind = FElementKind.KindIntId(dimension.ElementKind);
				dimension.Id.IntId = Convert.ToInt32(Db.Scalar(
					"insert into cmn.dimensions (guid, name, symbol, clrtype, elementkindid, dimtype) values (@p0, @p1, @p2, @p3, @p4, @p5) " +
					"on conflict (guid) do update set name = excluded.name, symbol = excluded.symbol, clrtype = excluded.clrtype, " +
					"elementkindid = excluded.elementkindid, dimtype = excluded.dimtype returning id",
					dimension.Id.GuidId, dimension.Name, dimension.Symbol, (dimension.DimCLRType ?? typeof(string)).FullName,
					kind == 0 ? (object)null : kind, (int)(dimension.DimType?.DimType ?? DimensionTypes.dotUser)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Usuwa wymiar, o ile nikt nie wstrzyma zmiany i nie należy on do definicji klasyfikacji.
		/// Brak wymiaru nie jest błędem.
		/// </summary>
		public static IResult RemoveDimension(IIdentifier id)
		{
			var result = SCTParamsValidator.Validate("FDimensions.RemoveDimension",
				new CParamValidator("id", id, !CIdentifier.IsNullOrEmpty(id)));
			if (!result)
				return result;
			try
			{
				var r = Db.Rows("select id, guid from cmn.dimensions where id = @p0 or guid = @p1", id.IntId, id.GuidId).FirstOrDefault();
				if (r == null)
					return result;
				var full = new CIdentifier((int)r[0], (Guid)r[1]);
				if (!MayChange(full, DataChangeType.dctDelete, result))
					return result;
				if (Db.Scalar("select count(*) from cmn.clasificationdefdims where dimensionid = @p0", full.IntId) is long n && n > 0)
					return Db.Fail(result, "Wymiar {0} należy do definicji klasyfikacji", full);
				Db.Exec("delete from cmn.dimensions where id = @p0", full.IntId);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
