/*
 * Holds an employee record keyed by a numeric IdKDF and an IIdentifier IdSC, together with names,
 * birth date, sex, employment type, position, start date and cost center. Values come from the
 * constructors, from CopyFrom with another KDFEmployee, or from Read. Read maps one DbDataReader
 * row through a column-name prefix taken from the columns dictionary. When that dictionary also
 * has a CostCenter prefix, Read fills a nested CostCenter from the same row and field list.
 * Identifier merges both ids into a new CIdentifier on each call.
 */
using System.Data.Common;
using System.Collections.Generic;
using System;

using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Employees;
using Cyvetro.Kadry.KDFAppServices;

namespace Cyvetro.Kadry.KDFAppServices
{    [Serializable]
    public class KDFEmployee : IKDFEmployee, ICopyFrom, IDRInterpreter
    {
        private uint m_IdKDF;
        private IIdentifier m_IdSC;

        private string m_FirstName;
        private string m_LastName;
        private DateTime m_BirthDate;
        private string m_PositionName;
        /// <summary>
        /// Sex and type start as Male and Unknown; Read changes them only when the plec or etat
        /// column is non-null.
        /// </summary>
        private EEmployeeSex m_EmployeeSex = EEmployeeSex.Male;
        private EEmployeeType m_EmployeeType = EEmployeeType.Unknown;
        private DateTime m_BeginingDate;
        private ICostCenter m_CostCenter;

        public static readonly string ColumnsPrefixKey = "KDFEmployee_ColumnsPrefixKey";

        public KDFEmployee()
        {
        }

        public KDFEmployee(uint idKDF, IIdentifier idSC)
        {
            m_IdKDF = idKDF;
            m_IdSC = idSC;
        }

        /// <summary>
        /// Copies only when e is a KDFEmployee instance; any other IKDFEmployee leaves all fields
        /// at their defaults.
        /// </summary>
        public KDFEmployee(IKDFEmployee e)
        {
            CopyFrom(e);
        }

        #region ICopyFrom Members
        public void CopyFrom(object source)
        {
            KDFEmployee p;
            p = source as KDFEmployee;
            if (p != null)
            {
                m_IdKDF = p.IdKDF;
                m_IdSC = p.m_IdSC;
                m_BirthDate = p.BirthDate;
                m_FirstName = p.FirstName;
                m_LastName = p.LastName;
                m_EmployeeSex = p.EmployeeSex;
                m_EmployeeType = p.EmployeeType;
                // The cost center reference is assigned as is, so both employees point to the same
                // cost center object afterwards.
                m_CostCenter = p.CostCenter;
                m_BeginingDate = p.BeginingDate;
                m_PositionName = p.m_PositionName;
            }
        }
        #endregion

        /// <summary>
        /// Only the ids, birth date and names come from e; position, start date, cost center, sex
        /// and type keep their defaults.
        /// </summary>
        public KDFEmployee(uint idKDF, IEmployee e)
        {
            m_IdKDF = idKDF;
            m_IdSC = e.Id;
            m_BirthDate = e.Person.BirthDate;
            m_FirstName = e.Person.Firstname;
            m_LastName = e.Person.Surname;
        }

        public IIdentifier Identifier
        {
            // A null IdSC gives Guid.Empty as the guid part; IdKDF is cast to int for the numeric
            // part.
            get { return new CIdentifier((int)m_IdKDF, m_IdSC != null ? m_IdSC.GuidId : Guid.Empty); }
        }

        public uint IdKDF
        {
            get { return m_IdKDF; }
            set { m_IdKDF = value; }
        }
        public IIdentifier IdSC
        {
            get { return m_IdSC; }
            set { m_IdSC = value; }
        }
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }
        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        public DateTime BirthDate
        {
            get { return m_BirthDate; }
            set { m_BirthDate = value; }
        }
        public string PositionName
        {
            get { return m_PositionName; }
            set { m_PositionName = value; }
        }
        public EEmployeeSex EmployeeSex
        {
            get { return m_EmployeeSex; }
            set { m_EmployeeSex = value; }
        }
        public EEmployeeType EmployeeType
        {
            get { return m_EmployeeType; }
            set { m_EmployeeType = value; }
        }
        public DateTime BeginingDate
        {
            get { return m_BeginingDate; }
            set { m_BeginingDate = value; }
        }
        public ICostCenter CostCenter
        {
            get { return m_CostCenter; }
            set { m_CostCenter = value; }
        }

