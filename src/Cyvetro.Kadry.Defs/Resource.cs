namespace Cyvetro.Kadry.Defs
{
	/// <summary>
	/// Kody modułu i funkcjonalności w usłudze funkcjonalności licencji online
	/// </summary>
	public static class Resource
	{
		public const string ModulePrefix = "KIP";
		public const string FunctionalityPrefix = "KIP_HRF";
	}
}
