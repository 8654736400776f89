// Stand-in for the host platform's user-area constants (Symfonia.Common): identifiers the platform fixes for its element kinds.
using System;

namespace Symfonia.Common.Users
{
	public static class Fconst
	{
		/// <summary>
		/// Guid rodzaju elementów "Raporty KDF" w drzewie struktury (stały w tej instalacji).
		/// </summary>
		public static readonly Guid KDFReports_ElementKind_Guid = new Guid("ac7b4287-ffe3-41f9-921e-0a1b45a9bc33");
	}
}
