using System;
using System.Collections.Generic;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Defs;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Klasa implmenetuje IClasifValues jako słownik 
    /// którego kluczami są IIdentifier i zawierają
    /// identyfikatory poszczególnych wymiarów
    /// </summary>
    public class CClassifValues : Dictionary<IIdentifier, object>, IClassifValues
    {
        /// <summary>
        /// Tworzy nowy pusty projekt przypisań pracownika do klasyfikacji
        /// </summary>
        public CClassifValues()
        {}


        /// <summary>
        /// Tworzy kopię IClassifValues
        /// </summary>
        /// <param name="cv">IClassifValues z którego zostanie skopiowana wartość</param>
        public CClassifValues(IClassifValues cv)
        {
            // The base constructor has already left the dictionary empty, so the copy holds only
            // the source's pairs; it calls the virtual CopyFrom, so a derived override runs before
            // the derived constructor body.
            CopyFrom(cv);
        }


        /// <summary>
        /// Kopiuje wartości klasyfikacji
        /// </summary>
        /// <param name="src">IClassifValues z którego zostaną skopiowane wartości</param>
        public virtual void CopyFrom(object src)
        {
            // Anything that is not an IClassifValues is ignored and leaves this object unchanged.
            IClassifValues ds = src as IClassifValues;

            if (ds != null)
            {
                foreach (KeyValuePair<IIdentifier, object> valuePair in ds)
                {
                    // Add throws on a key already present, so copying into a non-empty object
                    // fails on any shared dimension.
                    Add(valuePair.Key, valuePair.Value);
                }

                m_DataState = ds.DataState;
                // The element id is wrapped in a new CIdentifier, while Classification is shared
                // by reference with the source.
                m_ElementId = new CIdentifier(ds.ElementId);
                m_Classification = ds.Classification;

            }
        }


        /// <summary>
        /// Implementacja IDataState.DataState
        /// </summary>
        public DataState DataState
        {
            get
            {
                return m_DataState;
            }
            set
            {
                m_DataState = value;
            }
        }
        private DataState m_DataState = DataState.Loaded;


        /// <summary>
        /// Implementacja IClassifValues.Classification
        /// </summary>
        public IClasification Classification
        {
            get
            {
                return m_Classification;
            }
            set
            {
                m_Classification = value;
            }
        }
        private IClasification m_Classification;


        /// <summary>
        /// Implementacja IClassifValues.ElementId
        /// </summary>
        public IIdentifier ElementId
        {
            get
            {
                return m_ElementId;
            }
            set
            {
                m_ElementId = value;
            }
        }
        private IIdentifier m_ElementId;


        /// <summary>
        /// Sprawdza czy na wymiarach podanych w dimsToCompare 
        /// znajdują się takie same id w wymiarze
        /// </summary>
        /// <param name="other">IClassifValues z którym są porównywane</param>
        /// <param name="dimsToCompare">ICollection<IIdentifier> wymiary które są porównywane</param>
        /// <returns>true gdy wartość wymiarów dla obu jest taka sama</returns>
        public bool DimensionsEqual(IClassifValues other, ICollection<IIdentifier> dimsToCompare)
        {
            foreach (IIdentifier currDim in dimsToCompare)
            {
                object myDimVal;
                // A missing dimension yields null, so a dimension absent on both sides counts as
                // equal, and absent on one side equals a stored null.
                TryGetValue(currDim, out myDimVal);

                object otherDimVal;
                other.TryGetValue(currDim, out otherDimVal);
                
                // object.Equals uses the values' own equality, so boxed 5 (int) and 5L (long) are
                // not equal.
                if (!object.Equals(myDimVal,otherDimVal)) 
                    return false;
            }

            // An empty dimsToCompare always gives true.
            return true;
        }

        /// <summary>
        /// Laczy wymiary
        /// </summary>
        /// <param name="other">IClassifValues z którym są łączone</param>
        /// <param name="dimsToMerge">Array<IIdentifier> wymiary które są łączone</param>
        /// <returns>true gdy laczenie poprawne</returns>
        public bool MergeDimensions(IClassifValues other, params IIdentifier[] dimsToMerge)
        {
            foreach (IIdentifier currDim in dimsToMerge)
            {
                object myDimVal;
                TryGetValue(currDim, out myDimVal);

                object otherDimVal;
                other.TryGetValue(currDim, out otherDimVal);

                // A dimension missing or null on the other side leaves this value untouched.
                if (otherDimVal != null)
                {
                    if (myDimVal == null)
                    {
                        this[currDim] = otherDimVal; // Jeżeli ten obiekt nie zawierał wymiaru
                    }
                    else
                    {
                        try
                        {
                            // Unboxing needs an exact int; a long, decimal or string throws and
                            // the catch leaves this value as it was. Example: 3 and 4 become 7,
                            // while 3 and "a" stay 3.
                            int myVal = (int)myDimVal;
                            int otherVal = (int)otherDimVal;
                            // Unchecked int addition, so a sum past int.MaxValue wraps to a
                            // negative value.
                            this[currDim] = myVal + otherVal;
                        }
                        catch
                        {
                            // Wartości, które nie są liczbami, pozostają bez zmian
                        }
                    }
                }
            }

            // Always true, so callers treat every merge as successful.
            return true;
        }




        #region IDRInterpreter Members

        /// <summary>
        /// Odczytuje obiekt z datareader-a
        /// </summary>
        /// <param name="dbReader">DbDataReader z którego zostanie odczytany obiekt</param>
        /// <param name="columns">Dictionary<string, string> Słownik z listą kolumn i prefixów</param>
        /// <returns>true gdy odczyt się powiedzie</returns>
        public virtual bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            string columnPrefix = string.Empty;
            // Without the prefix key TryGetValue sets columnPrefix to null, and null + name
            // concatenates to just the name, so unprefixed columns are read.
            columns.TryGetValue(CClassifValues.ColumnsPrefixKey, out columnPrefix);

            // A row whose element id is DBNull or not a Guid is skipped, leaving the object empty
            // with no ElementId, and still returns true.
            if (dbReader[columnPrefix + FClasifications.ClasificationElementIdColumnName] is Guid)
            {
                m_ElementId = new CIdentifier((Guid)dbReader[columnPrefix+FClasifications.ClasificationElementIdColumnName]);

                // Classification must be set beforehand, otherwise this throws
                // NullReferenceException.
                foreach (IExtDimension currExtDim in m_Classification.ClasificationDef.ExtDimensions)
                {
                    // GetOrdinal throws if the reader lacks a column for any extended dimension;
                    // null columns are simply left out of the dictionary.
                    if (!dbReader.IsDBNull(dbReader.GetOrdinal(columnPrefix+FClasifications.DimColumnName(currExtDim.Symbol))))
                        Add(currExtDim.Id, dbReader[columnPrefix+FClasifications.DimColumnName(currExtDim.Symbol)]);
                }
            }

            return true;
        }

        /// <summary>
        /// Statyczny prefix przekazywany do obiektu, załączany do odczytywanych kolumn
        /// </summary>
        static public readonly string ColumnsPrefixKey = "ClassifValues_ColumnsPrefixKey";

        #endregion

        #region IEquatable<IClassifValues> Members

        public override int GetHashCode()
        {
            // The hash is reference-based while Equals compares content, so equal objects can hash
            // differently and dictionary or set lookups may miss.
            return base.GetHashCode();
        }

        /// <summary>
        /// Podstawowy Equals uzupełniony o sprawdzenie IClassifValues.ElementId
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is IClassifValues)
            {
                // Routes to the typed overload, which compares element id and all dimensions of
                // the classification.
                return Equals(obj as IClassifValues);
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Sprawdza czy identyfikator elementu i wartości wymiarów się zgadzają
        /// </summary>
        public bool Equals(IClassifValues other)
        {
            // Other must be non-null and this object must have a Classification, otherwise this
            // throws.
            if (!object.Equals(m_ElementId, other.ElementId))
                return false;
            else
                return DimensionsEqual(other, m_Classification.ClasificationDef.Dimensions);

        }

        #endregion
    }

}
