// Stand-in for the host platform's SQL builder (Symfonia.Common.DAL.SqlBuilder): writes the PostgreSQL text of a
// data-access request; every value goes as an Npgsql parameter. Tables are "schema"."tablename" (schema from the
// table's DALExtendedPropAttribute Namespace) and columns "columnname": names of the typed tables in lower case
// (as PostgreSQL keeps unquoted names), quoted; result columns are named with the exact ColumnName or alias.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Npgsql;
using Symfonia.Common.Defs;

namespace Symfonia.Common.DAL.SqlBuilder
{
	/// <summary>
	/// Writes PostgreSQL command text for a CDALRequest, and INSERT, UPDATE or DELETE for a single
	/// DataRow, passing values as Npgsql parameters named p0, p1 and so on from the command's
	/// current parameter count. Build makes one instance per command, and BuildRequest picks one of
	/// three shapes: an UPDATE, a function call written as SELECT * FROM name(...), or a SELECT
	/// built by BuildSelect; a LIMIT is then added except for updates. AddTable hands out table
	/// aliases t0, t1 and so on in order, and Col looks a column's alias up by table instance, or
	/// else by a table with the same name and schema. BuildSelect moves join conditions into
	/// m_ExtraWhere, and AppendWhere puts them ahead of the request's own conditions, so the joins
	/// have to be built before the WHERE clause.
	/// </summary>
	public class CSqlBuilder
	{
		private readonly NpgsqlCommand m_Cmd;
		private readonly Dictionary<DataTable, string> m_Aliases = new Dictionary<DataTable, string>();
		private readonly List<DataTable> m_Tables = new List<DataTable>();

		private CSqlBuilder(NpgsqlCommand cmd)
		{
			m_Cmd = cmd;
		}

		/// <summary>Nazwa w bazie: małe litery, w cudzysłowie</summary>
		public static string Quote(string identifier)
		{
			return QuoteAlias(identifier.ToLowerInvariant());
		}

