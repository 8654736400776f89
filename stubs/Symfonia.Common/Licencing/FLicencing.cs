// Stand-in for the host platform's licensing (Symfonia.Common): stands in for a licence server that always refuses - no licence is ever visible.
using System;
using System.Collections.Generic;
using Symfonia.Common.Defs;

namespace Symfonia.Common.Licencing
{
	public enum LicenceEventType
	{
		LicenceChanged,
		LicenceExpired,
		LicenceExpiredGracefull,
		LicenceGotExpired,
		LicenceInvalidError,
		LicenceInvalidValidationError,
		LicenceInvalidDomainError,
		LicenceLimitExceeded,
		LicenceRegistered,
		LicenceUnregistered
	}

	/// <summary>
	/// Obsługa zdarzeń licencji o podanym prefiksie.
	/// </summary>
	public delegate IResult LicenceEventHandler(string prefix, LicenceEventType eventType, IResult result);

	public interface ILicence
	{
		string Prefix { get; }
		string Name { get; }
		DateTime ValidTo { get; }
	}

	/// <summary>
	/// Rejestracja modułu na zdarzenia licencji o danym prefiksie.
	/// </summary>
	public class CLicenceRegistration
	{
		public CLicenceRegistration(string prefix, IIdentifier moduleId, LicenceEventHandler handler)
		{
			Prefix = prefix;
			ModuleId = moduleId;
			Handler = handler;
		}

		public string Prefix { get; }
		public IIdentifier ModuleId { get; }
		public LicenceEventHandler Handler { get; }
	}

	public static class FLicencing
	{
		private static readonly Dictionary<string, CLicenceRegistration> s_Registrations = new Dictionary<string, CLicenceRegistration>();

		/// <summary>
		/// Licencje widoczne dla stanowiska: żadnej, bo ten serwer licencji zawsze odmawia.
		/// </summary>
		public static IResult GetVisibleLicences(out List<ILicence> licences)
		{
			licences = new List<ILicence>();
			return CResult.New("FLicencing.GetVisibleLicences");
		}

		/// <summary>
		/// Zapisuje obsługę zdarzeń licencji prefiksu (zastępuje wcześniejszą).
		/// </summary>
		public static IResult RegisterLicence(CLicenceRegistration registration)
		{
			CResult res = SCTParamsValidator.Validate("FLicencing.RegisterLicence", new CParamValidator("registration", registration, registration != null && !string.IsNullOrEmpty(registration.Prefix)));
			if (!res)
				return res;
			lock (s_Registrations)
				s_Registrations[registration.Prefix] = registration;
			return res;
		}

		/// <summary>
		/// Usuwa obsługę zdarzeń licencji prefiksu; brak rejestracji nie jest błędem.
		/// </summary>
		public static IResult UnregisterLicenceDecorator(string prefix)
		{
			CResult res = SCTParamsValidator.Validate("FLicencing.UnregisterLicenceDecorator", new CParamValidator("prefix", prefix, !string.IsNullOrEmpty(prefix)));
			if (!res)
				return res;
			lock (s_Registrations)
				s_Registrations.Remove(prefix);
			return res;
		}
	}

	/// <summary>
	/// Ustawienia licencjonowania online.
	/// </summary>
	public class OnlineLicencingSettings
	{
		/// <summary>
		/// Czy licencje sprawdza serwis online; tu nie - stanowisko pracuje na licencjach lokalnych.
		/// </summary>
		public bool Online { get; internal set; }
	}

	public static class FTemporaryOnlineLicencing
	{
		public static OnlineLicencingSettings Settings { get; } = new OnlineLicencingSettings();
	}
}
