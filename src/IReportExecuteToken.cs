using System;

using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;


namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Handle for one report run: the ID identifies the process, and Report and Parameters describe
    /// what was requested.
    /// </summary>
    public interface IReportExecuteToken
    {
        /// <summary>
        /// Identyfikator procesu
        /// </summary>
        Guid ID { get;  }

        /// <summary>
        /// Raport
        /// </summary>
        IKDFReport Report { get; }

        /// <summary>
        /// Pobiera parametry
        /// </summary>
        IReportExecuteParameters Parameters { get; }

        /// <summary>
        /// Pobiera status
        /// </summary>
        EReportExecuteStatus Status { get; }
    }
}
