namespace Cyvetro.Kadry.KDFAppServices.Properties
{
	/// <summary>
	/// Zasoby wyświetlane przez biblioteki wspólne w imieniu modułu kadrowego
	/// </summary>
	internal class KDFResourcesForCMN
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal KDFResourcesForCMN()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Cyvetro.Kadry.KDFAppServices.Properties.KDFResourcesForCMN", typeof(KDFResourcesForCMN).Assembly);
				}
				return resourceMan;
			}
		}
	}
}
