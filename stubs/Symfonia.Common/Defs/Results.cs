// Stand-in for the host platform's results (Symfonia.Common): a named result gathering errors, warnings, info and values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Wynik operacji: błędy, ostrzeżenia, informacje i nazwane wartości.
	/// </summary>
	public interface IResult
	{
		string Name { get; }
		bool Success { get; }
		bool Error { get; }
		bool Warning { get; }
		IList<Exception> Errors { get; }
		IList<Exception> Warnings { get; }
		IList<string> Infos { get; }
		IDictionary<string, object> Values { get; }
		object this[string key] { get; }
	}

	public class CResult : IResult
	{
		private readonly List<Exception> m_Errors;
		private readonly List<Exception> m_Warnings;
		private readonly List<string> m_Infos;
		private readonly Dictionary<string, object> m_Values;
		private readonly bool? m_Checked;

		public CResult(string name)
		{
			Name = name;
			m_Errors = new List<Exception>();
			m_Warnings = new List<Exception>();
			m_Infos = new List<string>();
			m_Values = new Dictionary<string, object>();
		}

		/// <summary>
		/// Widok wyniku owner po Check: te same błędy i wartości, ale jako bool mówi, czy
		/// sprawdzony wynik był bez błędów.
		/// </summary>
		private CResult(CResult owner, bool checkedOk)
		{
			Name = owner.Name;
			m_Errors = owner.m_Errors;
			m_Warnings = owner.m_Warnings;
			m_Infos = owner.m_Infos;
			m_Values = owner.m_Values;
			m_Checked = checkedOk;
		}

		public static CResult New(string name)
		{
			return new CResult(name);
		}

		public string Name { get; }
		public bool Success => m_Errors.Count == 0;
		public bool Error => m_Errors.Count > 0;
		public bool Warning => m_Warnings.Count > 0;
		public IList<Exception> Errors => m_Errors;
		public IList<Exception> Warnings => m_Warnings;
		public IList<string> Infos => m_Infos;
		public IDictionary<string, object> Values => m_Values;

		public object this[string key]
		{
			get { object v; return m_Values.TryGetValue(key, out v) ? v : null; }
			set { m_Values[key] = value; }
		}

		/// <summary>
		/// Dołącza błędy, ostrzeżenia, informacje i wartości innego wyniku. Zwraca ten wynik, który
		/// jako bool mówi, czy dołączony wynik był bez błędów.
		/// </summary>
		public CResult Check(IResult other)
		{
			if (other == null || other.Values == m_Values)
				return new CResult(this, other == null || !other.Error);
			m_Errors.AddRange(other.Errors);
			m_Warnings.AddRange(other.Warnings);
			m_Infos.AddRange(other.Infos);
			foreach (var kv in other.Values)
				m_Values[kv.Key] = kv.Value;
			return new CResult(this, !other.Error);
		}

		/// <summary>
		/// Jak Check, ale gdy wynik ma błędy, rzuca BadResultException z tym wynikiem.
		/// </summary>
		public CResult CheckAndVerify(IResult other)
		{
			CResult r = Check(other);
			Verify(this);
			return r;
		}

		public CResult Add(Exception ex)
		{
			var re = ex as BadResultException;
			// A result thrown by Verify is merged; the result that threw it is not added again.
			if (re != null)
			{
				Check(re.Result);
				return this;
			}
			if (ex is SCTWarning)
				m_Warnings.Add(ex);
			else if (ex != null)
				m_Errors.Add(ex);
			return this;
		}

		public CResult Add(IResult other)
		{
			Check(other);
			return this;
		}

		public CResult Add(string key, object value)
		{
			m_Values[key] = value;
			return this;
		}

		public CResult AddInfo(string info)
		{
			m_Infos.Add(info);
			return this;
		}

		public CResult AddWarning(string warning)
		{
			return Add(new SCTWarning(warning));
		}

		public void AddAndVerify(Exception ex)
		{
			Add(ex);
			Verify(this);
		}

		/// <summary>
		/// Rzuca BadResultException, gdy wynik zawiera błędy.
		/// </summary>
		public static void Verify(IResult result)
		{
			if (result != null && result.Error)
				throw new BadResultException(result);
		}

		public static implicit operator bool(CResult r)
		{
			return r != null && (r.m_Checked ?? !r.Error);
		}

		public override string ToString()
		{
			return ResultText(this);
		}

		internal static string ResultText(IResult r)
		{
			var sb = new StringBuilder(r.Name ?? "");
			foreach (var e in r.Errors)
				sb.Append(sb.Length > 0 ? "\n" : "").Append(e.Message);
			foreach (var e in r.Warnings)
				sb.Append(sb.Length > 0 ? "\n" : "").Append(e.Message);
			return sb.ToString();
		}
	}

	/// <summary>
	/// Błąd platformy; komunikat jest formatowany argumentami.
	/// </summary>
	[Serializable]
	public class SCTException : Exception
	{
		public SCTException(string message, params object[] p) : base(SCTUtility.FormatString(message, p)) { }

		public SCTException(string message, Exception inner) : base(message, inner) { }
	}

	/// <summary>
	/// Ostrzeżenie: dodane do wyniku nie czyni go błędnym.
	/// </summary>
	[Serializable]
	public class SCTWarning : SCTException
	{
		public SCTWarning(string message, params object[] p) : base(message, p) { }
	}

	/// <summary>
	/// Wyjątek rzucany przez Verify; niesie wynik z błędami.
	/// </summary>
	[Serializable]
	public class BadResultException : SCTException
	{
		public BadResultException(IResult result) : base(CResult.ResultText(result), result.Errors.FirstOrDefault())
		{
			Result = result;
		}

		public IResult Result { get; }
	}

	/// <summary>
	/// Błąd wartości parametru.
	/// </summary>
	[Serializable]
	public class SCTParamException : SCTException
	{
		public SCTParamException(string paramName, object value)
			: base("Niepoprawna wartość parametru '{0}': {1}.", paramName, value ?? "null")
		{
			ParamName = paramName;
		}

		public string ParamName { get; }
	}

	public static class SCTUtility
	{
		public static void Verify(IResult result)
		{
			CResult.Verify(result);
		}

		/// <summary>
		/// string.Format, który przy niepasujących argumentach zwraca wzorzec z dołączonymi argumentami.
		/// </summary>
		public static string FormatString(string format, params object[] args)
		{
			if (format == null || args == null || args.Length == 0)
				return format;
			try
			{
				return string.Format(format, args);
			}
			catch (FormatException)
			{
				return format + " " + string.Join(", ", args);
			}
		}

		public static string GetCoreVersion()
		{
			return typeof(SCTUtility).Assembly.GetName().Version.ToString();
		}
	}

	/// <summary>
	/// Daty platformy; najmniejsza to ta z typu datetime serwera bazy.
	/// </summary>
	public static class SCTDateTime
	{
		public static readonly DateTime MinValue = new DateTime(1753, 1, 1);
		public static readonly DateTime MaxValue = new DateTime(9999, 12, 31);
		public static DateTime Now => DateTime.Now;
		public static DateTime Today => DateTime.Today;
	}
}
