using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Obiekt reprezentuje raport kadrowy
    /// </summary>
    public interface IKDFReport
    {
        /// <summary>
        /// Pobiera/Ustawia id
        /// </summary>
        IIdentifier Id { get; set; }

        /// <summary>
        /// Pobiera/Ustawia nazwę raportu
        /// </summary>
        string Name { get; set; }
    }
}
