namespace Cyvetro.Modules.Versions
{
	/// <summary>
	/// Moduł wersji: podaje wersję, pod którą moduł jest ładowany
	/// </summary>
	public class CyvetroVersionsModule
	{
		/// <summary>
		/// Wersja zestawu zawierającego moduł, np. "1.0.0.0"
		/// </summary>
		public static string GetVersion()
		{
			return typeof(CyvetroVersionsModule).Assembly.GetName().Version.ToString();
		}
	}
}
