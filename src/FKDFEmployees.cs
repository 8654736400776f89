/*
 * Serves as the static entry point for employee data: it reads employees and cost centers, writes
 * appraisal scores, and turns application notifications into typed static events. The static
 * constructor subscribes to session opening, and each opened session re-attaches the notification
 * handler, which raises the matching public events. Every employee read goes through a stored
 * procedure and a DREnumerable of KDFEmployee that is given the same "ck_" cost-center column
 * prefix. The list-returning overloads copy rows out of that enumerable and dispose it. The
 * DREnumerable overloads hand the open enumerable to the caller, who must dispose it. Failures are
 * gathered into the returned result rather than thrown, except when the appraisal writer finds no
 * KDF.
 */
using System;
using System.Collections.Generic;
using Symfonia.Common.Defs;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.DAL;
using System.Data.SqlClient;
using Symfonia.Common.Clasifications;
using System.Data;
using Cyvetro.Kadry.KDFAppCOMServer;
using mxKD;
using System.Windows.Interop;

namespace Cyvetro.Kadry.KDFAppServices
{
    public static class FKDFEmployees
    {
        /// <summary>
        /// Element definition id checked in two places: HR-value notifications for this element are
        /// redirected to EmployeeTypeChanged, and the appraisal writer filters the employee's HR
        /// data by it.
        /// </summary>
        internal const long ID_ELEMENT_OCENA_OKRESOWA = 15369;
        /// <summary>
        /// Id of the SKLADNIKI row whose id_slownik names the dictionary that GetAllCostCenters
        /// reads cost centers from.
        /// </summary>
        internal const long ID_Elementu_CENTRUM_KOSZTOW = 15373;


        /// <summary>
        /// A static constructor runs once, before the first access to any member of this class, so
        /// session events are only handled after something has touched FKDFEmployees.
        /// </summary>
        static FKDFEmployees()
        {
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            //Raises Notification initialization
            FKDFAppNotifications.Initialize();
            // The handler is removed first, so a session holds it once however often this runs.
            FKDFAppNotifications.KDFNotification -= new KDFNotificationHandler(FKDFAppNotifications_KDFNotification);
            FKDFAppNotifications.KDFNotification += new KDFNotificationHandler(FKDFAppNotifications_KDFNotification);
        }

