/*
 * Exposes employee absences as a static service layer over the generic employee-event functions,
 * restricting every read to the absence event classes listed in the class arrays. The static
 * constructor hooks session opening, and each opened session re-attaches a handler that turns KDF
 * data-change notifications into typed absence, period and balance events. Read methods list
 * absence event types per employee kind and fetch absences by identifier or filter. Status changes
 * and plan-to-absence conversions work on COM objects inside a KDFAppCOMObjectScope that is
 * disposed after each call. The balance-returning variants read balances before and after the
 * change and return the ones selected by comparing the two.
 */
using Cyvetro.Common.Interfaces;
using Cyvetro.Kadry.Defs;
using Cyvetro.Kadry.KDFAppCOMServer;
using Symfonia.Common.Defs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyvetro.Kadry.KDFAppServices
{
   using mxKD;

   /// <summary>
   /// All state is static: the event-class constants, the arrays built from them and the nine
   /// public events. Every public operation is a static method that forwards to FKDFEmployeeEvents
   /// or works on COM objects directly.
   /// </summary>
   public static class FKDFAbsences
   {
      #region Konstanty
      /// <summary>
      /// Event class identifiers come in pairs per kind of person (employee, cooperator,
      /// civil-contract): an INSERT class and a VISIBLE class. Only the INSERT ones are used to
      /// look up event types that can be created; reads of existing absences use all six.
      /// </summary>
      internal const int ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_INSERT = 9321;
      internal const int ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_VISIBLE = 9322;
      internal const int ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_INSERT = 9323;
      internal const int ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_VISIBLE = 9324;
      internal const int ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_INSERT = 9319;
      internal const int ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_VISIBLE = 9318;
      /// <summary>
      /// Unlike the constants above, this is a public static field, so its value can be reassigned
      /// at run time. It is not part of any of the arrays below.
      /// </summary>
      public static int ID_KDF_EVENT_CLASS_ABSENCES_INFO_CHANGED = 9320;
      #endregion
      #region Tablice
      /// <summary>
      /// Klasy dowolnego rodzaju absencji do włóżania.
      /// </summary>
      static internal int[] ARRAY_ID_KDF_EVENT_CLASS_INSERT = new int[] { ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_INSERT, ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_INSERT,
                                                                         ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_INSERT };
      /// <summary>
      /// Wszystkie klasy zdarzeń absencji
      /// </summary>
      static internal int[] ARRAY_ID_KDF_EVENT_CLASS_ALL = new int[] { ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_INSERT, 
                                                                      ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_INSERT,
                                                                      ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_INSERT,
                                                                      ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_VISIBLE,
                                                                      ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_VISIBLE,
                                                                      ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_VISIBLE }; // static array of Event Classes for Absences
      /// <summary>
      /// tablica klas zdarzeń Współpracownicy absencji
      /// </summary>
      static internal int[] ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_COOPERATE = new int[] { ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_INSERT, ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_VISIBLE };
      /// <summary>
      /// tablica klas zdarzeń pracowników absencji
      /// </summary>
      static internal int[] ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_EMPLOYEE = new int[] { ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_INSERT, ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_VISIBLE };
      /// <summary>
      /// tablica klas zdarzeń Cywilinych absencji
      /// </summary>
      static internal int[] ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_CYWIL = new int[] { ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_INSERT, ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_VISIBLE };
      #endregion
      #region Zdarzenia
      /// <summary>
      /// Raised only from FKDFAppNotifications_KDFNotification, synchronously, on whatever thread
      /// delivers the KDF notification. Subscribers get an IAbsence re-read from the database, not
      /// the raw notification object.
      /// </summary>
      public static event EventHandlerTyped<IAbsence> AbsenceInserted;
      public static event EventHandlerTyped<IAbsence> AbsenceStatusChanged;
      public static event EventHandlerTyped<IAbsence> AbsenceModified;
      public static event EventHandlerTyped<IAbsence> AbsenceRemoved;
      /// <summary>
      /// The two period events carry the period-and-employee data of the notification, with its
      /// employee replaced by a KDF employee when that lookup succeeds.
      /// </summary>
      public static event EventHandlerTyped<IKDFPeriodAndEmployee> ChangeEventStatusWhenClosePeriod;
      public static event EventHandlerTyped<IKDFPeriodAndEmployee> ChangeEventStatusWhenOpenPeriod;
      /// <summary>
      /// BalanceChanged and BalanceRemoved are both dispatched through the same local invocation
      /// list in the notification handler, so they share one loop and one employee lookup.
      /// </summary>
      public static event EventHandlerTyped<IBalanceEmployee> BalanceAdded;
      public static event EventHandlerTyped<IBalanceEmployee> BalanceRemoved;
      public static event EventHandlerTyped<IBalanceEmployee> BalanceChanged;
      #endregion
      #region Konstruktory statyczne
      /// <summary>
      /// Runs once, on first access to any member of this class. A session opened before that point
      /// does not trigger the notification hookup from here.
      /// </summary>
      static FKDFAbsences()
      {
         // FKDFEmployeeEvents is initialised before the SessionOpened subscription is made, so it
         // is ready by the time any notification can be forwarded.
         FKDFEmployeeEvents.StaticConstruct();
         // From now on every opened session re-initialises notifications and re-attaches the
         // handler below.
         FCommonServer.SessionOpened += FCommonServer_SessionOpened;
      }
      #endregion
      #region Notifications
      /// <summary>
      /// Po otwarciu sesji podłączamy się do powiadomień o zmianach danych KDF.
      /// </summary>
      private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
      {
         // The handler is removed first, so a session holds it once however often this runs.
         FKDFAppNotifications.Initialize();
         FKDFAppNotifications.KDFNotification -= FKDFAppNotifications_KDFNotification;
         FKDFAppNotifications.KDFNotification += FKDFAppNotifications_KDFNotification;
      }

      /// <summary>
      /// Obsługa powiadomienia o zmianie danych KDF - przekazanie go subskrybentom zdarzeń absencji i sald.
      /// </summary>
      /// <param name="data">dane powiadomienia</param>
      private static void FKDFAppNotifications_KDFNotification(KDFAppActionData data)
      {
         // The catch at the end is empty. Any exception thrown here, including one thrown by a
         // subscriber, stops the rest of the dispatch for this notification and is not reported to
         // anyone.
         try
         {
            // Each event's invocation list is copied before any handler runs. Subscribers added or
            // removed during dispatch therefore do not affect this notification. A list left null
            // means either that there are no subscribers or that the action did not select that
            // event.
            Delegate[] AbsenceInsertedDelegate = null;
            Delegate[] AbsenceStatusChangedDelegate = null;
            Delegate[] AbsenceRemovedDelegate = null;
            Delegate[] AbsenceModifiedDelegate = null;
            Delegate[] ChangeEventStatusWhenClosePeriodDelegate = null;
            Delegate[] ChangeEventStatusWhenOpenPeriodDelegate = null;
            Delegate[] BalanceAddedDelegate = null;
            Delegate[] BalanceModifiedDelegate = null;
            // Each action fills at most one list, except EventUpdated, which can fill two. Any
            // action not listed here leaves every list null, so nothing is dispatched apart from
            // the balance employee lookup further down.
            switch (data.Action)
            {
               case KDFAppActionType.EventInserted:
               AbsenceInsertedDelegate = AbsenceInserted?.GetInvocationList();
               break;
               case KDFAppActionType.EventUpdated:
               AbsenceModifiedDelegate = AbsenceModified?.GetInvocationList();
               // A status change is reported only when both the new and the old event are present
               // and their Status values differ. For example, an update from status 1 to status 2
               // raises AbsenceModified first and then AbsenceStatusChanged, both with the same
               // IAbsence.
               if ((data.EmployeeEvent != null) && (data.EmployeeEventOld != null) && (data.EmployeeEvent.Status != data.EmployeeEventOld.Status)) { AbsenceStatusChangedDelegate = AbsenceStatusChanged?.GetInvocationList(); }
               break;
               case KDFAppActionType.EventRemoved:
               AbsenceRemovedDelegate = AbsenceRemoved?.GetInvocationList();
               break;
               case KDFAppActionType.ChangeEventStatePeriodClosed:
               ChangeEventStatusWhenClosePeriodDelegate = ChangeEventStatusWhenClosePeriod?.GetInvocationList();
               break;
               case KDFAppActionType.ChangeEventStatePeriodOpened:
               ChangeEventStatusWhenOpenPeriodDelegate = ChangeEventStatusWhenOpenPeriod?.GetInvocationList();
               break;
               case KDFAppActionType.BalanceInserted:
               BalanceAddedDelegate = BalanceAdded?.GetInvocationList();
               break;
               // An updated balance goes to BalanceChanged subscribers through
               // BalanceModifiedDelegate.
               case KDFAppActionType.BalanceUpdated:
               BalanceModifiedDelegate = BalanceChanged?.GetInvocationList();
               break;
               // A removed balance reuses BalanceModifiedDelegate, so it is dispatched by the same
               // loop as an update, but to BalanceRemoved subscribers.
               case KDFAppActionType.BalanceRemoved:
               BalanceModifiedDelegate = BalanceRemoved?.GetInvocationList();
               break;
            }
            // pae starts as the notification's own object. It is replaced only when a period event
            // will be dispatched and a KDF employee is found.
            var pae = data.PeriodAndEmployee;
            // The employee lookup is done only when someone listens to one of the two period
            // events.
            if ((ChangeEventStatusWhenClosePeriodDelegate != null) || (ChangeEventStatusWhenOpenPeriodDelegate != null))
            {
               if ((pae != null) && (pae.Employee != null))
               {
                  //  NOTE: trzeba Employee modyfikować na Employ From EmployeeWithSession bo w tym jest i session inne niż nasze odczytujemy
                  FKDFEmployees.GetKDFEmployee(pae.Employee.Identifier, out IKDFEmployee employee);
                  // The notification's object is wrapped in a new PeriodAndEmploy. If the lookup
                  // leaves employee null, the wrapper is discarded and subscribers get the
                  // original object.
                  PeriodAndEmploy periodAndEmploy = new PeriodAndEmploy(pae);
                  if (employee != null)
                  {
                     periodAndEmploy.Employee = employee;
                     pae = periodAndEmploy;
                  }
               }
            }

            // The new state of the event is preferred, and the old one is used when there is no
            // new state. @event is null only when the notification carries neither.
            var @event = data.EmployeeEvent != null ? data.EmployeeEvent : data.EmployeeEventOld;
            IAbsence absEvt = null;
            // The absence is re-read only for insert, modify and status-change dispatches.
            // GetAbsence restricts the read to absence classes, so a non-absence event yields null
            // and those three dispatches are skipped.
            if (AbsenceInsertedDelegate != null || AbsenceModifiedDelegate != null || AbsenceStatusChangedDelegate != null)
               GetAbsence(out absEvt, @event);

            //  NOTE: po agregacji wywoływac delegaty obsługujące zdarzenia.
            if (AbsenceInsertedDelegate != null && absEvt != null)
            {
               // Handlers are called in subscription order with the same absEvt instance. A later
               // handler sees any changes an earlier one made to it.
               foreach (var @delegate in AbsenceInsertedDelegate)
                  ((EventHandlerTyped<IAbsence>)@delegate)(absEvt);
            }
            if (AbsenceModifiedDelegate != null && absEvt != null)
            {
               foreach (var @delegate in AbsenceModifiedDelegate)
                  ((EventHandlerTyped<IAbsence>)@delegate)(absEvt);
            }
            if (AbsenceStatusChangedDelegate != null && absEvt != null)
            {
               foreach (var @delegate in AbsenceStatusChangedDelegate)
                  ((EventHandlerTyped<IAbsence>)@delegate)(absEvt);
            }
            // A removed absence is not re-read. It is built directly from the notification's event
            // after the employee and the event type have been replaced.
            if (AbsenceRemovedDelegate != null && @event != null)
            {
               if (@event.Employee != null)
               {
                  // The lookup result is assigned even when it is null, so the Absence built below
                  // can end up with no employee.
                  FKDFEmployees.GetKDFEmployee(@event.Employee.Identifier, out IKDFEmployee employee);
                  @event.Employee = employee;
               }

               var absEvtDel = new Absence(@event);
               // This compares the event type with every absence event type of the three INSERT
               // classes. If none matches, which is the case for removals of non-absence events,
               // removal subscribers are not called at all. @event.EventType must be set, since
               // its Identifier is read.
               if (GetEventTypesValidForAbsenceUse(out List<IEventType> list).Success && list != null)
               {
                  foreach (var eventType in list)
                  {
                     if (object.Equals(eventType.Identifier, @event.EventType.Identifier))
                     {
                        // The full event type from the absence definitions replaces the one
                        // carried by the notification before subscribers see the absence.
                        absEvtDel.EventType = eventType;
                        foreach (var @delegate in AbsenceRemovedDelegate)
                           ((EventHandlerTyped<IAbsence>)@delegate)(absEvtDel);
                        // Stops at the first matching type, so each subscriber is called once even
                        // if the definitions contain the same identifier more than once.
                        break;
                     }
                  }
               }
            }
            // pae is either the enriched wrapper or the notification's original object, depending
            // on the lookup above.
            if (ChangeEventStatusWhenClosePeriodDelegate != null && pae != null)
            {
               foreach (var @delegate in ChangeEventStatusWhenClosePeriodDelegate)
                  ((EventHandlerTyped<IKDFPeriodAndEmployee>)@delegate)(pae);
            }
            if (ChangeEventStatusWhenOpenPeriodDelegate != null && pae != null)
            {
               foreach (var @delegate in ChangeEventStatusWhenOpenPeriodDelegate)
                  ((EventHandlerTyped<IKDFPeriodAndEmployee>)@delegate)(pae);
            }
            // The balance's employee is replaced only when an add, update or remove dispatch will
            // follow. Balance.Employee must be non-null there, because its Identifier is read.
            if (data.Balance != null)
            {
               if (BalanceModifiedDelegate != null || BalanceAddedDelegate != null)
               {
                  FKDFEmployees.GetKDFEmployee(data.Balance.Employee.Identifier, out IKDFEmployee employee);
                  data.Balance.Employee = employee;
               }
            }
            // The balance objects dispatched here are the notification's own, now carrying the
            // looked-up employee.
            if (BalanceAddedDelegate != null && data.Balance != null)
            {
               foreach (var @delegate in BalanceAddedDelegate)
                  ((EventHandlerTyped<IBalanceEmployee>)@delegate)(data.Balance);
            }
            // Serves both BalanceUpdated and BalanceRemoved notifications, depending on which
            // event filled BalanceModifiedDelegate.
            if (BalanceModifiedDelegate != null && data.Balance != null)
            {
               foreach (var @delegate in BalanceModifiedDelegate)
                  ((EventHandlerTyped<IBalanceEmployee>)@delegate)(data.Balance);
            }
         }
         catch
         {
            // ignored
         }
      }
      #endregion
      #region Absences Definitions
      /// <summary>
      /// The per-employee overload forwards unchanged to FKDFEmployeeEvents. This class adds no
      /// validation or class filtering of its own here.
      /// </summary>
      static public IResult GetEventTypesValidForAbsenceUse(out List<IEventType> list, IKDFEmployee employee)
      {
         return FKDFEmployeeEvents.GetEventTypesValidForAbsenceUse(out list, employee);
      }

      /// <summary>
      /// Maps an employee kind to its INSERT absence class and returns the event types defined in
      /// that class. An unmapped kind returns success with an empty list.
      /// </summary>
      static public IResult GetEventTypesValidForAbsenceUse(out List<IEventType> list, EEmployeeType employeeType)
      {
         // If parameter validation fails, the method returns at once with list still null.
         CResult result = SCTParamsValidator.Validate("GetEventTypesValidForAbsenceUse");
         list = null;
         if (!result) return result;
         try
         {
            int idKDFEventClass = 0;
            // F_EV_ABSENCE is kept only for the default branch, where the class is 0 and nothing is read,
            // so for known employee types the last parameter is always 0.
            int idKDFEventClassNo = FKDFEmployeeEvents.F_EV_ABSENCE;
            // For example, etCooperator selects class 9321 and sets the last read argument to 0,
            // so the read uses class 9321 with the F_EV_EMPLOYEE flag.
            switch (employeeType)
            {
               case EEmployeeType.etEmployee:
               idKDFEventClass = ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_INSERT;
               idKDFEventClassNo = 0;
               break;
               case EEmployeeType.etCooperator:
               idKDFEventClass = ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_INSERT;
               idKDFEventClassNo = 0;
               break;
               case EEmployeeType.etCyWilOrDG:
               idKDFEventClass = ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_INSERT;
               idKDFEventClassNo = 0;
               break;
               default:
               idKDFEventClass = 0;
               break;
            }
            // The list is created before any read. A failing read therefore leaves an empty list
            // rather than null, and an exception can leave it partly filled.
            list = new List<IEventType>();
            if (idKDFEventClass != 0)
            {
               // The class is identified by its integer id with an empty Guid. A failed read
               // returns the result with the list still empty.
               if (!result.Check(FKDFEmployeeEvents.ReadEventsDefsFromClass(out DREnumerable<EventType> definitions, new CIdentifier(idKDFEventClass, Guid.Empty),
                                                                            0, FKDFEmployeeEvents.F_EV_EMPLOYEE, idKDFEventClassNo)))
                  return result;
               // The enumerable is disposed as soon as its items are copied into the list. The
               // returned list holds the items, not the enumerable.
               using (definitions)
                  foreach (var eventDef in definitions)
                     list.Add(eventDef);
            }
         }
         catch (Exception exception)
         {
            // The exception is reported through the result instead of being thrown, and the caller
            // gets whatever was added to the list before it occurred.
            result.Add(exception);
         }
         return result;
      }

      /// <summary>
      /// Returns the union of absence event types over all three INSERT classes, with each integer
      /// identifier appearing once. The order is whatever the dictionary's Values enumeration
      /// yields.
      /// </summary>
      static public IResult GetEventTypesValidForAbsenceUse(out List<IEventType> list)
      {
         CResult result = SCTParamsValidator.Validate("GetEventTypesValidForAbsenceUse");
         list = null;
         try
         {
            // If any class read fails, list stays null even though the helper may have collected
            // types from earlier classes.
            if (!result.Check(_GetEventTypesValidForAbsenceUse(out Dictionary<int, IEventType> dict)))
               return result;
            list = new List<IEventType>(dict.Values);
         }
         catch (Exception exception)
         {
            result.Add(exception);
         }
         return result;
      }

      /// <summary>
      /// Funkcja pomocnicza dla uzyskania naraz Absencji wszystkich typów.
      /// </summary>
      static private IResult _GetEventTypesValidForAbsenceUse(out Dictionary<int, IEventType> dict)
      {
         // Reads the INSERT classes in array order: employee, then cooperator, then
         // civil-contract.
         CResult result = SCTParamsValidator.Validate("_GetEventTypesValidForAbsenceUse");
         dict = null;
         try
         {
            dict = new Dictionary<int, IEventType>();
            // Types are keyed by IntId, so a type present in more than one class ends up once,
            // holding the instance from the last class read. For example, type 5 found under both
            // the employee and the civil-contract class keeps the civil-contract instance.
            foreach (var kindEventClass in ARRAY_ID_KDF_EVENT_CLASS_INSERT)
            {
               DREnumerable<EventType> definitions;
               // The first failing class stops the loop. The dictionary then holds only the types
               // of the classes read before it.
               if (!result.Check(FKDFEmployeeEvents.ReadEventsDefsFromClass(out definitions, new CIdentifier(kindEventClass, Guid.Empty),
                                                                            0, FKDFEmployeeEvents.F_EV_EMPLOYEE, 0)))
                  return result;
               using (definitions)
                  foreach (var eventType in definitions)
                     dict[eventType.Identifier.IntId] = eventType;
            }
         }
         catch (Exception exception)
         {
            result.Add(exception);
         }
         return result;
      }
      #endregion
      #region Absences
      #region Efektywne pobieranie pojedynczych elementów
      
      /// <summary>
      ///  NOTE: Method used in to get single Absence from notification event which has no type
      /// </summary>
      internal static IResult GetAbsence(out IAbsence absence, EmployeeEvent employeeEvent) //  NOTE: method used in Notification 
      {
         // Used by the notification handler. The event is looked up by identifier across all six
         // absence classes over the full date range. The last flag passed to _GetEmployeeEvents is
         // true here, while the public GetAbsences passes false.
         List<IAbsence> absences = null;
         CResult result = new CResult("GetAbsences");
         try
         {
            // The outcome of Check is not used to stop here. The count test below decides whether
            // an absence is returned, and the result still carries any failure.
            result.Check(FKDFEmployeeEvents._GetEmployeeEvents<Absence, IAbsence>(out absences, null, new IIdentifier[] { employeeEvent.Identifier }, null, null,
                                                                                  ARRAY_ID_KDF_EVENT_CLASS_ALL, DateTime.MinValue, DateTime.MaxValue, false, false, false, true));
         }
         catch (Exception exception)
         {
            result.Add(exception);
         }

         // Exactly one match is required. Zero matches (the event is not an absence) or several
         // matches both give a null absence.
         if ((absences != null) && (absences.Count == 1))
         {
            absence = absences[0];
            // Status and Days are overwritten with the values in the notification's event, so
            // subscribers see the state the notification reported rather than the state the read
            // returned.
            absence.Status = employeeEvent.Status;
            absence.Days = employeeEvent.Days;
         }
         else
            absence = null;
         return result;
      }
      /// <summary>
      /// Uzyskanie pojedynczej absencji wg. identyfikatora.
      /// <remarks>Ponieważ na podstawie tej informacji nie można uzyskać odpowiednika klasy IAbsence,
      /// wiec funkcjii zwraca faktyczną klasę IAbsence zbudowaną dynamicznie.</remarks> 
      /// </summary>
      static public IResult GetAbsence(out IAbsence absence, IIdentifier id)
      {
         // Searches all absence classes over the whole date range with no employee, status or type
         // filter. The absence is null unless exactly one match comes back.
         List<IAbsence> absences;
         IResult result = GetAbsences(out absences, null, new IIdentifier[] { id }, null, null, DateTime.MinValue, DateTime.MaxValue);
         if ((absences != null) && (absences.Count == 1))
            absence = absences[0];
         else
            absence = null;
         return result;
      }
      /// <summary>
      /// Uzyskanie pojedynczej absencji wg. identyfikatora.
      /// <remarks>Ponieważ na podstawie tej informacji nie można uzyskać odpowiednika klasy IAbsence,
      /// wiec funkcjii zwraca faktyczną klasę IAbsence zbudowaną dynamicznie.</remarks> 
      /// </summary>
      static public IResult GetAbsence(KDFAppCOMObjectScope com, out IAbsence absence, IIdentifier id)
      {
         // Same as the overload above, but the read runs inside the caller's COM scope.
         // ChangeAbsenceState uses it to re-read an absence it has just changed.
         List<IAbsence> absences;
         IResult result = GetAbsences(com, out absences, null, new IIdentifier[] { id }, null, null, DateTime.MinValue, DateTime.MaxValue);
         if ((absences != null) && (absences.Count == 1))
            absence = absences[0];
         else
            absence = null;
         return result;
      }
      #endregion

      /// <summary>
      /// Pobranie absencji spełniających podane warunki.
      /// </summary>
      /// <remarks>Ponieważ listy ujęte w klasę FKDFAbsences są listami IEventType a nie Absence, 
      /// więc funkcjii zwraca faktyczną klasę IAbsence zbudowaną dynamicznie.</remarks>
      static public IResult GetAbsences(out List<IAbsence> absences,
                                        ICollection<IKDFEmployee> employees,
                                        IList<IIdentifier> absenceIdentifiers,
                                        IList<EAbsenceStatus> absenceStatusList,
                                        IList<IEventType> eventTypeList,                                       
                                        DateTime startDate, DateTime stopDate)
      {
         // Validation fails when startDate is later than stopDate.
         CResult result = SCTParamsValidator.Validate("GetAbsences", new CParamValidator("startDate", startDate, startDate <= stopDate));
         // absences is assigned an empty list before validation is checked, so a failed validation
         // hands back an empty list, not null.
         absences = new List<IAbsence>();
         if (!result) return result;
         try
         {
            // The class filter is always all six absence classes. The caller chooses only the
            // employees, identifiers, statuses, event types and the date range.
            result.Check(FKDFEmployeeEvents._GetEmployeeEvents<Absence, IAbsence>(out absences,
                                                                                  employees,
                                                                                  absenceIdentifiers,
                                                                                  absenceStatusList,
                                                                                  eventTypeList,
                                                                                  ARRAY_ID_KDF_EVENT_CLASS_ALL, startDate, stopDate,
                                                                                  false, false, false, false));
         }
         catch (Exception exception)
         {
            result.Add(exception);
         }
         return result;
      }    
      /// <summary>
      /// Pobranie absencji spełniających podane warunki.
      /// </summary>
      /// <remarks>Ponieważ listy ujęte w klasę FKDFAbsences są listami IEventType a nie Absence, 
      /// więc funkcjii zwraca faktyczną klasę IAbsence zbudowaną dynamicznie.</remarks>
      static public IResult GetAbsences(KDFAppCOMObjectScope com, out List<IAbsence> absences,
                                        ICollection<IKDFEmployee> employees,
                                        IList<IIdentifier> absenceIdentifiers,
                                        IList<EAbsenceStatus> absenceStatusList,
                                        IList<IEventType> eventTypeList,
                                        DateTime startDate, DateTime stopDate)
      {
         // In addition to the date range, this overload requires a non-null COM scope, which the
         // read then uses.
         CResult result = SCTParamsValidator.Validate("GetAbsences", new CParamValidator("startDate", startDate, startDate <= stopDate),
                                                                     new CParamValidator("com", com, com != null));
         absences = new List<IAbsence>();
         if (!result) return result;
         try
         {
            result.Check(FKDFEmployeeEvents._GetEmployeeEvents<Absence, IAbsence>(com, out absences,
                                                                                  employees,
                                                                                  absenceIdentifiers,
                                                                                  absenceStatusList,
                                                                                  eventTypeList,
                                                                                  ARRAY_ID_KDF_EVENT_CLASS_ALL, startDate, stopDate,
                                                                                  false, false, false, false));
         }
         catch (Exception exception)
         {
            result.Add(exception);
         }
         return result;
      }
      #endregion
      #region Splanowane absencje
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną. Uwaga, metoda działa niezależnie od zdefiniowanych ustawień dla programu.
      /// </summary>
      static public IResult ChangeAbsenceState(out IAbsence result, IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance)
      {
         // Uses the current moment as the date for both balance reads.
         return ChangeAbsenceState(out result, source, newStatus, out balance, DateTime.Now); //  NOTE: call version with balance date as Now
      }
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną. Uwaga, metoda działa niezależnie od zdefiniowanych ustawień dla programu.
      /// </summary>
      static public IResult ChangeAbsenceState(out IAbsence result, IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance, DateTime dataBalance)
      {
         // Without KDF this throws instead of returning a failed result, as do the other overloads
         // that create their own COM scope.
         if (!FKDFAppServices.KDFExists)
            throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);
         // Unlike the COM overload, this one also requires source.EventType, because the balance
         // selection below reads its HasBalance and BalanceType.
         CResult resultValidation = SCTParamsValidator.Validate("ChangeAbsenceState", new CParamValidator("source", source, (source != null) && !CIdentifier.IsNullOrEmpty(source.Identifier) && (source.Employee != null) && (source.EventType != null)));
         result = null;
         balance = null;
         if (!resultValidation) return resultValidation;

         List<IEventType> listEventType;
         // Only event types valid for this employee contribute balance types. Types without a
         // balance, or whose BalanceType is null, are skipped.
         if (!resultValidation.Check(GetEventTypesValidForAbsenceUse(out listEventType, source.Employee)))
            return resultValidation;
         List<IBalanceType> listBalanceType = new List<IBalanceType>();
         foreach (var eventType in listEventType)
            if (eventType.HasBalance && (eventType.BalanceType != null))
               listBalanceType.Add(eventType.BalanceType);
         Dictionary<IIdentifier, IBalanceEmployee> balanceBefore = null;
         Dictionary<IKDFEmployee, List<IBalanceEmployee>> balanceAfter = null;
         // Balances before the change are read from the read-only database, keyed by balance type
         // identifier. The read happens before the COM scope exists.
         if (!resultValidation.Check(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployeesReadOnlyDatabase(out balanceBefore, source.Employee,
                                                                                                            listBalanceType, ARRAY_ID_KDF_EVENT_CLASS_ALL, dataBalance)))
            return resultValidation;
         // The scope is disposed in the finally block even when the status change returns early.
         KDFAppCOMObjectScope com = new KDFAppCOMObjectScope();
         try
         {
            // If the status change fails, the method returns before any balance is read, and
            // balance stays null.
            if (!resultValidation.Check(ChangeAbsenceState(com, out result, source, newStatus)))
               return resultValidation;
            try
            {
               // Balances after the change are read through the same COM scope that made the
               // change, for the same balance types and date as the read before it.
               if (source.EventType != null && !resultValidation.Check(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(com, out balanceAfter, new IKDFEmployee[] { source.Employee }, listBalanceType, ARRAY_ID_KDF_EVENT_CLASS_ALL, dataBalance)))
                  return resultValidation;
            }
            #region Catch
            catch (Exception ex)
            {
               resultValidation.Add(ex);
            }
         }
         finally
         {
            if (com != null) com.Dispose();
         }
         #endregion
         try
         {
            // A balance list is built only when the after-read returned exactly one employee.
            // Otherwise balance stays null even if the status change succeeded.
            if (balanceAfter != null && balanceAfter.Count == 1)
            {
               balance = new List<IBalanceEmployee>();
               foreach (var el in balanceAfter.Keys)
                  foreach (var l in balanceAfter[el])
                  {
                     // A balance is returned when the before-read has the same type and the before
                     // value's CompareTo the after value returns 1. A balance of the absence's own
                     // balance type is returned regardless.
                     if (balanceBefore.ContainsKey(l.Type.Identifier) && balanceBefore[l.Type.Identifier] != null && ((BalanceEmployee)balanceBefore[l.Type.Identifier]).CompareTo(l) == 1)
                     {
                        balance.Add(l);
                     }
                     else if (source.EventType.HasBalance && l.Type.Identifier.CompareTo(source.EventType.BalanceType.Identifier) == 0)
                     {
                        balance.Add(l);
                     }
                  }
            }
         }
         #region Catch
         catch (Exception ex)
         {
            // An exception while selecting balances is added to the result, and balance keeps
            // whatever was added before it.
            resultValidation.Add(ex);
         }
         #endregion
         return resultValidation;
      }

      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną. Uwaga, metoda działa niezależnie od zdefiniowanych ustawień dla programu.
      /// </summary>
      static public IResult ChangeAbsenceState(out IAbsence result, IAbsence source, EAbsenceStatus newStatus)
      {
         // Creates a COM scope for this one call only and disposes it in the finally block, after
         // the result is returned.
         if (!FKDFAppServices.KDFExists)
            throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);

         KDFAppCOMObjectScope com = new KDFAppCOMObjectScope();
         try
         {
            return ChangeAbsenceState(com, out result, source, newStatus);
         }
         finally
         {
            if (com != null) com.Dispose();
         }
      }

      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną. Uwaga, metoda działa niezależnie od zdefiniowanych ustawień dla programu.
      /// </summary>
      static public IResult ChangeAbsenceState(KDFAppCOMObjectScope com, out IAbsence result, IAbsence source, EAbsenceStatus newStatus)
      {
         // This overload does not require source.EventType. It needs only a non-empty identifier,
         // an employee and a non-null scope.
         CResult resultValidation = SCTParamsValidator.Validate("ChangeAbsenceState", new CParamValidator("source", source, (source != null) && !CIdentifier.IsNullOrEmpty(source.Identifier) && (source.Employee != null)),
                                                                                      new CParamValidator("com", com, com != null));
         result = null;
         if (!resultValidation) return resultValidation;
         try
         {
            IKDFEmployee employee = source.Employee;
            // Restricts the firm's employee collection with a condition string on the employee's
            // integer id. For example, employee 42 gives "IdPracownika=42".
            MxKdPracownicy pracGroup = com.KDFirm.Pracownicy;
            pracGroup.UstawWarunki(string.Format("IdPracownika={0}", employee.Identifier.IntId));
            // Exactly one employee must match. Otherwise ErrorReadingEmployee is added and nothing
            // is changed.
            if (pracGroup.LiczbaPracownikow == 1)
            {
               MxKdZdarzenia events = pracGroup[0].Zdarzenia;
               // Limits the employee's event collection to the absence's own period, so the event
               // is inside the loaded range before it is filtered by identifier.
               events.OkresOd = source.BeginDate;
               events.OkresDo = source.EndDate;
               events.UstawWarunki("IdZdarzenia=" + source.Identifier.IntId);
               // With an IntId of 12 and a non-empty Guid, the condition becomes "IdZdarzenia=12
               // OR GuidZdarzenia='{guid}'". An IntId of 0 or less uses the Guid alone.
               if (source.Identifier.IntId > 0)
               {
                  if (source.Identifier.GuidId == Guid.Empty)
                     events.UstawWarunki("IdZdarzenia=" + source.Identifier.IntId);
                  else
                     events.UstawWarunki("IdZdarzenia=" + source.Identifier.IntId + " OR GuidZdarzenia='{" + source.Identifier.GuidId.ToString() + "}'");
               }
               else
               {
                  events.UstawWarunki("GuidZdarzenia='{" + source.Identifier.GuidId.ToString() + "}'");
               }
               // The condition must select exactly one event. No match, or an OR condition that
               // hits two events, gives ErrorReadingEvent.
               if (events.LiczbaZdarzen != 1)
               {
                  resultValidation.Add(new KDFAppServicesException(KDFAbsencesResources.ErrorReadingEvent, source));
                  return resultValidation;
               }
               MxKdZdarzenie mxevent = events[0];
               // The status enum is converted to its integer value, because the COM setter takes
               // it by reference.
               int status = (int)newStatus;
               try
               {
                  mxevent.set_HrStatus(ref status);
                  // The COM call reports failure through the scope's process result, which is
                  // checked before the absence is re-read.
                  if (!resultValidation.Check(com.GetProcessResult()))
                     return resultValidation;
                  // Re-reads the changed absence through the same scope, so the returned object
                  // comes from the same session that changed it.
                  if (!resultValidation.Check(GetAbsence(com, out result, source.Identifier)))
                     return resultValidation;
                  // When the re-read finds nothing, the result is a copy of source, with Status
                  // and Days taken from the COM event just changed.
                  if (result == null)
                  {
                     Absence absence = new Absence(source);
                     absence.Status = (EAbsenceStatus)mxevent.get_HrStatus();
                     absence.Days = (double)mxevent.HrZasoby;
                     result = absence;
                  }
               }
               #region Catch
               catch
               {
                  // Any exception from the change or the re-read is replaced by a generic
                  // ErrorChangingAbsenceState. The original exception is not added to the result.
                  resultValidation.Add(new KDFAppServicesException(KDFAbsencesResources.ErrorChangingAbsenceState, source));
                  return resultValidation;
               }
               #endregion
            }
            else
               resultValidation.Add(new KDFAppServicesException(KDFAbsencesResources.ErrorReadingEmployee, employee));
         }
         #region Catch
         catch (Exception exception)
         {
            // Covers failures outside the inner try, such as the employee and event lookups, and
            // reports them through the result.
            resultValidation.Add(exception);
         }
         #endregion
         return resultValidation;
      }
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną.
      /// </summary>
      static public IResult ChangePlanToAbsence(IAbsence source, EAbsenceStatus newStatus)
      {
         // Convenience overload: the converted absence is discarded and only the result is
         // returned.
         IAbsence result;
         return ChangePlanToAbsence(out result, source, newStatus);
      }
      /// <summary>
      /// Same as the overload above, but passes the given guid to the conversion.
      /// </summary>
      static public IResult ChangePlanToAbsence(IAbsence source, EAbsenceStatus newStatus, Guid guid)
      {
         IAbsence result;
         return ChangePlanToAbsence(out result, source, newStatus, guid);
      }
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną.
      /// </summary>
      static public IResult ChangePlanToAbsence(out IAbsence result, IAbsence source, EAbsenceStatus newStatus)
      {
         // Creates a COM scope for this call and disposes it after the conversion returns.
         if (!FKDFAppServices.KDFExists)
            throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);
         KDFAppCOMObjectScope com = new KDFAppCOMObjectScope();
         try
         {
            return ChangePlanToAbsence(com, out result, source, newStatus);
         }
         finally
         {
            if (com != null) com.Dispose();
         }
      }
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną.
      /// </summary>
      static public IResult ChangePlanToAbsence(out IAbsence result, IAbsence source, EAbsenceStatus newStatus, Guid guid)
      {
         // Same scope handling as the overload above, passing the guid through to the COM
         // overload.
         if (!FKDFAppServices.KDFExists)
            throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);
         KDFAppCOMObjectScope com = new KDFAppCOMObjectScope();
         try
         {
            return ChangePlanToAbsence(com, out result, source, newStatus, guid);
         }
         finally
         {
            if (com != null) com.Dispose();
         }
      }
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną.
      /// </summary>
      static public IResult ChangePlanToAbsence(KDFAppCOMObjectScope com, out IAbsence result, IAbsence source, EAbsenceStatus newStatus)
      {
         // r is not checked before the inner call. The inner overload repeats the same validation
         // and returns early when it fails, and its result is added to r.
         var r = SCTParamsValidator.Validate("ChangePlanToAbsence", new CParamValidator("source", source, (source != null) && !CIdentifier.IsNullOrEmpty(source.Identifier) && (source.Employee != null)),
                                                                    new CParamValidator("com", com, com != null));
         r.Add(ChangePlanToAbsence(com, out result, source, newStatus, Guid.Empty));
         return r;
      }
      /// <summary>
      /// Zmiana statusu absencji na zaplanowaną.
      /// </summary>
      static public IResult ChangePlanToAbsence(KDFAppCOMObjectScope com, out IAbsence result, IAbsence source, EAbsenceStatus newStatus, Guid guid)
      {
         // If validation fails, result stays null and nothing is converted.
         CResult resultValidation = SCTParamsValidator.Validate("ChangePlanToAbsence", new CParamValidator("source", source, (source != null) && !CIdentifier.IsNullOrEmpty(source.Identifier) && (source.Employee != null)),
                                                                                       new CParamValidator("com", com, com != null));
         result = null;
         if (!resultValidation) return resultValidation;
         try
         {
            // guidReturn staying empty is how the method detects that the conversion did not
            // happen.
            Guid guidReturn = Guid.Empty;
            var employee = source.Employee;
            MxKdPracownicy pracGroup = com.KDFirm.Pracownicy;
            pracGroup.UstawWarunki(string.Format("IdPracownika={0}", employee.Identifier.IntId));
            // Exactly one employee must match the integer id, as in ChangeAbsenceState.
            if (pracGroup.LiczbaPracownikow != 1)
            {
               resultValidation.Add(new KDFAppServicesException(KDFAbsencesResources.ErrorReadingEmployee, employee));
               return resultValidation;
            }
            MxKdZdarzenia events = pracGroup[0].Zdarzenia;
            // Limits the event collection to the absence's own begin and end dates before
            // filtering by identifier.
            events.OkresOd = source.BeginDate;
            events.OkresDo = source.EndDate;
            // Builds the same identifier condition as ChangeAbsenceState: IntId only, IntId OR
            // Guid, or Guid alone when IntId is 0 or less.
            if (source.Identifier.IntId > 0)
            {
               if (source.Identifier.GuidId == Guid.Empty)
                  events.UstawWarunki("IdZdarzenia=" + source.Identifier.IntId);
               else
                  events.UstawWarunki("IdZdarzenia=" + source.Identifier.IntId + " OR GuidZdarzenia='{" + source.Identifier.GuidId.ToString() + "}'");
            }
            else
            {
               events.UstawWarunki("GuidZdarzenia='{" + source.Identifier.GuidId.ToString() + "}'");
            }
            // The condition must select exactly one event, or ErrorReadingEvent is returned.
            if (events.LiczbaZdarzen != 1)
            {
               resultValidation.Add(new KDFAppServicesException(KDFAbsencesResources.ErrorReadingEvent, source));
               return resultValidation;
            }
            try
            {
               var mxEvent = events[0];
               // With an empty guid, the COM object's own conversion is called. Otherwise the
               // caller's guid is passed along. Either way, the returned Guid identifies the
               // resulting event.
               if (guid == Guid.Empty)
                  guidReturn = mxEvent.HrChangePlanToAbsence((int)newStatus);
               else
                  guidReturn = mxEvent.HrChangePlanToAbsenceWithGuid((int)newStatus, guid);
            }
            catch (Exception ex)
            {
               // The exception is recorded, but execution continues. guidReturn is still empty, so
               // the check below also adds ErrorChangingPlanToAbsence.
               resultValidation.Add(ex);
            }
            // An empty returned Guid adds both an info message and an exception with the same
            // text, then returns with result null.
            if (guidReturn.CompareTo(Guid.Empty) == 0)
            {
               resultValidation.AddInfo(SCTUtility.FormatString(KDFAbsencesResources.ErrorChangingPlanToAbsence, source));
               resultValidation.Add(new KDFAppServicesException(KDFAbsencesResources.ErrorChangingPlanToAbsence, source));
               return resultValidation;
            }
            // Stops if any error was recorded earlier, even though a Guid was returned.
            if (!resultValidation)
               return resultValidation;
            // Re-reads by the returned Guid with IntId 0. The result is the event identified by
            // that Guid, which can differ from source, and it stays null if the read finds no
            // single match.
            if (!resultValidation.Check(GetAbsence(com, out result, new CIdentifier(0, guidReturn))))
               return resultValidation;
         }
         #region Catch
         catch (Exception exception)
         {
            resultValidation.Add(exception);
         }
         #endregion
         return resultValidation;
      }
      /// <summary>
      /// Defaults: balances are taken at the current moment, and the conversion uses no
      /// caller-supplied guid.
      /// </summary>
      static public IResult ChangePlanToAbsence(out IAbsence result, IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance)
      {
         return ChangePlanToAbsence(out result, source, newStatus, out balance, DateTime.Now, Guid.Empty);
      }

      /// <summary>
      /// Discards the converted absence and keeps only the balances, with the current moment and no
      /// guid.
      /// </summary>
      static public IResult ChangePlanToAbsence(IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance)
      {
         IAbsence result;
         return ChangePlanToAbsence(out result, source, newStatus, out balance, DateTime.Now, Guid.Empty);
      }

      /// <summary>
      /// Discards the converted absence. Balances are taken at the current moment, and the given
      /// guid is passed to the conversion.
      /// </summary>
      static public IResult ChangePlanToAbsence(IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance, Guid guid)
      {
         IAbsence result;
         return ChangePlanToAbsence(out result, source, newStatus, out balance, DateTime.Now, guid);
      }

      /// <summary>
      /// Discards the converted absence. Balances are taken at the given date, and no guid is used.
      /// </summary>
      static public IResult ChangePlanToAbsence(IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance, DateTime dateBalance)
      {
         IAbsence result;
         return ChangePlanToAbsence(out result, source, newStatus, out balance, dateBalance, Guid.Empty);
      }

      /// <summary>
      /// Discards the converted absence and forwards both the balance date and the guid.
      /// </summary>
      static public IResult ChangePlanToAbsence(IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance, DateTime dateBalance, Guid guid)
      {
         IAbsence result;
         return ChangePlanToAbsence(out result, source, newStatus, out balance, dateBalance, guid);
      }

      /// <summary>
      /// Reads balances before and after the conversion and returns the ones selected by comparing
      /// the two, plus those of the old and new event types' balance types.
      /// </summary>
      static public IResult ChangePlanToAbsence(out IAbsence result, IAbsence source, EAbsenceStatus newStatus, out List<IBalanceEmployee> balance, DateTime BalnaceDate,
                                                Guid guid)
      {
         if (!FKDFAppServices.KDFExists)
            throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);
         // There is no parameter validation here. source is dereferenced before any try block, so
         // a null source throws to the caller.
         CResult resultValidation = new CResult("ChangePlanToAbsence");
         result = null;
         balance = null;
         var employee = source.Employee;
         List<IEventType> listEventType;
         // The balance types considered are taken from the event types valid for this employee,
         // skipping types without a balance.
         if (!resultValidation.Check(GetEventTypesValidForAbsenceUse(out listEventType, employee)))
            return resultValidation;
         List<IBalanceType> listBalanceType = new List<IBalanceType>();
         foreach (var eventType in listEventType)
            if (eventType.HasBalance && (eventType.BalanceType != null))
               listBalanceType.Add(eventType.BalanceType);

         Dictionary<IIdentifier, IBalanceEmployee> balanceBefore = null;
         Dictionary<IKDFEmployee, List<IBalanceEmployee>> balanceAfter = null;
         // The before-balances come from the read-only database on BalnaceDate and are keyed by
         // balance type identifier.
         if (!resultValidation.Check(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployeesReadOnlyDatabase(out balanceBefore, employee,
                                                                                                            listBalanceType, ARRAY_ID_KDF_EVENT_CLASS_ALL, BalnaceDate)))
            return resultValidation;
         KDFAppCOMObjectScope com = new KDFAppCOMObjectScope();
         try
         {
            // If the conversion fails, the method returns with balance null, and the scope is
            // still disposed in finally.
            if (!resultValidation.Check(ChangePlanToAbsence(com, out result, source, newStatus, guid)))
               return resultValidation;
            // Balances after the change are read only when both the converted absence and source
            // have an event type. Otherwise balanceAfter stays null and no balance list is built.
            if (result != null && result.EventType != null && source.EventType != null)
            {
               try
               {
                  // The after-read uses the conversion's COM scope, the same balance types and the
                  // same date as the before-read.
                  if (!resultValidation.Check(FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(com, out balanceAfter, new IKDFEmployee[] { source.Employee }, listBalanceType, ARRAY_ID_KDF_EVENT_CLASS_ALL, BalnaceDate)))
                     return resultValidation;
               }
               #region Catch
               catch (Exception ex)
               {
                  resultValidation.Add(ex);
               }
            }

         }
         finally
         {
            if (com != null) com.Dispose();
         }
         #endregion
         try
         {
            // As in ChangeAbsenceState, a list is built only when exactly one employee's balances
            // came back.
            if (balanceAfter != null && balanceAfter.Count == 1)
            {
               balance = new List<IBalanceEmployee>();
               foreach (var el in balanceAfter.Keys)
                  foreach (var l in balanceAfter[el])
                  {
                     // This uses the same CompareTo rule as in ChangeAbsenceState. A changed
                     // before-balance of any type considered is returned, even if it belongs to
                     // neither event type.
                     if (balanceBefore.ContainsKey(l.Type.Identifier) && balanceBefore[l.Type.Identifier] != null && ((BalanceEmployee)balanceBefore[l.Type.Identifier]).CompareTo(l) == 1) // nowy saldo pracownika, troche tu nadmierna weryfikacja
                     {
                        balance.Add(l);
                     }
                     else
                     {
                        // Balances of both the old event type and the new one are returned; a
                        // balance type shared by both is added once.
                        if (source.EventType.HasBalance && l.Type.Identifier.CompareTo(source.EventType.BalanceType.Identifier) == 0) //poprzedni saldo zdarzenia
                        {
                           balance.Add(l);
                        }
                        else if (result.EventType.HasBalance && l.Type.Identifier.CompareTo(result.EventType.BalanceType.Identifier) == 0)
                        {
                           balance.Add(l);
                        }
                     }
                  }
            }
         }
         #region Catch
         catch (Exception ex)
         {
            // An exception while selecting balances is added to the result, and balance keeps
            // whatever was added before it.
            resultValidation.Add(ex);
         }
         #endregion
         return resultValidation;
      }

      #endregion
      #region Absencje
      /// <summary>
      /// Wstawienie zdarzenia do bazy danych KDF.
      /// </summary>
      /// <returns></returns>
      static public IResult InsertEmployeeAbsence(Guid guid, out IAbsence absence, IKDFEmployee employee, IEventType eventType,
                                                  EAbsenceStatus newStatus, DateTime beginDate, DateTime endDate)
      {
         // Only the employee is validated here. eventType, the status and the dates are passed to
         // the generic insert unchecked.
         CResult result = SCTParamsValidator.Validate("InsertEmployeeAbsence", new CParamValidator("employee", employee, (employee != null) && !CIdentifier.IsNullOrEmpty(employee.Identifier)));
         absence = null;
         if (!result) return result;
         try
         {
            Absence absenceInsert;
            // The caller's guid is passed through to the generic insert, which creates an Absence.
            // absence stays null if the insert fails.
            if (!result.Check(FKDFEmployeeEvents._InsertEmployeeEvent<Absence>(guid, out absenceInsert, employee, eventType, newStatus, beginDate, endDate)))
               return result;
            // The concrete Absence is returned through its interface only after a successful
            // insert.
            absence = absenceInsert;
         }
         #region NCH
         catch (Exception exception)
         {
            result.Add(exception);
         }
         #endregion
         return result;
      }

      static public IResult InsertEmployeeAbsence(Guid guid, out IAbsence absence, IKDFEmployee employee, IEventType eventType,
                                                  EAbsenceStatus newStatus, DateTime beginDate, DateTime endDate, out List<IBalanceEmployee> balance, DateTime BalnaceDate)
      {
         // Same validation as the overload without balances. balance is set to null first, so a
         // failed validation returns both outputs as null.
         CResult result = SCTParamsValidator.Validate("InsertEmployeeAbsence", new CParamValidator("employee", employee, (employee != null) && !CIdentifier.IsNullOrEmpty(employee.Identifier)));
         absence = null;
         balance = null;
         if (!result) return result;
         try
         {
            Absence absenceInsert;
            // The generic insert computes the balances itself for BalnaceDate and fills balance
            // even when this method then returns early on failure.
            if (!result.Check(FKDFEmployeeEvents._InsertEmployeeEvent<Absence>(guid, out absenceInsert, out balance, employee, eventType, newStatus, beginDate, endDate, BalnaceDate)))
               return result;
            absence = absenceInsert;
         }
         #region NCH
         catch (Exception exception)
         {
            result.Add(exception);
         }
         #endregion
         return result;
      }



      static public IResult InsertEmployeeAbsence(Guid guid, out IAbsence absence, IKDFEmployee employee, IEventType eventType,
                                                 EAbsenceStatus newStatus, DateTime beginDate, DateTime endDate, out List<IBalanceEmployee> balance)
      {
         absence = null;
         balance = null;
         // Uses the current moment as the balance date.
         return InsertEmployeeAbsence(guid, out absence, employee, eventType, newStatus, beginDate, endDate, out balance, DateTime.Now);
      }
      /// <summary>
      /// Usunięcie absencji.
      /// </summary>
      static public IResult RemoveEmployeeAbsence(IAbsence absence)
      {
         // Forwards to the generic event removal without any validation in this class.
         return FKDFEmployeeEvents.RemoveEmployeeEvent(absence);
      }

      static public IResult RemoveEmployeeAbsence(IAbsence absence, out List<IBalanceEmployee> balance, DateTime BalnaceDate)
      {
         // The removal and the balance calculation for BalnaceDate are both done by
         // FKDFEmployeeEvents.
         return FKDFEmployeeEvents.RemoveEmployeeEvent(absence,out balance, BalnaceDate);
      }

      static public IResult RemoveEmployeeAbsence(IAbsence absence, out List<IBalanceEmployee> balance)
      {
         balance = null;
         // Uses the current moment as the balance date for the removal.
         return RemoveEmployeeAbsence(absence, out balance, DateTime.Now);
      }
      #endregion
      #region Salda absencji
      /// <summary>
      /// Pobranie salda absencji pracownika.
      /// </summary>
      static public IResult GetAbsenceBalanceForEmployee(out IBalanceEmployee balance, IKDFEmployee employee, IBalanceType type)
      {
      
         // Uses the current moment as the balance date.
         return FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployee(out balance, employee, type, DateTime.Now);
      }
      /// <summary>
      /// Pobranie salda absencji pracownika na podany dzień.
      /// </summary>
      static public IResult GetAbsenceBalanceForEmployee(out IBalanceEmployee balance, IKDFEmployee employee, IBalanceType type, DateTime data)
      {
         // Lets the caller choose the balance date instead of the current moment.
         return FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployee(out balance, employee, type, data);
      }
      /// <summary>
      /// Pobranie sald absencji pracowników.
      /// </summary>
      static public IResult GetAbsenceBalancesForEmployees(out Dictionary<IKDFEmployee, List<IBalanceEmployee>> balances, ICollection<IKDFEmployee> employees, ICollection<IBalanceType> balanceTypes)
      {
         // Uses DateTime.Today, which is midnight at the start of the current day, while the
         // single-employee overload above uses DateTime.Now, the current moment.
         return FKDFEmployeeEvents.GetEmployeeEventBalanceForEmployees(out balances, employees, balanceTypes, DateTime.Today);
      }
      #endregion
   }
}
