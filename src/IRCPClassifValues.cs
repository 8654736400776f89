using Cyvetro.Common.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Classification values bound to a single working-time registration entry, which can be
    /// replaced through the setter.
    /// </summary>
    public interface IRCPClassifValues : IClassifValues
    {
        /// <summary>
        /// Zwraca obiekt rejestracji czasu pracy
        /// </summary>
        IRcpEntry RCP
        {
            get;
            set;
        }
    }
}
