using Cyvetro.Common.Interfaces;
using Symfonia.Common.DAL;
using System.Collections.Generic;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Obiekt zawiera informacje o pogrupowanej KartePracy
    /// </summary>
    public interface IKDFKartaPracyRecords
    {
        /// <summary>
        /// Lista klasyfikacji zawierająca informacje rejestracje
        /// </summary>
        RCPClassifValuesSet RCPClassifs { get; }
        /// <summary>
        /// Lista dodatkowych zdarzeń
        /// </summary>
        IList<IEmployeeEvent> EmployeeEvents { get; }
        /// <summary>
        /// Pobiera listę z posortowanymi elementami w kolejności od najwcześniejszej daty
        /// </summary>
        IList<object> SortedByDate { get; }
    }
}
