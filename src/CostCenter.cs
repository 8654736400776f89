/*
 * Holds a cost center's identifier, display name, number and two account numbers. These are filled
 * by the full constructor, by CopyFrom from another CostCenter, or by Read from the current
 * DbDataReader row. Read finds its columns through a name prefix stored in the columns dictionary
 * under ColumnsPrefixKey, so cost center columns can sit in the same row as other entities'
 * columns. KDFEmployee.Read calls the three-argument Read with its own dictionary and field list.
 */
using System.Data.Common;
using System.Collections.Generic;
using System;

using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    [Serializable]
    public class CostCenter : ICostCenter, ICopyFrom
    {
        private IIdentifier m_Identifier;
        private string m_DisplayName;
        private string m_Number;
        private string m_AccountNumber;
        private string m_SyntheticAccountNumber;

        /// <summary>
        /// The value stored under this key is prepended to each column name, e.g. "cc_" makes Read
        /// look for "cc_guid" and "cc_number".
        /// </summary>
        public static readonly string ColumnsPrefixKey = "CostCenter_ColumnsPrefixKey";

        public CostCenter()
        {
            Identifier = CIdentifier.Empty;
        }

        /// <summary>
        /// Identifier starts as CIdentifier.Empty because CopyFrom copies nothing unless e is a
        /// CostCenter instance.
        /// </summary>
        public CostCenter(ICostCenter e)
        {
            Identifier = CIdentifier.Empty;
            CopyFrom(e);
        }

        /// <summary>
        /// Stores each argument as given, with no CIdentifier.Empty default, so a null identifier
        /// stays null.
        /// </summary>
        public CostCenter(string accountNumber, string displayName, IIdentifier identifier, string number, string syntheticAccountNumber)
        {
            m_AccountNumber = accountNumber;
            m_DisplayName = displayName;
            m_Identifier = identifier;
            m_Number = number;
            m_SyntheticAccountNumber = syntheticAccountNumber;
        }

        #region ICopyFrom Members
        /// <summary>
        /// Only a CostCenter source is copied; null or any other type leaves this instance
        /// unchanged.
        /// </summary>
        public void CopyFrom(object source)
        {
            CostCenter p;
            p = source as CostCenter;
            if (p != null)
            {
                m_Identifier = p.Identifier;
                m_DisplayName = p.m_DisplayName;
                m_Number = p.m_Number;
                m_AccountNumber = p.AccountNumber;
                m_SyntheticAccountNumber = p.SyntheticAccountNumber;
            }
        }
        #endregion
        #region ICostCenter Members

        public IIdentifier Identifier
        {
            get { return m_Identifier; }
            set { m_Identifier = value; }
        }
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }
        public string Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }
        public string AccountNumber
        {
            get { return m_AccountNumber; }
            set { m_AccountNumber = value; }
        }
        public string SyntheticAccountNumber
        {
            get { return m_SyntheticAccountNumber; }
            set { m_SyntheticAccountNumber = value; }
        }
        #endregion
        #region IDRInterpreter Members

        /// <summary>
        /// Collects the names of columns that are not DBNull in the current row, so the overload
        /// below treats null columns exactly like absent ones.
        /// </summary>
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            List<string> fields = new List<string>();
            for (int i = 0; i < dbReader.FieldCount; ++i)
            {
                if (dbReader.IsDBNull(i)) continue;
                fields.Add(dbReader.GetName(i));
            }
            return Read(dbReader, columns, fields);
        }

        /// <summary>
        /// Always returns true. With no prefix entry, columnsPrefix stays null, and null + "guid"
        /// is "guid", so unprefixed names are used. Contains compares names case-sensitively.
        /// </summary>
        public bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns, List<string> fields)
        {
            string columnsPrefix = null;
            columns.TryGetValue(ColumnsPrefixKey, out columnsPrefix);

            // The guid column decides whether a cost center is present. Either way, all fields are
            // first reset to CIdentifier.Empty and empty strings, and only when guid is listed are
            // the listed columns copied over them.
            if (fields.Contains(columnsPrefix + "guid"))
            {
                m_Identifier = CIdentifier.Empty;
                m_DisplayName = "";
                m_Number = "";
                m_AccountNumber = "";
                m_SyntheticAccountNumber = "";

                int idcore = 0;
                if (fields.Contains(columnsPrefix + "id"))
                {
                    // This is an unboxing cast, so id must hold an Int32; without id, the
                    // identifier's numeric part is 0.
                    idcore = (int)dbReader[columnsPrefix + "id"];
                }
                Guid guid = (Guid)dbReader[columnsPrefix + "guid"];
                m_Identifier = new CIdentifier(idcore, guid);

                if (fields.Contains(columnsPrefix + "displayname"))
                {
                    m_DisplayName = (string)dbReader[columnsPrefix + "displayname"];
                }

                if (fields.Contains(columnsPrefix + "number"))
                {
                    m_Number = (string)dbReader[columnsPrefix + "number"];
                }

                if (fields.Contains(columnsPrefix + "accountnumber"))
                {
                    m_AccountNumber = (string)dbReader[columnsPrefix + "accountnumber"];
                }

                if (fields.Contains(columnsPrefix + "syntheticaccountnumber"))
                {
                    m_SyntheticAccountNumber = (string)dbReader[columnsPrefix + "syntheticaccountnumber"];
                }
            }
            else
            {
                m_Identifier = CIdentifier.Empty;
                m_DisplayName = "";
                m_Number = "";
                m_AccountNumber = "";
                m_SyntheticAccountNumber = "";
            }

            return true;
        }
        #endregion
    }
}
