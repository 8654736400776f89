/*
 * Holds a record of five identifiers (value, employee, element definition, event, dictionary) plus
 * a from/till date pair. It is filled either through the plain property setters or all at once by
 * CopyFrom, which the second constructor runs to build a copy of any IEmployeeHrValue.
 */
using System;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    [Serializable]
    public class EmployeeHrValue : IEmployeeHrValue, ICopyFrom
    {
        private IIdentifier m_idHRValue;
        private IIdentifier m_idEmployee;
        private IIdentifier m_idElementDef;
        private IIdentifier m_idEvent;
        /// <summary>
        /// Until set, both dates keep the DateTime default, DateTime.MinValue.
        /// </summary>
        private DateTime m_DateFrom;
        private DateTime m_DateTill;
        private IIdentifier m_idDictionary;

        public EmployeeHrValue() { }

        /// <summary>
        /// The result takes the values of hrval; if hrval is null, every field keeps its default.
        /// </summary>
        public EmployeeHrValue( IEmployeeHrValue hrval )
        {
            CopyFrom( hrval );
        }

        #region ICopyFrom Members

        /// <summary>
        /// Overwrites all seven fields from obj, so no stale values remain from earlier state.
        /// </summary>
        public void CopyFrom( object obj )
        {
            var obj_hr = obj as IEmployeeHrValue;
            // Input of another type, or null, returns early and leaves the current fields
            // untouched.
            if (obj_hr == null)
            {
                return;
            }

            // A non-null identifier is wrapped in a new CIdentifier rather than stored as the
            // source reference; a null source stays null.
            if (obj_hr.idHRValue != null)
                m_idHRValue = new CIdentifier( obj_hr.idHRValue );
            else
                m_idHRValue = null;

            if (obj_hr.idEmployee != null)
                m_idEmployee = new CIdentifier( obj_hr.idEmployee );
            else
                m_idEmployee = null;

            if (obj_hr.idElementDef != null)
                m_idElementDef = new CIdentifier( obj_hr.idElementDef );
            else
                m_idElementDef = null;

            if (obj_hr.idEvent != null)
                m_idEvent = new CIdentifier( obj_hr.idEvent );
            else
                m_idEvent = null;

            // DateTime is a value type, so plain assignment keeps the source's dates.
            m_DateFrom = obj_hr.DateFrom;
            m_DateTill = obj_hr.DateTill;

            if (obj_hr.idDictionary != null)
                m_idDictionary = new CIdentifier( obj_hr.idDictionary );
            else
                m_idDictionary = null;
        }

        #endregion

        #region IEmployeeHrValue Members

        public IIdentifier idHRValue
        {
            get { return m_idHRValue; }
            // Unlike CopyFrom, the setters store the given reference as is, without wrapping it.
            set { m_idHRValue = value; }
        }

        public IIdentifier idEmployee
        {
            get { return m_idEmployee; }
            set { m_idEmployee = value; }
        }

        public IIdentifier idElementDef
        {
            get { return m_idElementDef; }
            set { m_idElementDef = value; }
        }

        public IIdentifier idEvent
        {
            get { return m_idEvent; }
            set { m_idEvent = value; }
        }

        public DateTime DateFrom
        {
            get { return m_DateFrom; }
            set { m_DateFrom = value; }
        }

        public DateTime DateTill
        {
            get { return m_DateTill; }
            set { m_DateTill = value; }
        }

        public IIdentifier idDictionary
        {
            get { return m_idDictionary; }
            set { m_idDictionary = value; }
        }

        #endregion
    }
}