		/// <summary>Nazwa kolumny wyniku: dokładnie jak podana</summary>
		public static string QuoteAlias(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>Nazwa tabeli w bazie: "schemat"."nazwa"</summary>
		public static string TableName(DataTable table)
		{
			string ns = DALMaker.GetNamespace(table);
			return (ns != null ? Quote(ns) + "." : "") + Quote(table.TableName);
		}

		/// <summary>Nazwa funkcji: bez schematu w nazwie dostaje schemat DALFRegistration.ProcedureNamespace</summary>
		public static string ProcedureName(string name)
		{
			return name.Contains(".") ? name : Quote(DALFRegistration.ProcedureNamespace) + "." + Quote(name);
		}

		/// <summary>Ustawia tekst i parametry polecenia dla żądania</summary>
		public static void Build(CDALRequest request, NpgsqlCommand cmd)
		{
			new CSqlBuilder(cmd).BuildRequest(request);
		}

		private void BuildRequest(CDALRequest rq)
		{
			StringBuilder sb = new StringBuilder();
			CDALUpdateRequest upd = rq as CDALUpdateRequest;
			if (upd != null)
			{
				sb.Append("UPDATE ").Append(TableName(rq.Table)).Append(" AS ").Append(AddTable(rq.Table)).Append(" SET ");
				for (int i = 0; i < upd.UpdateItems.Length; i++)
				{
					IUpdateItem it = upd.UpdateItems[i];
					sb.Append(i > 0 ? ", " : "").Append(Quote(it.Column.ColumnName)).Append(" = ").Append(Param(it.Value, it.Column));
				}
				AppendWhere(sb, rq.Conditions);
			}
			else if (rq.ProcedureName != null)
			{
				sb.Append("SELECT * FROM ").Append(ProcedureName(rq.ProcedureName)).Append("(");
				DALParameter[] pars = rq.Parameters ?? new DALParameter[0];
				for (int i = 0; i < pars.Length; i++)
				{
					NpgsqlParameter p = MakeParameter("p" + m_Cmd.Parameters.Count, pars[i]);
					m_Cmd.Parameters.Add(p);
					sb.Append(i > 0 ? ", " : "").Append("@").Append(p.ParameterName);
				}
				sb.Append(")");
			}
			else
			{
				BuildSelect(sb, rq);
			}
			int limit = (rq.Modifiers & ResultSetModifiers.TopOne) != 0 ? 1 : rq.RowsToRetrieve;
			if (upd == null && limit > 0)
			{
				sb.Append(" LIMIT ").Append(limit);
			}
			m_Cmd.CommandText = sb.ToString();
		}

		private void BuildSelect(StringBuilder sb, CDALRequest rq)
		{
			// Tabela główna: tabela żądania, lewa tabela pierwszego złączenia, tabela pierwszej kolumny wyniku
			DataTable main = rq.Table;
			if (main == null && rq.Joins != null)
			{
				foreach (IJoinCriteria j in rq.Joins)
				{
					main = j.LeftColumn.Table;
					break;
				}
			}
			if (main == null && rq.ResultColumns != null)
			{
				foreach (IResultColumn c in rq.ResultColumns)
				{
					main = c.Column.Table;
					break;
				}
			}
			if (main == null)
			{
				throw new InvalidOperationException("Żądanie nie wskazuje tabeli.");
			}
			StringBuilder from = new StringBuilder();
			from.Append(" FROM ").Append(TableName(main)).Append(" ").Append(AddTable(main));
			if (rq.Joins != null)
			{
				foreach (IJoinCriteria j in rq.Joins)
				{
					DataTable l = j.LeftColumn.Table, r = j.RightColumn.Table;
					bool lIn = m_Aliases.ContainsKey(l), rIn = m_Aliases.ContainsKey(r);
					if (!lIn && !rIn)
					{
						from.Append(" CROSS JOIN ").Append(TableName(l)).Append(" ").Append(AddTable(l));
						lIn = true;
					}
					if (lIn && rIn)
					{
						// Obie tabele już są: warunki złączenia trafiają do WHERE
						AddJoinConditionsToWhere(rq, j);
						continue;
					}
					DataTable nt = rIn ? l : r;
					string type;
					switch (j.JoinType)
					{
						// Cross z warunkiem zachowuje każdy wiersz tabeli już złączonej (zapisy RCP bez wartości klasyfikacji)
						case SSJoinType.LeftOuter: case SSJoinType.Cross: type = rIn ? "RIGHT" : "LEFT"; break;
						case SSJoinType.RightOuter: type = rIn ? "LEFT" : "RIGHT"; break;
						case SSJoinType.FullOuter: type = "FULL"; break;
						default: type = "INNER"; break;
					}
					from.Append(" ").Append(type).Append(" JOIN ").Append(TableName(nt)).Append(" ").Append(AddTable(nt))
						.Append(" ON ").Append(Col(j.LeftColumn)).Append(" = ").Append(Col(j.RightColumn));
					string jc = Conds(j.Conditions);
					if (jc != null)
					{
						from.Append(" AND ").Append(jc);
					}
				}
			}

			List<string> cols = new List<string>();
			if (rq.ResultColumns != null)
			{
				foreach (IResultColumn c in rq.ResultColumns)
				{
					cols.Add(Col(c.Column) + " AS " + QuoteAlias(string.IsNullOrEmpty(c.Alias) ? c.Column.ColumnName : c.Alias));
				}
			}
			else if (rq.Aggregates == null || rq.Aggregates.Count == 0)
			{
				foreach (DataColumn c in main.Columns)
				{
					if (string.IsNullOrEmpty(c.Expression))
					{
						cols.Add(Col(c) + " AS " + QuoteAlias(c.ColumnName));
					}
				}
			}
			int grouped = cols.Count;
			if (rq.Aggregates != null)
			{
				foreach (IAggregate a in rq.Aggregates)
				{
					cols.Add(a.Function + "(" + (a.Column != null ? Col(a.Column) : "*") + ") AS "
						+ QuoteAlias(a.Alias ?? (a.Function + "_" + (a.Column != null ? a.Column.ColumnName : ""))));
				}
			}
			sb.Append("SELECT ").Append(string.Join(", ", cols)).Append(from);
			AppendWhere(sb, rq.Conditions);
			if (rq.Aggregates != null && rq.Aggregates.Count > 0 && grouped > 0)
			{
				sb.Append(" GROUP BY ");
				for (int i = 1; i <= grouped; i++)
				{
					sb.Append(i > 1 ? ", " : "").Append(i);
				}
			}
			if (rq.OrderedCols != null && rq.OrderedCols.Count > 0)
			{
				List<string> ord = new List<string>();
				foreach (IOrderedCol o in rq.OrderedCols)
				{
					ord.Add(Col(o.Column) + (o.Order == SSOrder.Desc ? " DESC" : " ASC"));
				}
				sb.Append(" ORDER BY ").Append(string.Join(", ", ord));
			}
		}

		private List<ICondition> m_ExtraWhere;

		private void AddJoinConditionsToWhere(CDALRequest rq, IJoinCriteria j)
		{
			if (m_ExtraWhere == null)
			{
				m_ExtraWhere = new List<ICondition>();
			}
			m_ExtraWhere.Add(new CCondition(j.LeftColumn, j.RightColumn));
			m_ExtraWhere.AddRange(j.Conditions);
		}

		private void AppendWhere(StringBuilder sb, ICollection<ICondition> conditions)
		{
			List<ICondition> all = new List<ICondition>();
			if (m_ExtraWhere != null)
			{
				all.AddRange(m_ExtraWhere);
			}
			if (conditions != null)
			{
				CCondition g = new CCondition(SSLogic.And);
				g.Conditions.AddRange(conditions);
				all.Add(g);
			}
			string w = Conds(all);
			if (w != null)
			{
				sb.Append(" WHERE ").Append(w);
			}
		}

		private string AddTable(DataTable t)
		{
			string a = "t" + m_Tables.Count;
			m_Tables.Add(t);
			m_Aliases[t] = a;
			return a;
		}

		/// <summary>Kolumna z aliasem swojej tabeli (ta sama instancja, inaczej tabela o tej samej nazwie)</summary>
		private string Col(DataColumn c)
		{
			string a;
			if (!m_Aliases.TryGetValue(c.Table, out a))
			{
				foreach (DataTable t in m_Tables)
				{
					if (t.TableName == c.Table.TableName && DALMaker.GetNamespace(t) == DALMaker.GetNamespace(c.Table))
					{
						a = m_Aliases[t];
						break;
					}
				}
			}
			if (a == null)
			{
				throw new InvalidOperationException("Tabela " + c.Table.TableName + " (kolumna " + c.ColumnName + ") nie występuje w żądaniu.");
			}
			return a + "." + Quote(c.ColumnName);
		}

		private string Conds(IEnumerable<ICondition> conditions)
		{
			if (conditions == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder();
			foreach (ICondition c in conditions)
			{
				string s = c == null ? null : Cond(c);
				if (s != null)
				{
					sb.Append(sb.Length == 0 ? "" : c.Logic == SSLogic.Or ? " OR " : " AND ").Append(s);
				}
			}
			return sb.Length == 0 ? null : sb.ToString();
		}

		private string Cond(ICondition c)
		{
			if (c.Column == null)
			{
				string g = Conds(c.Conditions);
				return g == null ? null : "(" + g + ")";
			}
			string col = Col(c.Column);
			if (c.Expression != null)
			{
				col = "(" + col + " & " + Param(c.Expression.Value, null) + ")";
			}
			object v = c.Value;
			bool isNull = v == null || v is DBNull;
			string right = v is DataColumn ? Col((DataColumn)v) : null;
			switch (c.Operation)
			{
				case SSOperationType.IsNull:
					return col + " IS NULL";
				case SSOperationType.IsNotNull:
					return col + " IS NOT NULL";
				case SSOperationType.In:
				case SSOperationType.NotIn:
					List<string> ps = new List<string>();
					if (v is IEnumerable && !(v is string))
					{
						foreach (object o in (IEnumerable)v)
						{
							ps.Add(Param(o, c.Column));
						}
					}
					else if (!isNull)
					{
						ps.Add(right ?? Param(v, c.Column));
					}
					if (ps.Count == 0)
					{
						return c.Operation == SSOperationType.In ? "FALSE" : "TRUE";
					}
					return col + (c.Operation == SSOperationType.In ? " IN (" : " NOT IN (") + string.Join(", ", ps) + ")";
				case SSOperationType.Equal:
					return isNull ? col + " IS NULL" : col + " = " + (right ?? Param(v, c.Column));
				case SSOperationType.NotEqual:
					return isNull ? col + " IS NOT NULL" : col + " <> " + (right ?? Param(v, c.Column));
			}
			string op;
			switch (c.Operation)
			{
				case SSOperationType.Bigger: op = " > "; break;
				case SSOperationType.BiggerOrEqual: op = " >= "; break;
				case SSOperationType.Smaller: op = " < "; break;
				case SSOperationType.SmallerOrEqual: op = " <= "; break;
				case SSOperationType.Like: op = " LIKE "; break;
				case SSOperationType.NotLike: op = " NOT LIKE "; break;
				default: throw new NotSupportedException(c.Operation.ToString());
			}
			return col + op + (right ?? Param(v, c.Column));
		}

		private string Param(object value, DataColumn column)
		{
			return AddParam(m_Cmd, value, column);
		}

		/// <summary>Dodaje parametr z wartością (typ wg wartości albo kolumny, gdy wartość jest pusta); zwraca @nazwę</summary>
		public static string AddParam(NpgsqlCommand cmd, object value, DataColumn column)
		{
			NpgsqlParameter p = new NpgsqlParameter();
			p.ParameterName = "p" + cmd.Parameters.Count;
			p.Value = Normalize(value, column);
			if (p.Value is DBNull && column != null)
			{
				DbType t;
				if (DbTypes.TryGetValue(column.DataType, out t))
				{
					p.DbType = t;
				}
			}
			cmd.Parameters.Add(p);
			return "@" + p.ParameterName;
		}

		private static readonly Dictionary<Type, DbType> DbTypes = new Dictionary<Type, DbType>
		{
			{ typeof(int), DbType.Int32 }, { typeof(short), DbType.Int16 }, { typeof(long), DbType.Int64 },
			{ typeof(string), DbType.String }, { typeof(DateTime), DbType.DateTime }, { typeof(Guid), DbType.Guid },
			{ typeof(bool), DbType.Boolean }, { typeof(double), DbType.Double }, { typeof(float), DbType.Single },
			{ typeof(decimal), DbType.Decimal }, { typeof(byte[]), DbType.Binary }, { typeof(byte), DbType.Int16 }
		};

		/// <summary>Wartość w postaci, którą przyjmuje Npgsql (wyliczenia jako liczby, identyfikator wg typu kolumny)</summary>
		private static object Normalize(object v, DataColumn column)
		{
			if (v == null)
			{
				return DBNull.Value;
			}
			if (v is Enum)
			{
				return Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
			}
			IIdentifier id = v as IIdentifier;
			if (id != null)
			{
				return column != null && column.DataType == typeof(Guid) ? (object)id.GuidId : id.IntId;
			}
			if (v is uint)
			{
				return (long)(uint)v;
			}
			if (v is ushort || v is sbyte)
			{
				return Convert.ToInt32(v);
			}
			if (v is byte)
			{
				return (short)(byte)v;
			}
			if (v is char)
			{
				return v.ToString();
			}
			return v;
		}

		/// <summary>Parametr funkcji z DALParameter</summary>
		public static NpgsqlParameter MakeParameter(string name, DALParameter p)
		{
			NpgsqlParameter np = new NpgsqlParameter();
			np.ParameterName = name;
			np.DbType = p.DbType;
			np.Value = p.Value is DBNull ? p.Value : Normalize(p.Value, null);
			np.Direction = p.Direction;
			return np;
		}

		/// <summary>INSERT wiersza dodanego (bez kolumn AutoIncrement i pustych, by zadziałały wartości domyślne bazy) z RETURNING *</summary>
		public static void BuildInsert(DataRow row, NpgsqlCommand cmd)
		{
			List<string> cols = new List<string>(), vals = new List<string>();
			foreach (DataColumn c in row.Table.Columns)
			{
				if (c.AutoIncrement || !string.IsNullOrEmpty(c.Expression) || row[c] is DBNull)
				{
					continue;
				}
				cols.Add(Quote(c.ColumnName));
				vals.Add(AddParam(cmd, row[c], c));
			}
			cmd.CommandText = "INSERT INTO " + TableName(row.Table)
				+ (cols.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", vals) + ")")
				+ " RETURNING *";
		}

		/// <summary>UPDATE zmienionych kolumn albo DELETE wiersza po kluczu głównym (PrimaryKey, inaczej kolumna "id"); false, gdy nic do zapisania</summary>
		public static bool BuildUpdateOrDelete(DataRow row, NpgsqlCommand cmd)
		{
			DataTable t = row.Table;
			DataColumn[] key = t.PrimaryKey;
			if (key.Length == 0 && t.Columns.Contains("id"))
			{
				key = new DataColumn[] { t.Columns["id"] };
			}
			if (key.Length == 0)
			{
				throw new InvalidOperationException("Tabela " + t.TableName + " nie ma klucza głównego.");
			}
			StringBuilder sb = new StringBuilder();
			if (row.RowState == DataRowState.Deleted)
			{
				sb.Append("DELETE FROM ").Append(TableName(t));
			}
			else
			{
				List<string> sets = new List<string>();
				foreach (DataColumn c in t.Columns)
				{
					if (string.IsNullOrEmpty(c.Expression) && !Equals(row[c, DataRowVersion.Original], row[c, DataRowVersion.Current]))
					{
						sets.Add(Quote(c.ColumnName) + " = " + AddParam(cmd, row[c, DataRowVersion.Current], c));
					}
				}
				if (sets.Count == 0)
				{
					return false;
				}
				sb.Append("UPDATE ").Append(TableName(t)).Append(" SET ").Append(string.Join(", ", sets));
			}
			for (int i = 0; i < key.Length; i++)
			{
				sb.Append(i == 0 ? " WHERE " : " AND ").Append(Quote(key[i].ColumnName)).Append(" = ")
					.Append(AddParam(cmd, row[key[i], DataRowVersion.Original], key[i]));
			}
			cmd.CommandText = sb.ToString();
			return true;
		}
	}
}
