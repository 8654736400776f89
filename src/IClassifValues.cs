using System;
using System.Collections.Generic;

using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// A classification value set keyed by dimension identifier; it also supports copying,
    /// equality, data-state tracking and interpretation.
    /// </summary>
    public interface IClassifValues : IDictionary<IIdentifier, Object>, ICopyFrom, IEquatable<IClassifValues>, IDataState, IDRInterpreter
    {
        /// <summary>
        /// Pobiera/ustawia klasyfikację
        /// </summary>
        IClasification Classification { get; set; }

        /// <summary>
        /// Pobiera/ustawia Id elementu
        /// </summary>
        IIdentifier ElementId { get; set; }

        /// <summary>
        /// Porównuje wskazane wymiary z innym obiektem
        /// </summary>
        bool DimensionsEqual(IClassifValues other, ICollection<IIdentifier> dimsToCompare);

        /// <summary>
        /// Łączy wskazane wymiary z innego obiektu
        /// </summary>
        bool MergeDimensions(IClassifValues other, params IIdentifier[] dimsToMerge);
    }
}
