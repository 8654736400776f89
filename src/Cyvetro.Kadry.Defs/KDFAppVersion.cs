namespace Cyvetro.Kadry.Defs
{
	/// <summary>
	/// Stałe wersji i licencji modułu kadrowego
	/// </summary>
	public static class KDFAppVersion
	{
		/// <summary>
		/// Prefiks licencji usług aplikacyjnych modułu kadrowego
		/// </summary>
		public const string SecurDir = "KIP";
		/// <summary>
		/// Prefiks licencji samego programu kadrowego
		/// </summary>
		public const string SucureDirKDF = "KDF";
		/// <summary>
		/// Identyfikator modułu, pod którym otwierana jest firma i rejestrowana licencja
		/// </summary>
		public const int ModulKDF = 9;
		/// <summary>
		/// Wersja bazy danych modułu kadrowego, której oczekują usługi (liczba zapisana tekstem)
		/// </summary>
		public const string KDFAppDatabaseVersion = "1200";
	}
}
