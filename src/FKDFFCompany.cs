/*
 * Holds a private helper that returns an empty string for null and any other input unchanged.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
    public static class FKDFFCompany
    {
        private static string IfIsNullSetEmpty(string dane)
        {
            if (dane == null)
            {
                return ("");
            }
            else return dane;
        }
    }
}
