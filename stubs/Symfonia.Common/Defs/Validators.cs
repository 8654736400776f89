// Stand-in for the host platform's parameter validators (Symfonia.Common): each invalid parameter becomes an error of the result.
using System;
using System.Linq;

namespace Symfonia.Common.Defs
{
	public interface IParamValidator
	{
		string Name { get; }
		object Value { get; }
		bool IsValid { get; }
	}

	/// <summary>
	/// Atrybut sprawdzający wartość parametru.
	/// </summary>
	public interface IValidationAttribute
	{
		bool IsValid(object value);
	}

	public class CParamValidator : IParamValidator
	{
		/// <summary>
		/// Parametr poprawny, gdy warunek jest spełniony.
		/// </summary>
		public CParamValidator(string name, object value, bool isValid)
		{
			Name = name;
			Value = value;
			IsValid = isValid;
		}

		public CParamValidator(string name, bool isValid) : this(name, null, isValid) { }

		/// <summary>
		/// Parametr poprawny, gdy nie jest null i spełnia podane atrybuty (IValidationAttribute).
		/// </summary>
		public CParamValidator(string name, object value, params object[] attributes)
			: this(name, value, value != null && (attributes == null
				|| attributes.OfType<IValidationAttribute>().All(a => a.IsValid(value))))
		{
		}

		public string Name { get; }
		public object Value { get; }
		public bool IsValid { get; }
	}

	public static class SCTParamsValidator
	{
		/// <summary>
		/// Tworzy wynik o podanej nazwie z błędem dla każdego niepoprawnego parametru.
		/// </summary>
		public static CResult Validate(string name, params IParamValidator[] validators)
		{
			CResult res = CResult.New(name);
			if (validators == null)
				return res;
			foreach (IParamValidator v in validators)
			{
				if (v != null && !v.IsValid)
					res.Add(new SCTParamException(v.Name, v.Value));
			}
			return res;
		}
	}
}
