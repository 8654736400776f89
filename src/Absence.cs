/*
 * Represents an absence as a serializable employee event that adds no members of its own, only
 * constructors that forward an absence or event to the base.
 */
using System;
using Cyvetro.Common.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    [Serializable]
    public class Absence : EmployeeEvent, IAbsence
    {
        #region Constructors

        public Absence() : base() {
        }

        public Absence(IAbsence absence)
            : base(absence) {
        }

        public Absence(IEmployeeEvent emplEvent)
            : base(emplEvent) {
        }

        #endregion // Constructors
    }
}
