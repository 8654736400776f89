/*
 * Binds the generic set to RCP entries, so Read creates a CRCPClassifValues per row, holding its
 * dimension values and its RCP entry.
 */
using System;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class RCPClassifValuesSet : ClassifValuesSet<IRCPClassifValues, CRCPClassifValues>
    {
        public RCPClassifValuesSet()
        {}

        public RCPClassifValuesSet(IClasification ic)
            : base(ic)
        {
        }
        
        /// <summary>
        /// Copy ctor
        /// </summary>
        public RCPClassifValuesSet(RCPClassifValuesSet cvs)
            : base(cvs)
        {
        }
    
        /// <summary>
        /// Only delegates to the base, which appends the source set's elements as shared references
        /// and ignores any other object.
        /// </summary>
        public override void CopyFrom(Object src)
        {
            base.CopyFrom(src);
        }
    }
}
