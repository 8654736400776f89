// Stand-in for the host platform's data-access request parts (Symfonia.Common.DAL): result columns, joins,
// conditions, order, aggregates, update items and parameters from which CSqlBuilder writes PostgreSQL SQL.
using System;
using System.Collections.Generic;
using System.Data;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Operacja warunku (kilka nazw dla tej samej operacji, tak jak używają ich wywołujący)
	/// </summary>
	public enum SSOperationType
	{
		Equal = 0, eq = Equal,
		NotEqual, notEq = NotEqual,
		Bigger, otGreater = Bigger,
		BiggerOrEqual,
		Smaller, otLess = Smaller,
		SmallerOrEqual,
		In, otIn = In,
		NotIn,
		Like,
		NotLike,
		IsNull,
		IsNotNull
	}
}

namespace Symfonia.Common.DAL
{
	using Symfonia.Common.Defs;

	/// <summary>Rodzaj złączenia</summary>
	public enum SSJoinType
	{
		Inner = 0, Internal = Inner,
		LeftOuter, jtLeft = LeftOuter,
		RightOuter,
		FullOuter,
		/// <summary>Złączenie krzyżowe; z parą kolumn działa jak złączenie wewnętrzne</summary>
		Cross, jtCross = Cross
	}

	/// <summary>Sposób łączenia warunku z poprzednimi warunkami</summary>
	public enum SSLogic
	{
		And = 0,
		Or
	}

	/// <summary>Kierunek sortowania</summary>
	public enum SSOrder
	{
		Asc = 0,
		Desc
	}

	/// <summary>Rodzaj wyrażenia nałożonego na kolumnę warunku</summary>
	public enum ExpressionType
	{
		/// <summary>Kolumna jako liczba bitowo iloczynowana z wartością wyrażenia (kolumna &amp; wartość)</summary>
		Identifier = 0
	}

	/// <summary>Modyfikatory zbioru wyniku. Bez modyfikatorów (None) wynik trafia do tabel (ResultDataSet), z nimi do czytnika (DataReader).</summary>
	[Flags]
	public enum ResultSetModifiers
	{
		None = 0,
		TopOne = 1,
		HasPrimary = 2,
		CreateNoParameters = 4,
		IgnoreParameters = 8,
		EmptyEnumerateResultSet = 16,
		ReturnsOneResultSetV = 32,
		ND = 64
	}

	public interface IResultColumn
	{
		DataTable Table { get; }
		DataColumn Column { get; }
		string Alias { get; set; }
	}

	public class CResultColumn : IResultColumn
	{
		public CResultColumn(DataColumn column) : this(column, null) { }
		public CResultColumn(DataColumn column, string alias)
		{
			Column = column;
			Alias = alias;
		}
		public DataTable Table { get { return Column.Table; } }
		public DataColumn Column { get; private set; }
		public string Alias { get; set; }
	}

	public interface IOrderedCol
	{
		DataTable Table { get; }
		DataColumn Column { get; }
		SSOrder Order { get; }
	}

	public class COrderedCol : IOrderedCol
	{
		public COrderedCol(DataTable table, DataColumn column, SSOrder order)
		{
			Table = table ?? column.Table;
			Column = column;
			Order = order;
		}
		public DataTable Table { get; private set; }
		public DataColumn Column { get; private set; }
		public SSOrder Order { get; private set; }
	}

	/// <summary>Funkcja agregująca na kolumnie (np. "count", "sum", "max")</summary>
	public interface IAggregate
	{
		DataColumn Column { get; }
		string Function { get; }
		string Alias { get; }
	}

	public class CAggregate : IAggregate
	{
		public CAggregate(string function, DataColumn column, string alias)
		{
			Function = function;
			Column = column;
			Alias = alias;
		}
		public DataColumn Column { get; private set; }
		public string Function { get; private set; }
		public string Alias { get; private set; }
	}

	/// <summary>Wyrażenie nałożone na kolumnę warunku</summary>
	public class CExpression
	{
		public CExpression(ExpressionType type, object value)
		{
			Type = type;
			Value = value;
		}
		public ExpressionType Type { get; private set; }
		public object Value { get; private set; }
	}

	public interface ICondition
	{
		SSLogic Logic { get; }
		DataColumn Column { get; }
		SSOperationType Operation { get; }
		/// <summary>Wartość, kolekcja wartości (In) albo DataColumn (porównanie kolumn)</summary>
		object Value { get; }
		CExpression Expression { get; }
		/// <summary>Warunki grupy (gdy Column jest null)</summary>
		List<ICondition> Conditions { get; }
	}

	public class CCondition : ICondition
	{
		/// <summary>Grupa warunków, łączona z poprzednimi przez logic</summary>
		public CCondition(SSLogic logic)
		{
			Logic = logic;
			Conditions = new List<ICondition>();
		}
		public CCondition(DataColumn column, object value) : this(SSLogic.And, null, column, SSOperationType.Equal, value) { }
		public CCondition(DataColumn column, SSOperationType operation, object value = null) : this(SSLogic.And, null, column, operation, value) { }
		public CCondition(SSLogic logic, DataColumn column, SSOperationType operation, object value = null) : this(logic, null, column, operation, value) { }
		public CCondition(SSLogic logic, CExpression expression, DataColumn column, SSOperationType operation, object value)
		{
			Logic = logic;
			Expression = expression;
			Column = column;
			Operation = operation;
			Value = value;
			Conditions = new List<ICondition>();
		}
		public SSLogic Logic { get; set; }
		public DataColumn Column { get; private set; }
		public SSOperationType Operation { get; private set; }
		public object Value { get; private set; }
		public CExpression Expression { get; private set; }
		public List<ICondition> Conditions { get; private set; }
	}

	public interface IJoinCriteria
	{
		DataColumn LeftColumn { get; }
		DataColumn RightColumn { get; }
		SSJoinType JoinType { get; }
		ICollection<ICondition> Conditions { get; }
	}

	public class CJoinCriteria : IJoinCriteria
	{
		public CJoinCriteria(DataColumn leftColumn, DataColumn rightColumn, SSJoinType joinType, params ICondition[] conditions)
		{
			LeftColumn = leftColumn;
			RightColumn = rightColumn;
			JoinType = joinType;
			Conditions = conditions ?? new ICondition[0];
		}
		public DataColumn LeftColumn { get; private set; }
		public DataColumn RightColumn { get; private set; }
		public SSJoinType JoinType { get; private set; }
		public ICollection<ICondition> Conditions { get; private set; }
	}

	public interface IUpdateItem
	{
		DataColumn Column { get; }
		object Value { get; }
	}

	public class CUpdateColumn : IUpdateItem
	{
		public CUpdateColumn(DataColumn column, object value)
		{
			Column = column;
			Value = value;
		}
		public DataColumn Column { get; private set; }
		public object Value { get; private set; }
	}

	/// <summary>Parametr procedury składowanej (funkcji PostgreSQL); przekazywany pozycyjnie, w kolejności podania</summary>
	public class DALParameter
	{
		public DALParameter(string name, DbType dbType, object value) : this(name, dbType, value, ParameterDirection.Input) { }
		public DALParameter(string name, DbType dbType, object value, ParameterDirection direction)
		{
			Name = name;
			DbType = dbType;
			Value = value;
			Direction = direction;
		}
		public string Name { get; private set; }
		public DbType DbType { get; private set; }
		public object Value { get; set; }
		public ParameterDirection Direction { get; private set; }
	}
}
