/*
 * Wraps a person record and an optional employee record as an IHRPerson. Identifier and name
 * properties return null or an empty string when no person is held. The employee, when not
 * supplied, is fetched on first access through HRPersonsService.GetEmployeePerson using this
 * person's identifier, then cached.
 */
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Persons;

namespace Cyvetro.Kadry.KDFAppServices
{
  /// <summary>
  /// Sample implementation of IHRPerson
  /// </summary>
  public class HRPerson : IHRPerson
  {
    IPerson _person = null;
    Cyvetro.Common.Interfaces.IKDFEmployee _employee = null;

    public HRPerson() 
      : this(null) { }

    public HRPerson(IPerson person) 
      : this(person, null) { }

    public HRPerson(IPerson person, IKDFEmployee employee)
    {
      _person = person;
      _employee = employee;
    }

    #region IHRPerson Members

    public IIdentifier Identifier
    {
      get 
      {
        if (_person != null)
          return _person.Id;
        return null;
      }
    }

    public string FirstName
    {
      get 
      {
        if (_person != null)
          return _person.Firstname;
        return "";
      }
    }

    public string LastName
    {
      get 
      {
        if (_person != null)
          return _person.Surname;
        return "";
      }
    }

    public IKDFEmployee Employee
    {
      get 
      {
        // A lookup runs only while the cache is null. If it finds no employee, the field stays
        // null and the next access queries again. With no person, the lookup receives a null
        // identifier.
        if (_employee == null)
          HRPersonsService.GetEmployeePerson(out _employee, Identifier);
        return _employee;
      }
    }

    public IPerson Person
    {
      get 
      {
        return _person;
      }
    }

    #endregion IHRPerson Members
  }
}
