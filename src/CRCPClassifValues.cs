using System;
using System.Collections.Generic;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Defs;
using System.Data.SqlClient;
using System.Data.Common;
using Cyvetro.Common.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class CRCPClassifValues : CClassifValues, IRCPClassifValues
    {
        /// <summary>
        /// Tworzy nowy pusty projekt przypisań pracownika do klasyfikacji
        /// </summary>
        public CRCPClassifValues()
        {}


        /// <summary>
        /// Tworzy kopię IClassifValues
        /// </summary>
        /// <param name="cv">IClassifValues z którego zostanie skopiowana wartość</param>
        public CRCPClassifValues(CRCPClassifValues cv)
        {
            CopyFrom(cv);
        }


        /// <summary>
        /// Kopiuje wartości klasyfikacji wraz z wpisem RCP
        /// </summary>
        /// <param name="src">CRCPClassifValues z którego zostaną skopiowane wartości</param>
        public override void CopyFrom(object src)
        {
            // The base copies dimensions, element id, state and classification; only the RCP entry
            // is added here.
            base.CopyFrom(src);

            CRCPClassifValues ds = src as CRCPClassifValues;

            if (ds != null)
            {
                // The RCP entry is copied, not shared; a null source entry goes to the
                // CKDFRcpEntry copy constructor.
                m_RCP = new CKDFRcpEntry(ds.RCP);
            }
        }


        /// <summary>
        /// Implementacja IRCPClassifValues.RCP
        /// </summary>
        public IRcpEntry RCP
        {
            get
            {
                return m_RCP;
            }
            set
            {
                // The setter stores a copy, so later changes to the passed entry do not affect
                // this object.
                m_RCP = new CKDFRcpEntry(value);
            }
        }
        private CKDFRcpEntry m_RCP;


        #region IDRInterpreter Members

        /// <summary>
        /// Odczytuje obiekt z datareader-a
        /// </summary>
        /// <param name="dbReader">DbDataReader z którego zostanie odczytany obiekt</param>
        /// <param name="columns">Dictionary<string, string> Słownik z listą kolumn i prefixów</param>
        /// <returns>true gdy odczyt się powiedzie</returns>
        public override bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            if (!base.Read(dbReader, columns))
                return false;

            string rcpPrefix = string.Empty;
            columns.TryGetValue(CKDFRcpEntry.ColumnsPrefixKey, out rcpPrefix);
            
            // Replaces the element id from the base read with an int id and Guid from the RCP
            // columns; a DBNull in either throws InvalidCastException.
            ElementId = new CIdentifier((int)dbReader[rcpPrefix + RCPTable.idColumn.ColumnName], (Guid)dbReader[rcpPrefix + RCPTable.GuidColumn.ColumnName]);

            m_RCP = new CKDFRcpEntry();

            // A failed RCP read returns false with dimensions and ElementId already filled.
            if (!m_RCP.Read(dbReader, columns))
                return false;

            return true;
        }

        #endregion

        /// <summary>
        /// One shared table instance, used only for its column names.
        /// </summary>
        static public readonly KDFDataSet.RCPDataTable RCPTable = new KDFDataSet.RCPDataTable();
    }
}
