/*
 * Marks a report run as started, finished or ended with an error.
 */
using System;

namespace Cyvetro.Kadry.KDFAppServices
{
    [Serializable]
    public enum EReportExecuteStatus
    {
        Started,
        Finished,
        Error
    }
}
