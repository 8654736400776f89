using Sage.PL.App.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Obiekt służący do pobierania danych o linii biznesowej
    /// </summary>
    public class ProductBusinessLine : IBusinessLine
    {
        /// <summary>
        /// Pobiera linię biznesową
        /// </summary>
        public string Line { get { return "Symfonia Kadry i Płace"; } }
    }
}
