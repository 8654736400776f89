/*
 * Declares a parameterless notification callback, an enum naming employee, event, period, HR value
 * and balance changes, and a callback that receives the change data as a KDFAppActionData.
 */
using Symfonia.Common.Defs;
using System;

namespace Cyvetro.Kadry.KDFAppServices
{
    public delegate void NotifyHandler();

    [Serializable]
    public enum KDFAppActionType
    {
        EmployeeAdded,
        EmployeeModified,
        EmployeeRemoved,
        EmployeeTypeChanged,
        EventInserted,
        EventUpdated,
        EventRemoved,
        ChangeEventStatePeriodOpened,
        ChangeEventStatePeriodClosed,
        HrValInserted,
        HrValUpdated,
        HrValRemoved,
        BalanceInserted,
        BalanceUpdated,
        BalanceRemoved
    }


    public delegate void KDFNotificationHandler(KDFAppActionData data);
}
