namespace Cyvetro.Kadry.KDFAppServices
{
	/// <summary>
	/// Komunikaty usług nieobecności
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class KDFAbsencesResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal KDFAbsencesResources()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Cyvetro.Kadry.KDFAppServices.KDFAbsencesResources", typeof(KDFAbsencesResources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string ErrorChangingAbsenceState
		{
			get { return ResourceManager.GetString("ErrorChangingAbsenceState", resourceCulture); }
		}

		internal static string ErrorChangingPlanToAbsence
		{
			get { return ResourceManager.GetString("ErrorChangingPlanToAbsence", resourceCulture); }
		}

		internal static string ErrorReadingEmployee
		{
			get { return ResourceManager.GetString("ErrorReadingEmployee", resourceCulture); }
		}

		internal static string ErrorReadingEvent
		{
			get { return ResourceManager.GetString("ErrorReadingEvent", resourceCulture); }
		}
	}
}
