/*
 * Keeps one employee's time-clock classification entries and employee events, and merges them into
 * a single list ordered by date. The class is its own IComparer: SortedByDate copies both
 * collections into one object list and sorts it with Compare, which reads each item's date through
 * GetObjectDateTime.
 */
using System;
using System.Collections.Generic;
using Symfonia.Common.Defs;
using Cyvetro.Common.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class CKDFKartaPracyRecords : IKDFKartaPracyRecords
        ,ICopyFrom, System.Collections.Generic.IComparer<Object>
    {
        private RCPClassifValuesSet m_RCPClassifs;
        private IList<IEmployeeEvent> m_EmployeeEvents;
        public CKDFKartaPracyRecords()
        {
        }
        public CKDFKartaPracyRecords(IKDFKartaPracyRecords kpr)
        {
            CopyFrom(kpr);
        }
        public CKDFKartaPracyRecords(RCPClassifValuesSet rcpcvs, IList<IEmployeeEvent> absences)
        {
            m_RCPClassifs = rcpcvs;
            m_EmployeeEvents = absences;
        }
        /// <summary>
        /// A source that does not implement IKDFKartaPracyRecords is ignored and leaves both fields
        /// unchanged. For a valid source the events are placed in a new list, so adding or removing
        /// items later does not affect the source's list.
        /// </summary>
        public void CopyFrom(object src)
        {
            IKDFKartaPracyRecords kpr = src as IKDFKartaPracyRecords;
            if (kpr != null)
            {
                m_EmployeeEvents = new List<IEmployeeEvent>(kpr.EmployeeEvents);
                m_RCPClassifs = new RCPClassifValuesSet(kpr.RCPClassifs);
            }
        }

        public RCPClassifValuesSet RCPClassifs
        {
            get { return m_RCPClassifs; }
            set { m_RCPClassifs = value; }
        }

        public IList<IEmployeeEvent> EmployeeEvents
        {
            get { return m_EmployeeEvents; }
            set { m_EmployeeEvents = value; }
        }
        public int Compare(object x, object y)
        {
            return GetObjectDateTime(x).CompareTo(GetObjectDateTime(y));
        }

        /// <summary>
        /// A CRCPClassifValues is dated by its RCP entry time; every other object is cast to
        /// IEmployeeEvent, so any other type in the list throws InvalidCastException.
        /// </summary>
        public DateTime GetObjectDateTime(object obj)
        {
            if (obj is CRCPClassifValues)
                return ((CRCPClassifValues)obj).RCP.Entry;
            else
                return ((IEmployeeEvent)obj).BeginDate;
        }

        /// <summary>
        /// Tworzy tablice posortowanych po dacie rejestracji zdarzen 
        /// oraz obecnosci obu typow
        /// </summary>
        public IList<Object> SortedByDate
        {
            get
            {
                List<Object> lista = new List<Object>();
                // Both collections must be set before this property is read, because enumerating a
                // null field throws NullReferenceException.
                foreach (var item in m_RCPClassifs)
                {
                    lista.Add(item);
                }
                foreach (var item in m_EmployeeEvents)
                {
                    lista.Add(item);
                }
                // List.Sort is not stable, so a classification item and an event with equal dates
                // can come out in either order.
                lista.Sort(this);
                return lista;
            }
        }

        /// <summary>
        /// Returns the first item, in the set's enumeration order, whose RCP is open, or null when
        /// the set is null, empty or has no open item.
        /// </summary>
        public IRCPClassifValues GetFirstOpenRCPClassif()
        {
            if (m_RCPClassifs != null)
            {
                foreach (var item in m_RCPClassifs)
                {
                    if (item.RCP.IsOpen)
                        return item;
                }
            }
            return null;
        }
    }
}
