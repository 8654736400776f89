using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Defs;
using System.Data.Common;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// TCreateType is instantiated per row while reading; TClassifValues is the type the list
    /// stores.
    /// </summary>
    public class ClassifValuesSet<TClassifValues, TCreateType> : List<TClassifValues>, IDRInterpreter, ICopyFrom
        where TClassifValues : class, IClassifValues
        where TCreateType : TClassifValues, new()
    {
        /// <summary>
        /// Creates a list object that is empty and has the default initial capacity.
        /// </summary>
        public ClassifValuesSet()
        {}

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="ic">IClasification used by this set</param>
        public ClassifValuesSet(IClasification ic)
        {
            // Passed to every element created by Read; the copy constructor takes it over.
            m_Classification = ic;
        }

        /// <summary>
        /// Copy ctor
        /// </summary>
        public ClassifValuesSet(ClassifValuesSet<TClassifValues, TCreateType> cvs)
            : base(cvs)
        {
            m_Classification = cvs.m_Classification;
        }

        #region ICopyFrom Members

        /// <summary>
        /// Appends all values of the given set
        /// </summary>
        public virtual void CopyFrom(Object src)
        {
            ClassifValuesSet<TClassifValues, TCreateType> ads = src as ClassifValuesSet<TClassifValues, TCreateType>;

            if (ads != null)
            {
                // Appends the same element references rather than copies, so both sets share and
                // can mutate them.
                AddRange(ads);
            }
        }

        #endregion


        /// <summary>
        /// IClassification object used by this set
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
        /// Reads itself values from DB using provided data reader.
        /// </summary>
        /// <param name="dbReader">Data reader from which values will be readed.</param>
        /// <param name="columns">Dictionary of all columns and prefixes</param>
        public virtual bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            while (dbReader.Read())
            {
                TClassifValues cv = new TCreateType();

                cv.Classification = Classification;

                // An element that fails to read is not added, and the set reports the failure.
                if (!cv.Read(dbReader, columns))
                    return false;
                Add(cv);
            }

            return true;
        }


        /// <summary>
        /// Wybiera z listy klasyfikacji wartości pasujące do wartości z IClassifValues
        /// </summary>
        /// <param name="toMatch">IClassifValues z którym klasyfikacje mają zostać porównane</param>
        /// <param name="dimsToCompare">ICollection<IIdentifier> lista wymiarów na których ma zachodzić porównanie</param>
        /// <returns>Lista klasyfikacji (Get można modyfikować)</returns>
        public List<TClassifValues> GetMatching(TClassifValues toMatch, ICollection<IIdentifier> dimsToCompare)
        {
            List<TClassifValues> outList = new List<TClassifValues>();

            foreach (TClassifValues currCV in this)
            {
                // Relies on DimensionsEqual, so a dimension missing on both sides still matches.
                if (currCV.DimensionsEqual(toMatch, dimsToCompare))
                {
                    outList.Add(currCV);
                }
            }

            return outList;
        }

        /// <summary>
        /// Laczy wartosci wymiarow kiedy takie samze wystąpią w wymiarach o takich samych wartościach
        /// Fraza "takie same" oznacza że wszystkie dostarczone wymiary muszą mieć idetyczne wartości
        /// </summary>
        /// <param name="dimsToMatch">Array<IIdentifier> wymiary na których mają być porównywane / czy == </param>
        /// <param name="dimsToMerge">Array<IIdentifier> wymiary które są łączone</param>
        /// <returns>true gdy laczenie poprawne</returns>
        public virtual bool MergeByDimensionValues(ICollection<IIdentifier> dimsToMatch, params IIdentifier[] dimsToMerge)
        {
            for (int currCV = 0; currCV < Count; currCV++)
            {
                TClassifValues myVV = this[currCV];

                // The result includes myVV itself, which is skipped below.
                List<TClassifValues> toMerge = GetMatching(myVV, dimsToMatch);

                if (toMerge.Count > 0)
                {
                    foreach (TClassifValues currMergeVV in toMerge)
                    {
                        if (currMergeVV == myVV) continue;

                        if (myVV.MergeDimensions(currMergeVV, dimsToMerge))
                        {
                            // The merged element is removed by Remove, which matches with Equals,
                            // so the first content-equal element goes, not necessarily this
                            // reference.
                            Remove(currMergeVV);
                            // Resets the scan after a removal because indexes have shifted; the
                            // following ++ makes it resume at 0, so every element is revisited.
                            // Cost can grow quadratically or worse with list size.
                            currCV = -1;
                        }


                    }
                }
            }

            return true;
        }
    }
}
