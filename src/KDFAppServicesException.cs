/*
 * Defines an exception subclass that forwards its message and arguments unchanged to SCTException.
 */
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class KDFAppServicesException : SCTException
    {
        public KDFAppServicesException(string message, params object[] p) : base(message, p) { }
    }
}
