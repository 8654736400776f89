using System;
using System.Collections.Generic;

using Cyvetro.Common.Interfaces;


namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Obiekt zawierający parametry raportu
    /// </summary>
    public interface IReportExecuteParameters
    {
        /// <summary>
        /// Pobiera listę pracowników do analizy
        /// </summary>
        IList<IKDFEmployee> Employees { get; }

        /// <summary>
        /// Pobiera datę początkową
        /// </summary>
        DateTime BeginDate { get; }

        /// <summary>
        /// Pobiera datę końcową
        /// </summary>
        DateTime EndDate { get; }

        /// <summary>
        /// Pobiera ustawienie określające czy generować raport synchronicznie czy
        /// asynchronicznie
        /// </summary>
        bool Async { get; }

        /// <summary>
        /// Pobiera ścieżkę do pliku wynikowego
        /// </summary>
        string TargetFile { get; }

        /// <summary>
        /// Destination e-mail address for the report result, exposed alongside the target file
        /// path.
        /// </summary>
        string TargetEmail { get; }

        /// <summary>
        /// Pobiera słownik parametrów
        /// </summary>
        IDictionary<string, object> Parameters { get; }
    }
}
