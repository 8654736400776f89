/*
 * Exposes person and employee data as IHRPerson objects through static methods and relays change
 * notifications to its own subscribers. Initialize creates the subscriber list and hooks person
 * and employee source events; Deinitialize clears the list and unhooks them, so PersonChanged
 * subscriptions require Initialize to have run. Every employee event is turned into a person
 * change: the employee is resolved to its person, the person is reloaded, and each subscriber
 * receives new change args. Errors are collected into the returned result objects instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Persons;
using Symfonia.Common.Subjects;
using Symfonia.Common.DAL;
using Symfonia.Common.Subjects.Employees;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// HR & Persons Service
    /// </summary>
    public class HRPersonsService
    {
        /// <summary>
        /// Set while Initialize or Deinitialize is running; while it is set, either call returns at
        /// once without doing anything.
        /// </summary>
        static bool _initializing = false;
        /// <summary>
        /// Serves both as the lock shared by Initialize and Deinitialize and as the flag telling
        /// whether initialization has completed.
        /// </summary>
        static BoolLock _initialized = new BoolLock(false);
        /// <summary>
        /// Subscribers of PersonChanged; this list exists only between Initialize and Deinitialize.
        /// </summary>
        static List<ResultEventHandler<HRPersonChangedEventArgs>> _personChanged;


        public static event ResultEventHandler<HRPersonChangedEventArgs> PersonChanged
        {
            add
            {
                // Each delegate is stored once: adding an equal delegate again does nothing, and
                // removing one that is not in the list does nothing either.
                if (!_personChanged.Contains(value))
                    _personChanged.Add(value);
            }
            remove
            {
                if (_personChanged.Contains(value))
                    _personChanged.Remove(value);
            }
        }

        /// <summary>
        /// Inicjalizuj HR & Core Services.
        /// </summary>
        public static IResult Initialize()
        {
            CResult result = new CResult("Cyvetro.Kadry.KDFAppServices.PersonsService.Initialize");
            try
            {
                // Recreates the lock object if it is null, so there is always an object to lock
                // on.
                if (_initialized == null)
                    _initialized = new BoolLock(false);
                lock (_initialized)
                {
                    // Repeated calls after a successful run return the fresh result with nothing
                    // added, which makes Initialize safe to call more than once.
                    if (_initializing || _initialized)
                        return result;
                    try
                    {
                        //set initializing
                        _initializing = true;
                        //permanent initialization
                        _personChanged = new List<ResultEventHandler<HRPersonChangedEventArgs>>();
                        // The subscriber list is created before the source events are hooked, so a
                        // notification that arrives right after hooking already finds a list to
                        // iterate.
                        FPersons.PersonChanged += new ResultEventHandler<PersonChangedEventArgs>(FPersons_PersonChanged);
                        FKDFEmployees.EmployeeAdded += new EventHandlerTyped<IKDFEmployee>(FKDFEmployees_EmployeeChanged);
                        FKDFEmployees.EmployeeModified += new EventHandlerTyped<IKDFEmployee>(FKDFEmployees_EmployeeChanged);
                        FKDFEmployees.EmployeeRemoved += new EventHandlerTyped<IIdentifier>(FKDFEmployees_EmployeeRemoved);
                        FKDFEmployees.EmployeeTypeChanged += new EventHandlerTyped<IKDFEmployee>(FKDFEmployees_EmployeeChanged);
                        //set as initialized
                        _initialized.State = true;
                    }
                    finally
                    {
                        // Runs in finally so that a failure partway through does not leave the
                        // service stuck in the initializing state; State becomes true only after
                        // every hook has succeeded.
                        _initializing = false;
                    }
                }
            }
            catch (BadResultException brEx)
            {
                // Failures end up as entries in the returned result, and the caller must check
                // that result.
                result.Add(brEx.Result);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Deinicjalizuj HR & Core Services.
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult result = new CResult("Cyvetro.Kadry.KDFAppServices.PersonsService.Deinitialize");
            try
            {
                lock (_initialized)
                {
                    // Does nothing unless a previous Initialize has completed.
                    if (_initializing || !_initialized)
                        return result;
                    try
                    {
                        //set initializing
                        _initializing = true;
                        //release handlers
                        _personChanged = null;
                        // Detaching with a new delegate works because delegates compare equal by
                        // target and method, and for these static handlers that matches the
                        // delegate attached in Initialize.
                        FPersons.PersonChanged -= new ResultEventHandler<PersonChangedEventArgs>(FPersons_PersonChanged);
                        FKDFEmployees.EmployeeAdded -= new EventHandlerTyped<IKDFEmployee>(FKDFEmployees_EmployeeChanged);
                        FKDFEmployees.EmployeeModified -= new EventHandlerTyped<IKDFEmployee>(FKDFEmployees_EmployeeChanged);
                        FKDFEmployees.EmployeeRemoved -= new EventHandlerTyped<IIdentifier>(FKDFEmployees_EmployeeRemoved);
                        FKDFEmployees.EmployeeTypeChanged -= new EventHandlerTyped<IKDFEmployee>(FKDFEmployees_EmployeeChanged);
                        //set as not initialized
                        _initialized.State = false;
                    }
                    finally
                    {
                        _initializing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Pobierz listę osób.
        /// </summary>
        public static IResult GetPersons(out List<IHRPerson> persons)
        {
            CResult result = new CResult("Cyvetro.Kadry.KDFAppServices.PersonsService.GetPersons");
            // persons is never null on return; because people are added only in the last step, an
            // early error return leaves it empty.
            persons = new List<IHRPerson>();
            try
            {
                #region Pobierz pracowników KDF
                // Employees are keyed by their GUID; when a GUID repeats, the first record read is
                // kept.
                Dictionary<Guid, KDFEmployee> kdfEmployees = new Dictionary<Guid, KDFEmployee>();
                //pobierz pracowników
                DREnumerable<KDFEmployee> dred;
                if (result.Check(FKDFEmployees.GetKDFEmployees(out dred)).Error)
                    return result;
                foreach (KDFEmployee kdfEmployee in dred)
                    if (!kdfEmployees.ContainsKey(kdfEmployee.IdSC.GuidId))
                        kdfEmployees.Add(kdfEmployee.IdSC.GuidId, kdfEmployee);
                #endregion Pobierz pracowników KDF
                #region Pobierz powiązania pracowników i osób
                Dictionary<Guid, Guid> employeePersonIdDictionary = new Dictionary<Guid, Guid>();
                //pobierz powiązania
                DSSubjects.EmployeesDataTable et = new DSSubjects.EmployeesDataTable();
                // Only two columns are requested, so in each row index 0 holds the employee GUID
                // and index 1 holds the person GUID.
                List<IResultColumn> cols = new List<IResultColumn>(new IResultColumn[]
                    { 
                        new CResultColumn(et.GuidColumn), 
                        new CResultColumn(et.PersonGuidColumn)
                    });
                IDALResult dalr = DALFExec.ExecuteCmd(new CDALRequest(et, null, cols, null, null, null, null, null, ResultSetModifiers.None));
                if (result.Check(dalr).Error)
                    return result;
                // Rows are read only when exactly one table comes back; otherwise no links are
                // known and every person is wrapped without an employee.
                if (dalr.ResultDataSet != null && dalr.ResultDataSet.Tables != null && dalr.ResultDataSet.Tables.Count == 1)
                    foreach (System.Data.DataRow dr in dalr.ResultDataSet.Tables[0].Rows)
                    {
                        Guid personGuidId = (Guid)dr[1];
                        Guid employeeGuidId = (Guid)dr[0];
                        // The dictionary is keyed by person GUID, so a person linked to several
                        // employees keeps only the first employee row read.
                        if (!employeePersonIdDictionary.ContainsKey(personGuidId))
                            employeePersonIdDictionary.Add(personGuidId, employeeGuidId);
                    }
                #endregion Pobierz powiązania pracowników i osób
                #region Pobierz osoby
                //pobierz listę osób
                DREnumerable<CPerson> drep;
                if (result.Check(FPersons.GetPersons(out drep, null)).Error)
                    return result;
                //wrapuj osoby
                foreach (CPerson cperson in drep)
                {
                    // A person receives an employee only if it has a link and the linked employee
                    // was loaded. For example, person P linked to employee E that is missing from
                    // the employee list is wrapped alone, and its Employee property looks the
                    // employee up on first access.
                    if (employeePersonIdDictionary.ContainsKey(cperson.Id.GuidId) && kdfEmployees.ContainsKey(employeePersonIdDictionary[cperson.Id.GuidId]))
                        persons.Add(new HRPerson(cperson, kdfEmployees[employeePersonIdDictionary[cperson.Id.GuidId]]));
                    else
                        persons.Add(new HRPerson(cperson));
                }
                #endregion
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public static IResult GetPerson(out IHRPerson person, IIdentifier personID)
        {
            CResult result = new CResult("Cyvetro.Kadry.KDFAppServices.PersonsService.GetPerson");
            // person stays null when the lookup fails or finds nothing; any error is recorded in
            // the result.
            person = null;
            try
            {
                IPerson cperson = null;
                //pobierz osobę
                result.Add(FPersons.GetPerson(personID, out cperson));
                if (cperson != null)
                    person = new HRPerson(cperson);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Pobierz osobę i powiązanego pracownika z modułu KDF
        /// </summary>
        public static IResult GetEmployeePerson(out IKDFEmployee employee, IIdentifier personID)
        {
            CResult result = new CResult("Cyvetro.Kadry.KDFAppServices.PersonsService.GetEmployeePerson");
            // employee stays null when the licence check fails, when no person is found, or when
            // the person has no employees.
            employee = null;
            try
            {
                // jeśli nie ma licencji na KDF nie ma ani pracowników ani pensji...
                if (!FKDFAppServices.KDFExists)
                    return result;
                IPerson cperson = null;
                //pobierz osobę
                result.Add(FPersons.GetPerson(personID, out cperson));
                if (cperson != null)
                {
                    List<IEmployee> cemployees = null;
                    //znajdź IEmployee
                    result.Add(FEmployees.GetPersonEmployeesList(personID, out cemployees));
                    // Only the person's first employee is used; its GUID is wrapped in a new
                    // identifier to fetch the extended employee record.
                    if (cemployees != null && cemployees.Count > 0)
                    {
                        //pobierz IKDFEmployee
                        result.Add(FKDFEmployees.GetKDFEmployee(new CIdentifier(cemployees[0].Id.GuidId), out employee));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #region Persons Event Handling
        static IResult FPersons_PersonChanged(object sender, PersonChangedEventArgs args)
        {
            CResult result = new CResult("HRPersonsService.FPersons_PersonChanged");
            try
            {
                IHRPerson person = null;
                result.Add(GetPerson(out person, args.PersonId));
                // Iterates over a copy of the list, so handlers may subscribe or unsubscribe while
                // the loop runs. When the person cannot be reloaded, subscribers receive the
                // identifier form of the args with the original change type, and each handler's
                // result is merged into this one.
                foreach (ResultEventHandler<HRPersonChangedEventArgs> changedEvent in _personChanged.ToArray())
                    if (person == null)
                        result.Add(changedEvent(null, new HRPersonChangedEventArgs(args.PersonId, args.ChangeType)));
                    else
                        result.Add(changedEvent(null, new HRPersonChangedEventArgs(person, args.ChangeType)));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        static IResult FKDFEmployees_EmployeeChanged(IKDFEmployee parameter)
        {
            CResult result = new CResult("HRPersonsService.EmployeeChanged");
            try
            {
                // An added, modified or type-changed employee is handled exactly like a removal,
                // using only its identifier.
                result.Add(FKDFEmployees_EmployeeRemoved(parameter.Identifier));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        static IResult FKDFEmployees_EmployeeRemoved(IIdentifier parameter)
        {
            CResult result = new CResult("HRPersonsService.EmployeeChanged");
            try
            {
                IEmployee employee = null;
                // The employee is read back to find its person; if this read yields no employee,
                // nothing is relayed to subscribers.
                result.Add(FEmployees.GetEmployee(new CIdentifier(parameter.GuidId), out employee));
                if (employee != null)
                    result.Add(FPersons_PersonChanged(null, new PersonChangedEventArgs(employee.PersonId, DataChangeType.Modified, null)));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion Persons Event Handling
    }
}
