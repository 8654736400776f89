/*
 * Serializable description of one application action: its type, a timestamp, and the subject it
 * concerns, such as an employee, a period and employee, an employee event with its previous
 * version, an HR value or a balance. Each constructor fills only the fields for its subject and
 * leaves the rest null or default. FKDFAppNotifications publishes instances wrapped in
 * KDFAppActionDataCMN and hands them to KDFNotification subscribers.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
using Cyvetro.Common.Interfaces;
using System;
using Symfonia.Common.Defs;

    [Serializable]
    public class KDFAppActionData : EventArgs
    {
        /// <summary>
        /// Holds the type's own name, taken from typeof(...).Name.
        /// </summary>
        public static readonly string Context = typeof(KDFAppActionData).Name;
        private IKDFPeriodAndEmployee m_PeriodAndEmploy;
        private KDFEmployee m_Employee;
        private EmployeeEvent m_EmployeeEvent;
        private EmployeeEvent m_EmployeeEventOld;
        private KDFAppActionType m_Action;
        private DateTime m_DateTime;
        /// <summary>
        /// No constructor sets this field; it is filled only by its setter or by copying.
        /// </summary>
        private DateTime m_DateTime2;
        private EmployeeHrValue m_HrValue;
        private BalanceEmployee m_Balance;

        /// <summary>
        /// Leaves every field at its default; callers fill it through the setters.
        /// </summary>
        public KDFAppActionData()
        {
        }

        public KDFAppActionData(
          KDFAppActionType action,
          IKDFPeriodAndEmployee PeriodEmploy,
          DateTime dt)
        {
            // The source is wrapped in a new PeriodAndEmploy rather than stored as is.
            this.m_PeriodAndEmploy = new PeriodAndEmploy(PeriodEmploy);
            this.m_Action = action;
            this.m_DateTime = dt;
        }

        public KDFAppActionData(
          KDFAppActionType action,
          Symfonia.Common.Subjects.Employees.IEmployee employee,
          uint idKDF,
          DateTime dt)
        {
            this.m_Employee = new KDFEmployee(idKDF, employee);
            this.m_Action = action;
            this.m_DateTime = dt;
        }

        public KDFAppActionData(
          KDFAppActionType action,
          IIdentifier idSC,
          uint idKDF,
          DateTime dt)
        {
            this.m_Employee = new KDFEmployee(idKDF, idSC);
            this.m_Action = action;
            this.m_DateTime = dt;
        }

        public KDFAppActionData(
          KDFAppActionType action,
          EmployeeEvent EmployeeEvent,
          EmployeeEvent oldEmployeeEvent,
          DateTime dt)
        {
            this.m_Employee = null;
            this.m_Action = action;
            this.m_DateTime = dt;
            this.m_EmployeeEvent = EmployeeEvent;
            this.m_EmployeeEventOld = oldEmployeeEvent;
        }

        /// <summary>
        /// The employee is built from the HR value's employee id cast to uint, with an empty SC
        /// identifier.
        /// </summary>
        public KDFAppActionData(KDFAppActionType action, EmployeeHrValue hrval, DateTime dt)
        {
            this.m_Action = action;
            this.m_Employee = new KDFEmployee((uint)hrval.idEmployee.IntId, CIdentifier.Empty);
            this.m_HrValue = hrval;
            this.m_DateTime = dt;
        }

        public KDFAppActionData(KDFAppActionType action, BalanceEmployee emplbalance, DateTime dt)
        {
            this.m_Action = action;
            // The employee is taken from the balance's own Employee.
            this.m_Employee = new KDFEmployee(emplbalance.Employee);
            this.m_Balance = emplbalance;
            this.m_DateTime = dt;
        }

        public KDFAppActionData(KDFAppActionData ap)
        {
            this.CopyFrom(ap);
        }

        /// <summary>
        /// Employee, both events and the period are rebuilt through their own copy constructors,
        /// each only when the source field is non-null, so null fields stay null. HrValue and
        /// Balance are assigned directly, as are the action and both timestamps. A null ap throws
        /// NullReferenceException.
        /// </summary>
        private void CopyFrom(KDFAppActionData ap)
        {
            if (ap.Employee != null)
                this.m_Employee = new KDFEmployee(ap.Employee);
            if (ap.EmployeeEvent != null)
                this.m_EmployeeEvent = new EmployeeEvent(ap.EmployeeEvent);
            if (ap.EmployeeEventOld != null)
                this.m_EmployeeEventOld = new EmployeeEvent(ap.EmployeeEventOld);
            if (ap.PeriodAndEmployee != null)
                this.m_PeriodAndEmploy = new PeriodAndEmploy(ap.PeriodAndEmployee);
            this.m_Action = ap.Action;
            this.m_DateTime = ap.DateTime;
            this.m_DateTime2 = ap.DateTime2;
            this.m_HrValue = ap.HrValue;
            this.m_Balance = ap.Balance;
        }

        public IKDFPeriodAndEmployee PeriodAndEmployee
        {
            get
            {
                return this.m_PeriodAndEmploy;
            }
            set
            {
                this.m_PeriodAndEmploy = value;
            }
        }

        public KDFEmployee Employee
        {
            get
            {
                return this.m_Employee;
            }
            set
            {
                this.m_Employee = value;
            }
        }

        public EmployeeEvent EmployeeEvent
        {
            get
            {
                return this.m_EmployeeEvent;
            }
            set
            {
                this.m_EmployeeEvent = value;
            }
        }

        public EmployeeEvent EmployeeEventOld
        {
            get
            {
                return this.m_EmployeeEventOld;
            }
            set
            {
                this.m_EmployeeEventOld = value;
            }
        }

        public KDFAppActionType Action
        {
            get
            {
                return this.m_Action;
            }
            set
            {
                this.m_Action = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return this.m_DateTime;
            }
            set
            {
                this.m_DateTime = value;
            }
        }

        public DateTime DateTime2
        {
            get
            {
                return this.m_DateTime2;
            }
            set
            {
                this.m_DateTime2 = value;
            }
        }

        public EmployeeHrValue HrValue
        {
            get
            {
                return this.m_HrValue;
            }
            set
            {
                this.m_HrValue = value;
            }
        }

        public BalanceEmployee Balance
        {
            get
            {
                return this.m_Balance;
            }
            set
            {
                this.m_Balance = value;
            }
        }
    }
}