        /// <summary>
        /// Maps each notification action onto one of four invocation-list snapshots and then calls
        /// those handlers synchronously, in the order they subscribed. Only one snapshot is filled
        /// per notification. Taking the invocation list at this point means handlers added or
        /// removed while it runs do not change this dispatch.
        /// </summary>
        private static void FKDFAppNotifications_KDFNotification(KDFAppActionData data)
        {
            // Any exception from the employee lookup or from a handler is caught by the empty
            // catch at the end and discarded. A handler that throws therefore stops the handlers
            // after it in the same list, but nothing reaches the notification source.
            try
            {
                Delegate[] empAddedDeleg = null;
                Delegate[] empRemovedDeleg = null;
                Delegate[] empHrValueAddedDeleg = null;
                Delegate[] empHrValueChangedDeleg = null;

                switch (data.Action)
                {
                    case KDFAppActionType.EmployeeAdded:
                        // The EmployeeAdded, EmployeeModified and EmployeeTypeChanged actions all
                        // fill empAddedDeleg, so all three take the same path: the employee is
                        // reloaded, then handlers of the chosen event receive it.
                        empAddedDeleg = (EmployeeAdded != null) ? EmployeeAdded.GetInvocationList() : null;                        
                        break;
                    case KDFAppActionType.EmployeeModified:
                        empAddedDeleg = (EmployeeModified != null) ? EmployeeModified.GetInvocationList() : null;                        
                        break;
                    case KDFAppActionType.EmployeeRemoved:
                        empRemovedDeleg = (EmployeeRemoved != null) ? EmployeeRemoved.GetInvocationList() : null;                        
                        break;
                    case KDFAppActionType.EmployeeTypeChanged:
                        empAddedDeleg = (EmployeeTypeChanged != null) ? EmployeeTypeChanged.GetInvocationList() : null;
                        break;
                    case KDFAppActionType.HrValInserted:
                        empHrValueAddedDeleg = (EmployeeHrValueAdded != null) ? EmployeeHrValueAdded.GetInvocationList() : null;
                        break;
                    case KDFAppActionType.HrValUpdated:
                        empHrValueChangedDeleg = (EmployeeHrValueChanged != null) ? EmployeeHrValueChanged.GetInvocationList() : null;
                        break;
                    case KDFAppActionType.HrValRemoved:
                        // The HrValRemoved action fills the same array as HrValUpdated, so a
                        // removed value goes through the same element-id test below, with
                        // EmployeeHrValueRemoved handlers in place of EmployeeHrValueChanged ones.
                        empHrValueChangedDeleg = (EmployeeHrValueRemoved != null) ? EmployeeHrValueRemoved.GetInvocationList() : null;
                        break;
                    default:
                        break;
                }

                // The employee is reloaded by identifier as of the current time. The result of
                // GetKDFEmployee is ignored: when the lookup fails or returns something other than
                // a KDFEmployee, data.Employee keeps the object that came with the notification.
                if (empAddedDeleg != null)
                {
                    //Retrieves full information about employee
                    if (data.Employee != null)
                    {
                        IKDFEmployee kdfEmployee;
                        GetKDFEmployee(data.Employee.Identifier, out kdfEmployee);
                        if (kdfEmployee is KDFEmployee)
                        {
                            data.Employee = (KDFEmployee)kdfEmployee;
                        }
                    }    
                }

                // The enrichment above only runs when data.Employee is not null, but these
                // handlers are called whatever its value, so they can receive null.
                if (empAddedDeleg != null)
                {
                    foreach (var item in empAddedDeleg)
                    {
                        ((EventHandlerTyped<IKDFEmployee>)item)(data.Employee);
                    }
                }

                // Removal handlers get only the identifier, and they are not called at all when
                // the notification carries no employee.
                if (empRemovedDeleg != null)
                {
                    if (data.Employee != null)
                    {
                        foreach (var item in empRemovedDeleg)
                        {
                            ((EventHandlerTyped<IIdentifier>)item)(data.Employee.Identifier);
                        }
                    }
                }

                if (empHrValueAddedDeleg != null)
                {
                    if (data.HrValue != null)
                    {
                        // A value of element ID_ELEMENT_OCENA_OKRESOWA never reaches
                        // EmployeeHrValueAdded handlers. Instead its employee is loaded and
                        // EmployeeTypeChanged handlers receive it. When that employee cannot be
                        // found, no handler runs at all.
                        if (data.HrValue.idElementDef.IntId == ID_ELEMENT_OCENA_OKRESOWA)
                        {
                            IKDFEmployee employee;
                            GetKDFEmployee(data.HrValue.idEmployee, out employee);
                            if (employee != null)
                            {
                                Delegate[] changeType = null;
                                changeType = (EmployeeTypeChanged != null) ? EmployeeTypeChanged.GetInvocationList() : null;
                                if (changeType != null)
                                {
                                    foreach (var item in changeType)
                                    {
                                        ((EventHandlerTyped<IKDFEmployee>)item)(employee);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in empHrValueAddedDeleg)
                            {
                                ((EventHandlerTyped<IEmployeeHrValue>)item)(data.HrValue);
                            }
                        }
                    }
                }

                if (empHrValueChangedDeleg != null)
                {
                    // Follows the same redirect as the insert branch: an updated or removed value
                    // of element ID_ELEMENT_OCENA_OKRESOWA raises EmployeeTypeChanged for its
                    // employee. Any other element goes to the changed or removed handlers with the
                    // value itself.
                    if (data.HrValue.idElementDef.IntId == ID_ELEMENT_OCENA_OKRESOWA)
                    {
                        IKDFEmployee employee;
                        GetKDFEmployee(data.HrValue.idEmployee, out employee);
                        if (employee != null)
                        {
                            Delegate[] changeType = null;
                            changeType = (EmployeeTypeChanged != null) ? EmployeeTypeChanged.GetInvocationList() : null;
                            if (changeType != null)
                            {
                                foreach (var item in changeType)
                                {
                                    ((EventHandlerTyped<IKDFEmployee>)item)(employee);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in empHrValueChangedDeleg)
                        {
                            ((EventHandlerTyped<IEmployeeHrValue>)item)(data.HrValue);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Raised with the employee reloaded from the database when one is found.
        /// </summary>
        public static event EventHandlerTyped<IKDFEmployee> EmployeeAdded;
        
        public static event EventHandlerTyped<IKDFEmployee> EmployeeModified;

        public static event EventHandlerTyped<IIdentifier> EmployeeRemoved;

        /// <summary>
        /// Raised both for a type-change notification and when an HR value of element
        /// ID_ELEMENT_OCENA_OKRESOWA is inserted, updated or removed.
        /// </summary>
        public static event EventHandlerTyped<IKDFEmployee> EmployeeTypeChanged;

        public static event EventHandlerTyped<IEmployeeHrValue> EmployeeHrValueAdded;

        /// <summary>
        /// Raised only for removed values of elements other than ID_ELEMENT_OCENA_OKRESOWA, and it
        /// receives the removed value.
        /// </summary>
        public static event EventHandlerTyped<IEmployeeHrValue> EmployeeHrValueRemoved;

        public static event EventHandlerTyped<IEmployeeHrValue> EmployeeHrValueChanged;

        /// <summary>
        /// Returns set of employyes with specified first and last name
        /// </summary>
        /// <param name="employees"></param>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <returns></returns>
        public static IResult GetKDFEmployees(out List<IKDFEmployee> employees, string firstName, string lastName)
        {
            // On return, employees is null when the call failed or the procedure gave no reader,
            // and a list (possibly empty) when rows could be read.
            CResult result = CResult.New("GetKDFEmployees");
            employees = null;

            try
            {
                // Both names go to the procedure unchanged, together with the current time as
                // "date".
                CDALRequest req = new CDALRequest("sp_ReadKDFEmployeesByName",
                    new DataTable("SCTReservedAnyEntity"),
                    null, null, null,
                    new DALParameter[] {
                    new DALParameter("date", System.Data.DbType.DateTime, SCTDateTime.Now),
                    new DALParameter("first", System.Data.DbType.String,firstName),
                    new DALParameter("last", System.Data.DbType.String,lastName)
                    },
                    ResultSetModifiers.EmptyEnumerateResultSet
                    );
                req.CreateParametersForColumns = false;
                IDALResult dalRes = DALFExec.ExecuteCmd(req);
                // On a failed check the result is returned at once and employees stays null.
                if (!result.Check(dalRes))
                {
                    return result;
                }
                if (dalRes.DataReader == null)
                {
                    return result;
                }

                // Every reader in this class is given this prefix under CostCenter's prefix key,
                // so the same KDFEmployee mapping is used throughout.
                Dictionary<string, string> prefixes = new Dictionary<string, string>();
                prefixes.Add(CostCenter.ColumnsPrefixKey, "ck_");

                // The using block disposes the enumerable once every row has been copied, so the
                // caller gets a filled list and does not own the enumerable.
                using (DREnumerable<KDFEmployee> records =
                    new DREnumerable<KDFEmployee>(dalRes.DataReader, prefixes))
                {

                    employees = new List<IKDFEmployee>();
                    foreach (KDFEmployee record in records)
                    {
                        employees.Add(record);
                    }
                }



            }
            catch (Exception e)
            {
                // An exception thrown while rows are read leaves employees holding the rows copied
                // so far. The error is only recorded in the result.
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Returns set of emplyees which at least one column
        /// </summary>
        /// <param name="employees"></param>
        /// <param name="searchPhrase"></param>
        /// <returns></returns>
        public static IResult GetKDFEmployees(out List<IKDFEmployee> employees, string searchPhrase)
        {
            // Validation requires a non-null, non-empty phrase.
            CResult result = SCTParamsValidator.Validate(
                "GetKDFEmployee", // Validate method name
                new CParamValidator("searchPhrase", searchPhrase, !string.IsNullOrEmpty(searchPhrase))                
            );

            employees = null;

            try
            {
                CDALRequest req = new CDALRequest("sp_ReadKDFEmployeesByText",
                    new DataTable("SCTReservedAnyEntity"),
                    null, null, null,
                    new DALParameter[] {
                    new DALParameter("date", System.Data.DbType.DateTime, SCTDateTime.Now),
                    new DALParameter("text", System.Data.DbType.String, searchPhrase)
                    },
                    ResultSetModifiers.EmptyEnumerateResultSet
                    );
                req.CreateParametersForColumns = false;
                IDALResult dalRes = DALFExec.ExecuteCmd(req);
                if (!result.Check(dalRes))
                {
                    return result;
                }
                if (dalRes.DataReader == null)
                {
                    return result;
                }

                Dictionary<string, string> prefixes = new Dictionary<string, string>();
                prefixes.Add(CostCenter.ColumnsPrefixKey, "ck_");

                using (DREnumerable<KDFEmployee> records =
                    new DREnumerable<KDFEmployee>(dalRes.DataReader, prefixes))
                {

                    employees = new List<IKDFEmployee>();
                    foreach (KDFEmployee record in records)
                    {
                        employees.Add(record);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Looks up the employee as of the current time.
        /// </summary>
        public static IResult GetKDFEmployee(IIdentifier id, out IKDFEmployee employee)
        {
            employee = null;
            return GetKDFEmployee(id, SCTDateTime.Now, out employee);
        }

        /// <summary>
        /// Returns the last row produced for the identifier: zero rows leave employee null, and
        /// when several rows match, the final one wins.
        /// </summary>
        public static IResult GetKDFEmployee(IIdentifier id, DateTime date, out IKDFEmployee employee)
        {
            CResult result = SCTParamsValidator.Validate(
                "GetKDFEmployee", // Validate method name
                new CParamValidator("id", id, !CIdentifier.IsNullOrEmpty(id))
            );

            employee = null;
            DREnumerable<KDFEmployee> employees;

            // _GetKDFEmployees leaves employees null when there is no reader; the block below is
            // then skipped and employee stays null.
            if (!result.Check(_GetKDFEmployees(out employees, id, date)))
            {
                return result;
            }

            // Disposing the enumerable here is required, because _GetKDFEmployees hands it over
            // open.
            if (employees != null)
            using (employees)
            {
                foreach (KDFEmployee e in employees)
                {
                    employee = e;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses DateTime.Now, while the DREnumerable overload below uses SCTDateTime.Now.
        /// </summary>
        public static IResult GetKDFEmployees(out List<IKDFEmployee> employees, params EEmployeeType[] types)
        {
            return GetKDFEmployees(out employees, DateTime.Now, types);
        }

        /// <summary>
        /// On success employees is a list, empty when no reader came back. On failure it is null.
        /// The enumerable is disposed after copying.
        /// </summary>
        public static IResult GetKDFEmployees(out List<IKDFEmployee> employees, DateTime date, params EEmployeeType[] types)
        {   
            employees = null;
            DREnumerable<KDFEmployee> records;
            IResult res = GetKDFEmployees(out records, date, types);
            if (res.Success)
            {
                employees = new List<IKDFEmployee>();
                if (records != null)
                using (records)
                {
                    foreach (KDFEmployee record in records)
                    {
                        employees.Add(record);
                    }
                }
            }
            return res;
        }

        public static IResult GetKDFEmployees(out DREnumerable<KDFEmployee> employees, params EEmployeeType[] types)
        {
            return GetKDFEmployees(out employees, SCTDateTime.Now, types);
        }

        /// <summary>
        /// The enumerable returned in employees is open, and the caller must dispose it after use.
        /// </summary>
        public static IResult GetKDFEmployees(out DREnumerable<KDFEmployee> employees, DateTime date, params EEmployeeType[] types)
        {
            CResult result = SCTParamsValidator.Validate(
                "GetKDFEmployees" // Validate method name
                );
            employees = null;
            return result.Check(_GetKDFEmployees(out employees, null, date, types));
        }

        /// <summary>
        /// Parameter names for sp_ReadKDFEmployees, which must match the procedure's parameters.
        /// </summary>
        const string ST_DATA_KEY = "date";
        const string ST_ID_KEY = "id";
        const string ST_GUID_KEY = "guid";
        const string ST_ARCHIV_KEY = "archiv";
        const string ST_ETAT_KEY = "etat";
        const string ST_CYWIL_KEY = "cywil";
        const string ST_PLAN_KEY = "plan";
        const string ST_COOPERAT_KEY = "cooperat";

        /// <summary>
        /// Shared core of the id and type lookups. It turns the requested employee types into five
        /// nullable boolean filters and returns an open DREnumerable over the procedure's rows. The
        /// enumerable is not disposed here: ownership passes to the caller. A null types array
        /// makes the List constructor throw, and that error is recorded in the result.
        /// </summary>
        private static IResult _GetKDFEmployees(out DREnumerable<KDFEmployee> employees, IIdentifier id, DateTime date, params EEmployeeType[] types)
        {
            CResult result = SCTParamsValidator.Validate(
                "_GetKDFEmployees" // Validate method name                
                );
            employees = null;
            try
            {
                List<EEmployeeType> emptype = new List<EEmployeeType>(types);

                object archiv, etat, cywil, plan, coop;
                // Each flag starts as DBNull and keeps that value unless the type list below
                // changes it; an empty list sends all five as DBNull.
                archiv = etat = cywil = plan = coop = DBNull.Value;

                // With one type, its own flag is set to true and the flags tested before it are
                // set to false. For example, Contractors gives cywil=true, archiv=false,
                // etat=false, and plan and coop stay DBNull. All sets archiv, cywil, plan and coop
                // to false and leaves etat as DBNull.
                if (emptype.Count == 1)
                {
                    switch (emptype[0])
                    {
                        case EEmployeeType.Archived:
                            archiv = true;
                            break;
                        case EEmployeeType.Employes:
                            etat = true;
                            archiv = false;
                            break;
                        case EEmployeeType.Contractors:
                            cywil = true;
                            archiv = etat = false;
                            break;
                        case EEmployeeType.Cooperating:
                            coop = true;
                            archiv = etat = cywil = false;
                            break;
                        case EEmployeeType.Planed:
                            plan = true;
                            archiv = etat = cywil = coop = false;
                            break;
                        case EEmployeeType.All:
                            archiv = cywil = plan = coop = false;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // With several types, each requested flag stays DBNull and each one not
                    // requested becomes false. For example, {Employes, Contractors} gives
                    // archiv=false, etat=DBNull, cywil=DBNull, coop=false, plan=false.
                    if (emptype.Count > 0)
                    {
                        archiv = (emptype.Contains(EEmployeeType.Archived)) ? DBNull.Value : (object)false;
                        etat = (emptype.Contains(EEmployeeType.Employes)) ? DBNull.Value : (object)false;
                        cywil = (emptype.Contains(EEmployeeType.Contractors)) ? DBNull.Value : (object)false;
                        coop = (emptype.Contains(EEmployeeType.Cooperating)) ? DBNull.Value : (object)false;
                        plan = (emptype.Contains(EEmployeeType.Planed)) ? DBNull.Value : (object)false;
                    }
                }

                CDALRequest req = new CDALRequest("sp_ReadKDFEmployees",
                    new DataTable("SCTReservedAnyEntity"),
                    null, null, null,
                    new DALParameter[] {
                    new DALParameter(ST_DATA_KEY, DbType.DateTime, date), //Used by all
                    new DALParameter(ST_ID_KEY, DbType.Int32, //Null when no id is given
                        (id == null || id.IntId == -1) ?
                            DBNull.Value : (object)id.IntId),
                    new DALParameter(ST_GUID_KEY, DbType.Guid, //Null when no guid is given
                        (id == null || id.GuidId == Guid.Empty) ?
                            DBNull.Value : (object)id.GuidId),
                    new DALParameter(ST_ARCHIV_KEY, DbType.Boolean, archiv),
                    new DALParameter(ST_ETAT_KEY, DbType.Boolean, etat),
                    new DALParameter(ST_CYWIL_KEY, DbType.Boolean, cywil),
                    new DALParameter(ST_PLAN_KEY, DbType.Boolean, plan),
                    new DALParameter(ST_COOPERAT_KEY, DbType.Boolean, coop)
                    },
                    ResultSetModifiers.EmptyEnumerateResultSet
                    );
                req.CreateParametersForColumns = false;
                IDALResult dalRes = DALFExec.ExecuteCmd(req);
                if (!result.Check(dalRes))
                {
                    return result;
                }
                // When no reader comes back, employees stays null and the result is still returned
                // as it is.
                if (dalRes.DataReader == null)
                {
                    return result;
                }

                Dictionary<string, string> prefixes = new Dictionary<string, string>();
                prefixes.Add(CostCenter.ColumnsPrefixKey, "ck_");

                employees = new DREnumerable<KDFEmployee>(dalRes.DataReader, prefixes);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Publish score of employee
        /// </summary>
        /// <param name="Employee"></param>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <param name="scoreValue"></param>
        /// <param name="scoreName"></param>
        /// <param name="scoreDescription"></param>
        /// <returns></returns>
        public static IResult PublishEmployeeAppraisalScore(IKDFEmployee Employee, DateTime startDate, DateTime stopDate, decimal scoreValue, string scoreName, string scoreDescription)
        {
            // This check throws instead of returning a result, and it runs before any parameter
            // validation.
            if (!FKDFAppServices.KDFExists)
                throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);

            // Validation requires an employee with a non-empty identifier and a start date no
            // later than the stop date.
            CResult result = SCTParamsValidator.Validate(
                "PublishEmployeeAppraisalScore", // Validate method name
                new CParamValidator("employee", Employee, (Employee != null) && (!CIdentifier.IsNullOrEmpty(Employee.Identifier))),
                new CParamValidator("startDate", startDate, (startDate <= stopDate))
            );

            try
            {
                // The COM scope is disposed when the block ends, including when an exception
                // leaves it.
                using (KDFAppCOMObjectScope kdf = new KDFAppCOMObjectScope())
                {
                    MxKdPracownicy pracownicy = kdf.KDFirm.Pracownicy;

                    // Narrows the employee collection to the one employee with this integer id.
                    pracownicy.UstawWarunki(string.Format("IdPracownika={0}", Employee.Identifier.IntId));

                    // Removes the time of day, so the validity period runs from whole day to whole
                    // day.
                    DateTime begDate = new DateTime(startDate.Year, startDate.Month, startDate.Day);
                    DateTime endDate = new DateTime(stopDate.Year, stopDate.Month, stopDate.Day);
                   

                    // Nothing is written unless exactly one employee matches, and then exactly one
                    // element of ID_ELEMENT_OCENA_OKRESOWA. Otherwise the method returns the
                    // validation result without any change.
                    if (pracownicy.LiczbaPracownikow == 1)
                    {
                        MxKdDaneKadrowe ocenaOkresowa = pracownicy[0].DaneKadrowe;
                        ocenaOkresowa.DataObowiazywania(begDate, endDate);
                        ocenaOkresowa.UstawWarunki(string.Format("IdElementu='{0}'", ID_ELEMENT_OCENA_OKRESOWA));
                        if (ocenaOkresowa.LiczbaElementow == 1)
                        {
                            // Allows values to be edited in a period that is already closed.
                            ocenaOkresowa.EdycjaDanychWZamknietymOkresie = true;
                            IMxKdElement el = ocenaOkresowa[0];

                            long liczba = ocenaOkresowa.get_LiczbaWartosci(el, 0); //powinno byc 1, jak jest 0 to bedzie dodawanie
                            MxKdWartoscKadrowaZgrupowana pojedynczaOcena = null;
                            // With more than one value, the first one is deleted when it starts on
                            // or after begDate; otherwise its end is moved to the day before
                            // begDate. The values at indexes 1 to liczba-1 are then removed, and
                            // the count is read again.
                            if (liczba > 1)
                            {
                                //have to remove
                                pojedynczaOcena = (MxKdWartoscKadrowaZgrupowana)ocenaOkresowa.get_WartoscKadrowa(el, 0, 0);
                                if (pojedynczaOcena.DataObowiazywaniaOd >= begDate)
                                {
                                    ocenaOkresowa.UsunWartoscKadrowa(el, 0, 0);
                                }
                                else
                                {//move date out one day
                                    pojedynczaOcena.DataObowiazywaniaDo = begDate.AddDays(-1);
                                }
                                for (int i = 1; i < liczba; i++)
                                {//remove if any other
                                    ocenaOkresowa.UsunWartoscKadrowa(el, 0, i);
                                }
                                liczba = ocenaOkresowa.get_LiczbaWartosci(el, 0);
                            }
                            // Exactly one remaining value is overwritten. A count of zero, or one
                            // still above one, adds a new value covering begDate to endDate.
                            if (liczba == 1)
                            {                                
                                pojedynczaOcena = (MxKdWartoscKadrowaZgrupowana)ocenaOkresowa.get_WartoscKadrowa(el, 0, 0);                               
                            }
                            else
                            {                                
                                pojedynczaOcena = (MxKdWartoscKadrowaZgrupowana)ocenaOkresowa.DodajWartoscKadrowa(0, 0, begDate, endDate);                                
                            }

                            // Slot 0 holds the numeric score, and converting from decimal to float
                            // can lose precision. Slot 2 holds the description, and slot 1 is a
                            // dictionary entry.
                            pojedynczaOcena[0].Wartosc = (float)scoreValue;
                            pojedynczaOcena[2].Wartosc = scoreDescription;

                            MxKdWartoscKadrowaSlownik wks = (MxKdWartoscKadrowaSlownik)pojedynczaOcena[1];
                            MxKdSlownik slownik = wks.Slownik;
                            // Picks the first dictionary position whose text equals scoreName
                            // exactly, including case. With no match, NumerWartosc keeps its
                            // previous value.
                            for (int i = 0; i <= slownik.LiczbaPozycji - 1; i++)
                            {
                                if (scoreName == slownik[i])
                                {
                                    wks.NumerWartosc = i;
                                    break;
                                }
                            }
                            // Changes are saved only on this path, so the early exits above write
                            // nothing.
                            ocenaOkresowa.ZapiszZmiany();                            
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any COM or cast error is recorded in the result; none is thrown.
                result.Add(Ex);
                return result;
            }
            return result;            
        }        

   
        /// <summary>
        /// The list is created before the try block, so the caller always gets a non-null list,
        /// which may be partly filled when an error occurs.
        /// </summary>
        public static IResult GetAllCostCenters(out List<ICostCenter> list)
        {
            CResult result = new CResult("GetAllCostCenters");
            list = new List<ICostCenter>();
            try
            {
                DALMaker.MoveAttrs2ExtendedProp(new KDFDataSet());

                KDFDataSet.SKLADNIKIDataTable t = new KDFDataSet.SKLADNIKIDataTable();
                // Reads at most one SKLADNIKI row, the one with id ID_Elementu_CENTRUM_KOSZTOW.
                CDALRequest req = DALMaker.MakeReadRequest(t, new CCondition(t.idColumn, FKDFEmployees.ID_Elementu_CENTRUM_KOSZTOW));
                req.RowsToRetrieve = 1;

                IDALResult res = DALFExec.ExecuteCmd(req);
                if (result.Add(res).Error)
                {
                    return result;
                }

                // When that row is missing, idSlownik stays 0 and the elements of identifier 0 are
                // read.
                int idSlownik = 0;
                if (t.Rows.Count > 0)
                {
                    var r0 = (KDFDataSet.SKLADNIKIRow)t.Rows[0];
                    idSlownik = r0.id_slownik;
                }

                DREnumerable<Symfonia.Common.StructTree.Struct.CElement> data;
                Symfonia.Common.StructTree.Struct.FElements.GetElements(new CIdentifier(idSlownik), true, out data);
                using (data)
                {
                    foreach (Symfonia.Common.StructTree.Struct.CElement d in data)
                    {
                        // Attribute names must match exactly. A missing attribute leaves an empty
                        // string, and when a name repeats, the last value wins.
                        var atrKontoAnalitycznez = "numer konta analitycznego";
                        var atrKontoSyntetycznez = "numer konta syntetycznego";
                        var atrMPK = "numer MPK";


                        var atrKontoAnalitycznewartosc = "";
                        var atrKontoSyntetycznewartosc = "";
                        var atrMPKwartosc = "";

                        foreach (var i in d.ExtendedAttributes)
                        {
                            if (i.Name == atrKontoAnalitycznez)
                                atrKontoAnalitycznewartosc = i.Value.ToString();

                            else if (i.Name == atrKontoSyntetycznez)
                                atrKontoSyntetycznewartosc = i.Value.ToString();

                            else if (i.Name == atrMPK)
                                atrMPKwartosc = i.Value.ToString();
                        }

                        // Constructor argument order: analytic account, title, element id, MPK
                        // number, synthetic account.
                        CostCenter costcenter = new CostCenter(atrKontoAnalitycznewartosc, d.Title, d.Id, atrMPKwartosc, atrKontoSyntetycznewartosc);
                        list.Add(costcenter);
                    }
                }
            }
            catch (BadResultException e)
            {
                // A BadResultException carries its own result, which is merged in instead of the
                // exception.
                result.Add(e.Result);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
    }
}
