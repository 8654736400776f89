/*
 * Carries a person-change notification that holds either a wrapped person or only the person's
 * identifier, together with the change type. HRPersonsService builds the identifier form when the
 * changed person cannot be reloaded.
 */
using System;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Arguments of a person change notification
    /// </summary>
    public class HRPersonChangedEventArgs : EventArgs
    {
        IHRPerson _person;
        DataChangeType _changeType;
        IIdentifier _personID;

        public HRPersonChangedEventArgs(IHRPerson person, DataChangeType changeType)
        {
            _person = person;
            _changeType = changeType;
        }

        public HRPersonChangedEventArgs(IIdentifier personID, DataChangeType changeType)
        {
            _personID = personID;
            _changeType = changeType;
        }

        public IHRPerson Person
        {
            get
            {
                return _person;
            }
        }

        public DataChangeType ChangeType
        {
            get
            {
                return _changeType;
            }
        }

        public IIdentifier PersonID
        {
            get
            {
                // When built from a person, the identifier is read from that person. When built
                // from an identifier, that identifier is returned and Person is null.
                if (_personID == null && Person != null)
                    return Person.Identifier;
                return _personID;
            }
        }
    }
}
