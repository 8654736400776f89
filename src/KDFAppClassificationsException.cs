/*
 * Exception type for this assembly's errors; it passes a message and its format arguments on to
 * SCTException.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
using Symfonia.Common.Defs;

    public class KDFAppClassificationsException : SCTException
    {
        public KDFAppClassificationsException(string s, params object[] o)
          : base(s, o)
        {
        }
    }
}