        public override string ToString()
        {
            // Null names or position print as empty text, and no space precedes the parenthesis,
            // e.g. "A B(12) Clerk " followed by the start date.
            return m_FirstName + " " + m_LastName + "(" + m_IdKDF.ToString() + ")" + " " + m_PositionName + " " + m_BeginingDate;
        }
        /// <summary>
        /// Wczytuje pracownika z czytnika danych
        /// </summary>
        /// <param name="dbReader">Czytnik danych z relacyjnej bazy danych</param>
        /// <param name="columns">Prefiksy nazw kolumn</param>
        /// <returns>Zawsze true</returns>
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            string columnsPrefix = null;
            columns.TryGetValue(ColumnsPrefixKey, out columnsPrefix);
            // Only non-DBNull columns enter fields, so null columns count as absent. The matching
            // fields then keep whatever they held, including values from an earlier Read on the
            // same instance.
            List<string> fields = new List<string>();
            for (int i = 0; i < dbReader.FieldCount; ++i)
            {
                if (dbReader.IsDBNull(i)) continue;
                fields.Add(dbReader.GetName(i));
            }

            // id, idCore and Guid are read with no fields check, so they must be present and
            // non-null; id is unboxed as Int32 before the conversion to uint.
            m_IdKDF = (uint)(int)dbReader[columnsPrefix + "id"];
            m_IdSC = new CIdentifier((int)dbReader[columnsPrefix + "idCore"], (Guid)dbReader[columnsPrefix + "Guid"]);

            if (fields.Contains(columnsPrefix + "dataurodz"))
            {
                m_BirthDate = (DateTime)dbReader[columnsPrefix + "dataurodz"];
            }

            if (fields.Contains(columnsPrefix + "imie1"))
            {
                m_FirstName = (string)dbReader[columnsPrefix + "imie1"];
            }

            if (fields.Contains(columnsPrefix + "nazwisko"))
            {
                m_LastName = (string)dbReader[columnsPrefix + "nazwisko"];
            }
            if (fields.Contains(columnsPrefix + "plec"))
            {
                // Only the exact lowercase "k" gives Female; any other non-null value gives Male.
                m_EmployeeSex = (string)dbReader[columnsPrefix + "plec"] == "k" ? EEmployeeSex.Female : EEmployeeSex.Male;
            }
            if (fields.Contains(columnsPrefix + "etat"))
            {
                // Flags are tested in order and the first true one wins, e.g. etat false, cywil
                // false, coprat true gives RetiredContinueToWork. The later flags have no fields
                // check, so each one reached must be non-null.
                if ((bool)dbReader[columnsPrefix + "etat"])
                    m_EmployeeType = EEmployeeType.ActualWorker;
                else if ((bool)dbReader[columnsPrefix + "cywil"])
                    m_EmployeeType = EEmployeeType.CivilContract;
                else if ((bool)dbReader[columnsPrefix + "coprat"])
                    m_EmployeeType = EEmployeeType.RetiredContinueToWork;
                else if ((bool)dbReader[columnsPrefix + "planed"])
                    m_EmployeeType = EEmployeeType.Planed;
                else if ((bool)dbReader[columnsPrefix + "archiv"])
                    m_EmployeeType = EEmployeeType.Archived;
                else
                    m_EmployeeType = EEmployeeType.Unknown;
            }

            if (fields.Contains(columnsPrefix + "beginingdate"))
            {
                m_BeginingDate = (DateTime)dbReader[columnsPrefix + "beginingdate"];
            }
            if (fields.Contains(columnsPrefix + "positionname"))
            {
                m_PositionName = (string)dbReader[columnsPrefix + "positionname"];
            }
            // The nested read runs only when a CostCenter prefix is supplied and the prefixed id
            // is non-null; otherwise m_CostCenter keeps its previous value. Passing fields on
            // spares CostCenter.Read a second scan of the row.
            if (columns.TryGetValue(KDFAppServices.CostCenter.ColumnsPrefixKey, out string costcenterColumnsPrefix)
                && fields.Contains(costcenterColumnsPrefix + "id"))
            {
                // Stored before reading; if the prefixed guid is null or absent, CostCenter.Read
                // leaves it with CIdentifier.Empty and empty strings.
                CostCenter costcenter = new CostCenter();
                m_CostCenter = costcenter;
                costcenter.Read(dbReader, columns, fields);
            }

            return true;
        }
    }
}
