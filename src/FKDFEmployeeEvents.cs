/*
 * Provides a static service for employee calendar events: reading event definitions and event
 * instances from the database, changing, inserting and removing instances through the COM objects
 * reached via KDFAppCOMObjectScope, and reading leave balances. Reads build DAL requests over
 * KDFDataSet tables and turn the rows into objects with DREnumerable. They then keep only the
 * event types visible for each employee's type, and event reads can refresh status and resources
 * from the MX server. Write operations share one pattern: throw if KDF is absent, open a COM
 * scope, find exactly one employee and then the event or event definition, act, and sample a
 * performance counter. Initialize must run first: it creates the event log and subscribes
 * handlers, so that each opened session registers entities and relays KDF notifications to the
 * four public events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using Cyvetro.Common.Interfaces;
using Cyvetro.Kadry.KDFAppCOMServer;
using Cyvetro.Kadry.Defs;
using Symfonia.Common.Defs;
using Symfonia.Common.DAL;

namespace Cyvetro.Kadry.KDFAppServices
{
  /// <summary>
  /// Every member is static, so the initialization flags and the event log below are shared by all
  /// callers; CreateEventLog is only called inside the lock taken by Initialize.
  /// </summary>
  public static class FKDFEmployeeEvents
  {

    /// <summary>
    /// Serves both as the lock object for Initialize and Deinitialize and as the initialized flag,
    /// which the guards read through its conversion to bool. Its State is set to true only as the
    /// last step of a successful Initialize. If creating the event log or a subscription throws,
    /// the flag stays false and the next Initialize call tries again.
    /// </summary>
    private static BoolLock m_Initialized = new BoolLock( false );
    /// <summary>
    /// Set only while the lock on m_Initialized is held, and cleared in a finally block. A C# lock
    /// is re-entrant, so this flag is what makes a nested Initialize or Deinitialize call on the
    /// same thread during the work return success at once.
    /// </summary>
    private static bool m_Initializing = false;
    /// <summary>
    /// Created once by CreateEventLog during Initialize and used by both WriteLog overloads. It
    /// stays null until then, so logging before Initialize fails inside WriteLog's catch.
    /// </summary>
    private static EventLog m_EventLog = null;
    /// <summary>
    /// Name of the Windows event log written to; the source is ServiceName and the machine is the
    /// local one.
    /// </summary>
    private const string _Application = "Application";

    ///Bramki
    internal const Int32 NB_BRAK = 0;
    /// <summary>
    /// These four are consecutive values, not bits: NB_DOWOLNA (3) equals NB_DZIENNA |
    /// NB_GODZINOWA, so they can only be compared for equality.
    /// </summary>
    internal const Int32 NB_DZIENNA = 1;
    internal const Int32 NB_GODZINOWA = 2;
    internal const Int32 NB_DOWOLNA = 3;
    /// <summary>
    /// Masks in this group and the next overlap in value. F_EV_EMPLOYEE and F_EV_RES_EVAL are both
    /// 16, and F_EV_ABSENCE and F_EV_ETAT are both 512. A mask therefore has meaning only against
    /// the column or parameter it is used with: F_EV_CLASS_JOB against flagi1 in
    /// _GetEmployeeEvents, and F_EV_EMPLOYEE and F_EV_ABSENCE as the flag arguments of
    /// ReadEventsDefsFromClass.
    /// </summary>
    internal const Int32 F_EV_ABSENCE = 512;
    internal const Int32 F_EV_CLASS_JOB = 32768;
    internal const Int32 F_EV_EMPLOYEE = 16;
    internal const Int32 F_EV_TPLEMP = 32;
    internal const Int32 F_EV_GLOBAL = 64;
    internal const Int32 F_EV_ETAT = 512;
    /// <summary>
    /// This group restarts at 0x1 and uses one bit each up to 0x1000. ConvertKDF compares the
    /// status column of event instances with F_EV_HOLIDAYS (0x8).
    /// </summary>
    internal const Int32 F_EV_RESOURCES = 0x1;
    internal const Int32 F_EV_RES_WARN = 0x2;
    internal const Int32 F_EV_RES_ABORT = 0x4;
    internal const Int32 F_EV_HOLIDAYS = 0x8;
    internal const Int32 F_EV_RES_EVAL = 0x10;
    internal const Int32 F_EV_RES_HOURS = 0x20;
    internal const Int32 F_EV_RETIRE = 0x40;
    internal const Int32 F_EV_HR_PLAN = 0x80;
    internal const Int32 F_EV_HR_ACCEPT_ACTIVATION = 0x100;
    internal const Int32 F_EV_HR_ACCEPT_CANCELLATION = 0x200;
    internal const Int32 F_EV_HR_REMOVE_CANCELLED = 0x400;
    internal const Int32 F_EV_HR_REMOVE_REJECTED = 0x800;
    internal const Int32 F_EV_RES_CACHED = 0x1000;

    /// <summary>
    /// Shares the value 0x1 with F_EV_RESOURCES; the two can be told apart only by the field they
    /// are tested against.
    /// </summary>
    internal const Int32 F_EV_RESOURCES_BEHIND = 0x1;

    /// Bramki do klasy IEV
    internal const Int32 F_IEV_MARKED = 0x1;
    /// <summary>
    /// Instance flags take single bits 0x1 to 0x80 here, while the F_IEV aliases below reuse the
    /// F_EV values. As a result F_IEV_EMPLOYEE (16) coincides with F_IEV_RECURENT (0x10),
    /// F_IEV_TPLEMP (32) with F_IEV_REMINDER (0x20), and F_IEV_GLOBAL (64) with F_IEV_DIRTY_TRAN
    /// (0x40).
    /// </summary>
    internal const Int32 F_IEV_NEW = 0x2;
    internal const Int32 F_IEV_DIRTY = 0x4;
    internal const Int32 F_IEV_AUTOMAT = 0x8;
    internal const Int32 F_IEV_RECURENT = 0x10;
    internal const Int32 F_IEV_REMINDER = 0x20;
    internal const Int32 F_IEV_DIRTY_TRAN = 0x40;
    internal const Int32 F_IEV_AUX_DELETED = 0x80;

    /// <summary>
    /// Each alias takes its value from the matching F_EV constant, so changing an F_EV value
    /// changes the alias too. ConvertKDF writes F_IEV_HOLIDAYS into the hrid column of event
    /// instances.
    /// </summary>
    internal const Int32 F_IEV_ABSENCE = F_EV_ABSENCE;
    internal const Int32 F_IEV_CLASS_JOB = F_EV_CLASS_JOB;
    internal const Int32 F_IEV_EMPLOYEE = F_EV_EMPLOYEE;
    internal const Int32 F_IEV_TPLEMP = F_EV_TPLEMP;
    internal const Int32 F_IEV_GLOBAL = F_EV_GLOBAL;
    internal const Int32 F_IEV_ETAT = F_EV_ETAT;
    /// <summary>
    /// Has its own value 0x400, which is also the value of F_IEV_HR_REMOVE_CANCELLED below.
    /// </summary>
    internal const Int32 F_IEV_CYWILNOPRAWNA = 0x400;

    internal const Int32 F_IEV_RESOURCES = F_EV_RESOURCES;
    internal const Int32 F_IEV_RES_WARN = F_EV_RES_WARN;
    internal const Int32 F_IEV_RES_ABORT = F_EV_RES_ABORT;
    internal const Int32 F_IEV_HOLIDAYS = F_EV_HOLIDAYS;
    internal const Int32 F_IEV_RES_EVAL = F_EV_RES_EVAL;
    internal const Int32 F_IEV_RES_HOURS = F_EV_RES_HOURS;
    internal const Int32 F_IEV_RETIRE = F_EV_RETIRE;
    internal const Int32 F_IEV_RES_CACHED = F_EV_RES_CACHED;

    internal const Int32 F_IEV_HR_PLAN = F_EV_HR_PLAN; //0x80
    internal const Int32 F_IEV_HR_ACCEPT_ACTIVATION = F_EV_HR_ACCEPT_ACTIVATION; //0x100
    internal const Int32 F_IEV_HR_ACCEPT_CANCELLATION = F_EV_HR_ACCEPT_CANCELLATION; //0x200
    internal const Int32 F_IEV_HR_REMOVE_CANCELLED = F_EV_HR_REMOVE_CANCELLED; //0x400
    internal const Int32 F_IEV_HR_REMOVE_REJECTED = F_EV_HR_REMOVE_REJECTED; //0x800
    /// <summary>
    /// Stany na serwerze MX
    /// </summary>
    internal const Int32 EV_UNDEFINED = 0;
    /// <summary>
    /// GetEmployeeEventStatus maps these states. Each is a single bit except EV_UNDEFINED, but that
    /// method matches exact values only, so a combination of states falls to its default branch.
    /// </summary>
    internal const Int32 EV_WAITING = 1;
    internal const Int32 EV_ENABLED = 2;
    internal const Int32 EV_DELAYED = 4;
    internal const Int32 EV_CLOSED = 8;
    internal const Int32 EV_DELETED = 0x10;

    /// <summary>
    /// GetEmployeeEventStatus treats this like EV_CLOSED: the HR id is then taken as the status
    /// itself.
    /// </summary>
    internal const Int32 EV_EXTERNAL = 0x20;

    /// <summary>
    /// Relation type matched in the RELACJE table when event definitions are joined to their
    /// classes: in _GetEmployeeEvents, in both balance queries and in
    /// GetAbsenceBalancesTypesForEmployee.
    /// </summary>
    internal const Int32 REL_KLASY_ZDARZ = 5;

    public static void StaticConstruct( ) { }

    /// <summary>
    /// Returns a result named FKDFEmployeeEvents.Initialize, which holds any exception instead of
    /// throwing it. A call while already initialized, or nested inside an initialization in
    /// progress, returns success without doing anything, so repeated calls do no harm.
    /// </summary>
    public static IResult Initialize( )
    {
      CResult result = CResult.New( ResultName( "Initialize" ) );
      try
      {
        lock( m_Initialized )
        {
          if( m_Initializing || m_Initialized )
          {
            return result;
          }
          try
          {
            m_Initializing = true;
            // Runs before the subscriptions, so the handlers attached below, one of which can end
            // in WriteLog, find the event log already created.
            CreateEventLog( );
            // These subscriptions are never removed in Deinitialize, so each handler is removed
            // first and Initialize after Deinitialize attaches no second set.
            FCommonServer.SessionOpened -=new EventHandler<SessionArgs>( FCommonServer_SessionOpened );
            FCommonServer.SessionOpened +=new EventHandler<SessionArgs>( FCommonServer_SessionOpened );
            FPerformanceCounters.RegisterCountersEvent -= new RegisterCountersEventHandler(RegisterPerformanceCounters );
            FPerformanceCounters.RegisterCountersEvent += new RegisterCountersEventHandler(RegisterPerformanceCounters );
            // Reached only when every step above succeeded.
            m_Initialized.State = true;
          }
          finally
          {
            // Clears the flag even when a step throws; the exception then reaches the outer catch
            // and is returned in the result.
            m_Initializing = false;
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      return result;
    }

    /// <summary>
    /// Only clears the initialized state. The event log object is kept, so a later Initialize runs
    /// its body again but CreateEventLog reuses the existing log.
    /// </summary>
    public static IResult Deinitialize( )
    {
      CResult result = CResult.New( ResultName( "Deinitialize" ) );
      try
      {
        lock( m_Initialized )
        {
          // Returns success when not initialized, or when a call is already in progress on this
          // thread.
          if( m_Initializing || !m_Initialized )
          {
            return result;
          }
          try
          {
            m_Initializing = true;
            m_Initialized.State = false;
          }
          finally
          {
            m_Initializing = false;
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      return result;
    }

    /// <summary>
    /// Handler for FPerformanceCounters.RegisterCountersEvent, subscribed in Initialize. It
    /// registers the eight operation names that the methods below pass to SampleOperation together
    /// with a start time: event reads, balance reads, inserts, removals and state changes, the last
    /// three both with and without a balance read.
    /// </summary>
    private static IResult RegisterPerformanceCounters( )
    {
      CResult result = CResult.New( ResultName( "RegisterPerformanceCounters" ) );
      ///liczniki wydajności
      try
      {
        // The return value of each Check is ignored, so every registration is attempted and
        // failures pile up in the result.
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.InsertEvent ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.ReadEvents ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.ReadBalance ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.InsertEventsAndReadBalance ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.DeleteEventsAndReadBalance ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.ChangeStateEventsAndReadBalance ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.DeleteEvents ) );
        result.Check( FPerformanceCounters.RegisterOperation( KDFEmployeeEventsResources.ChangeStateEvents ) );
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      return result;
    }

    /// <summary>
    /// Type name of this class, used both as the event log source and as the prefix of result
    /// names.
    /// </summary>
    private static string ServiceName
    {
      get { return typeof( FKDFEmployeeEvents ).Name; }
    }

    /// <summary>
    /// For example, ResultName("Initialize") gives "FKDFEmployeeEvents.Initialize".
    /// </summary>
    private static string ResultName( string name )
    {
      return ServiceName + @"." + name;
    }

    /// <summary>
    /// Creates the log object on the first call only; Initialize calls it while holding its lock.
    /// </summary>
    private static void CreateEventLog( )
    {
      if( m_EventLog == null )
      {
        m_EventLog = new EventLog( _Application, Environment.MachineName, ServiceName );
      }
    }

    /// <summary>
    /// Writes one entry and reports whether that worked. Any failure is swallowed and returns
    /// false, including the one caused by a null m_EventLog before Initialize, so a logging error
    /// never reaches the calling operation.
    /// </summary>
    private static bool WriteLog( string msg, EventLogEntryType type )
    {
      try
      {
        m_EventLog.WriteEntry( msg, type );
      }
      catch
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Writes the result's text as an Error entry only when the result carries an error; a
    /// successful result writes nothing and returns true.
    /// </summary>
    private static bool WriteLog( IResult ires )
    {
      return !ires.Error || WriteLog( ires.ToString( ), EventLogEntryType.Error );
    }




    /// <summary>
    /// Reads the event definitions that belong to one event class through the stored procedure
    /// sp_ReadEventsDefsFromClass, passing the class id and the three flag masks unchanged. On
    /// success dre wraps the open data reader. The caller owns it and must dispose it, as
    /// GetEventTypesValidForAbsenceUse and GetEventTypesForListClass do with using.
    /// </summary>
    internal static IResult ReadEventsDefsFromClass( out DREnumerable<EventType> dre, IIdentifier eventClassId, Int32 flags1, Int32 flags2, Int32 notFlags2 )
    {
      CResult result;

      // A null or empty identifier, or a negative IntId, fails validation; dre is set to null
      // before the failed result is returned.
      result = SCTParamsValidator.Validate( "ReadEventsDefsFromClass",
                                              new CParamValidator( "eventClassId", eventClassId, !CIdentifier.IsNullOrEmpty( eventClassId ) && eventClassId.IntId >= 0 )
                                          );

      dre = null;

      if( !result )
      {
        return result;
      }

      try
      {
        IDALResult dalResult = DALFExec.ExecuteCmd( new CDALRequest( "sp_ReadEventsDefsFromClass", new DataTable( "SCTReservedAnyEntity" ), null, null, null, new DALParameter[] 
                                                                                                { 
                                                                                                  new DALParameter("EventClassId", DbType.Int32, eventClassId.IntId, ParameterDirection.Input),
                                                                                                  new DALParameter("Flags1", DbType.Int32, flags1, ParameterDirection.Input),
                                                                                                  new DALParameter("Flags2", DbType.Int32, flags2, ParameterDirection.Input),
                                                                                                  new DALParameter("NotFlags2", DbType.Int32, notFlags2, ParameterDirection.Input)
                                                                                                },
                                                                                                ResultSetModifiers.CreateNoParameters )
                                                                              {
                                                                                CreateParametersForColumns = false
                                                                              }
                                                  );
        if( !result.Check( dalResult ) )
        {
          return result;
        }

        // A successful call that returns no reader yields success with dre still null, so a caller
        // has to handle a null dre on success.
        if( dalResult.DataReader == null )
        {
          return result;
        }

        dre = new DREnumerable<EventType>( dalResult.DataReader );
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      return result;
    }



    /// <summary>
    /// Reads a class's definitions with all three flag masks set to zero.
    /// </summary>
    public static IResult ReadEventsDefsFromClass( out DREnumerable<EventType> dre, IIdentifier eventClassId )
    {
      return ReadEventsDefsFromClass( out dre, eventClassId, 0, 0, 0 );
    }

    /// <summary>
    /// Reads event definitions, ordered by definition name, together with the name of the linked
    /// SKLADNIKI row. dre wraps the open reader and must be disposed by the caller. It stays null
    /// on a DAL error or when no reader comes back.
    /// </summary>
    public static IResult ReadEventsTypes( out DREnumerable<EventType> dre, ICollection<IIdentifier> eventTypesIds )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "ReadEventsTypes" );

      dre = null;

      if( !result )
      {
        return result;
      }

      try
      {
        KDFDataSet ds = new KDFDataSet( );

        DALMaker.MoveAttrs2ExtendedProp( ds );

        List<IResultColumn> cols = CDALRequest.GetResCols( ds.DEF_ZDARZEN );
        // The component name is aliased to BalanceType.ColumnResName, so EventType can read it as
        // part of the definition's balance type.
        cols.Add( new CResultColumn( ds.SKLADNIKI.nazwaColumn, BalanceType.ColumnResName ) );

        ICondition[] conds = null;

        IDALResult dalResult;

        // A null or empty collection adds no condition, so every definition is returned. Otherwise
        // duplicate ids are removed before the IN list is built: ids 3, 3 and 7 give IN (3, 7).
        if( eventTypesIds != null && eventTypesIds.Count > 0 )
        {
          List<int> values = new List<int>( );
          foreach( IIdentifier id in eventTypesIds )
          {
            if( !values.Contains( id.IntId ) )
            {
              values.Add( id.IntId );
            }
          }
          conds = new CCondition[] 
                  { 
                    new CCondition( ds.DEF_ZDARZEN.idColumn, SSOperationType.In, values) 
                  };
        }

        // The left outer join keeps definitions whose resources column points to no SKLADNIKI row;
        // for those definitions the aliased name column is null.
        dalResult = DALFExec.ExecuteCmd( new CDALRequest( null, null, cols,
                                                          new IJoinCriteria[] 
                                                          { 
                                                            new CJoinCriteria( ds.DEF_ZDARZEN.resourcesColumn, ds.SKLADNIKI.idColumn, SSJoinType.LeftOuter )
                                                          },
                                                          conds,
                                                          new IOrderedCol[] 
                                                          { 
                                                             new COrderedCol( ds.DEF_ZDARZEN, ds.DEF_ZDARZEN.nazwaColumn, SSOrder.Asc)
                                                          }, null, null, ResultSetModifiers.CreateNoParameters )
                                       );
        if( !result.Check( dalResult ) )
        {
          return result;
        }

        if( dalResult.DataReader == null )
        {
          return result;
        }

        dre = new DREnumerable<EventType>( dalResult.DataReader );
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      return result;
    }

    /// <summary>
    /// Reads one definition by id, with the same columns and join as ReadEventsTypes. eventType
    /// stays null, with a successful result, when no row exists or EventType.Read rejects the row.
    /// </summary>
    public static IResult ReadEventType( out EventType eventType, IIdentifier eventTypeId )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "ReadEventType",
                                              new CParamValidator( "eventTypeId", eventTypeId, !CIdentifier.IsNullOrEmpty( eventTypeId ) )
                                          );

      eventType = null;

      if( !result )
      {
        return result;
      }

      try
      {
        KDFDataSet ds = new KDFDataSet( );

        DALMaker.MoveAttrs2ExtendedProp( ds );

        List<IResultColumn> cols = CDALRequest.GetResCols( ds.DEF_ZDARZEN );
        cols.Add( new CResultColumn( ds.SKLADNIKI.nazwaColumn, BalanceType.ColumnResName ) );

        IDALResult dalResult = DALFExec.ExecuteCmd( new CDALRequest( null, null, cols,
                                                                     new IJoinCriteria[] 
                                                                     { 
                                                                        new CJoinCriteria( ds.DEF_ZDARZEN.resourcesColumn, ds.SKLADNIKI.idColumn, SSJoinType.LeftOuter )
                                                                     },
                                                                     new ICondition[] 
                                                                     { 
                                                                       new CCondition( ds.DEF_ZDARZEN.idColumn, eventTypeId.IntId ) 
                                                                     },
                                                                     new IOrderedCol[] 
                                                                     { 
                                                                       new COrderedCol( ds.DEF_ZDARZEN, ds.DEF_ZDARZEN.nazwaColumn, SSOrder.Asc)
                                                                     }, null, null, ResultSetModifiers.CreateNoParameters )
                                       );
        if( !result.Check( dalResult ) )
        {
          return result;
        }

        if( dalResult.DataReader == null )
        {
          return result;
        }

        using( dalResult.DataReader )
        {
          // Only the first row is read; the using block disposes the reader whether or not a row
          // was found.
          if( dalResult.DataReader.Read( ) )
          {
            EventType tmp = new EventType( );
            // An empty alias dictionary makes EventType read unprefixed column names. That fits
            // this query, where the component name is the only column with an alias.
            if( tmp.Read( dalResult.DataReader, new Dictionary<string, string>( ) ) )
            {
              eventType = tmp;
            }
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      return result;
    }





    /// <summary>
    /// Maps a state from the MX server (one of the EV_ values) together with the HR status id
    /// stored with the event to an EAbsenceStatus. Only exact EV_ values are recognised.
    /// </summary>
    internal static EAbsenceStatus GetEmployeeEventStatus( Int32 kdfStatus, Int32 hrId )
    {
      try
      {
        switch( kdfStatus )
        {
          case EV_UNDEFINED:
          case EV_WAITING:
          case EV_ENABLED:
          case EV_DELAYED:
          case EV_DELETED:
            {
              // For a state that is still open on the server, a rejected or cancelled HR id
              // becomes Rejected and any other id becomes Waiting. For example, kdfStatus 2
              // (EV_ENABLED) with the Cancelled id yields Rejected, and with any other id yields
              // Waiting.
              return ( hrId == ( Int32 )EAbsenceStatus.Rejected || hrId == ( Int32 )EAbsenceStatus.Cancelled ) ? EAbsenceStatus.Rejected : EAbsenceStatus.Waiting;
            }
          case EV_CLOSED:
          case EV_EXTERNAL:
            {
              // For closed or external events the HR id is cast to the enum without a check, so an
              // id that is not one of the enum's members passes through as that number.
              return ( EAbsenceStatus )hrId;
            }
          default:
            {
              // Any other state maps to None, including a combination such as 6 (EV_ENABLED |
              // EV_DELAYED).
              return EAbsenceStatus.None;
            }
        }
      }
      catch
      {
      }
      // Reached only if something inside the switch throws. That exception is dropped and replaced
      // by one carrying both inputs.
      throw new KDFAppServicesException( KDFEmployeeEventsResources.BadEventStatus, new Object[] { kdfStatus, hrId } );
    }

    /// <summary>
    /// Reads one event again by the identifier of the given event, without asking the MX server,
    /// since withoutCom is true. The notification handler passes the event data it received.
    /// employeeEvent is null unless exactly one event matches.
    /// </summary>
    internal static IResult GetEmployeeEvent( out IEmployeeEvent employeeEvent, IEmployeeEvent id )
    {
      List<IEmployeeEvent> employeeEvents;
      // MinValue and MaxValue add no date condition in _GetEmployeeEvents, and all three category
      // filters are off, so only the identifier limits the query.
      IResult result = _GetEmployeeEvents<EmployeeEvent, IEmployeeEvent>( out employeeEvents, null, new IIdentifier[] { id.Identifier }, null, null, null, DateTime.MinValue, DateTime.MaxValue, false, false, false, true );
      if( employeeEvents != null && employeeEvents.Count == 1 )
      {
        employeeEvent = employeeEvents[ 0 ];
        // The MX refresh is skipped, so these two fields come from the passed event instead of
        // from the server.
        employeeEvent.Status = id.Status;
        employeeEvent.Days = id.Days;
        return result;
      }
      employeeEvent = null;
      return result;
    }

    /// <summary>
    /// Reads one event by identifier and refreshes its state and resources from the MX server. When
    /// zero or several events match, the event is null and the result is whatever the read
    /// produced.
    /// </summary>
    public static IResult GetEmployeeEvent( out IEmployeeEvent employeeEvent, IIdentifier id )
    {
      List<IEmployeeEvent> employeeEvents;
      IResult result = GetEmployeeEvents( out employeeEvents, null, new IIdentifier[] { id }, null, null, null, DateTime.MinValue, DateTime.MaxValue );
      if( employeeEvents != null && employeeEvents.Count == 1 )
      {
        employeeEvent = employeeEvents[ 0 ];
        return result;
      }
      employeeEvent = null;
      return result;
    }

    /// <summary>
    /// Reads events with no category limit. Each null or empty collection means no filter on that
    /// attribute, and the filters combine as built in _GetEmployeeEvents.
    /// </summary>
    public static IResult GetEmployeeEvents( out List<IEmployeeEvent> employeeEvents, ICollection<IKDFEmployee> employees, ICollection<IIdentifier> eventIdentifiers, ICollection<EAbsenceStatus> absenceStatusList, ICollection<IEventType> eventTypeList, ICollection<Int32> eventClassList, DateTime startDate, DateTime stopDate )
    {
      return _GetEmployeeEvents<EmployeeEvent, IEmployeeEvent>( out employeeEvents, employees, eventIdentifiers, absenceStatusList, eventTypeList, eventClassList, startDate, stopDate, false, false, false, false );
    }

    // Dodana metoda biznesowa do obsługi zakładki według feature ID (Dodatkowa funkcjonalność) 473
    public static IResult GetJobTimeOrAbsenceEmployeeEvents( out List<IEmployeeEvent> employeeEvents, ICollection<IKDFEmployee> employees, ICollection<IIdentifier> eventIdentifiers, ICollection<EAbsenceStatus> absenceStatusList, ICollection<IEventType> eventTypeList, ICollection<Int32> eventClassList, DateTime startDate, DateTime stopDate )
    {
      // Limits the read to events that are absences or job-time events; a row that meets either
      // one is kept.
      return _GetEmployeeEvents<EmployeeEvent, IEmployeeEvent>( out employeeEvents, employees, eventIdentifiers, absenceStatusList, eventTypeList, eventClassList, startDate, stopDate, true, true, false, false );
    }
    public static IResult GetJobTimeEmployeeEvents( out List<IEmployeeEvent> employeeEvents, ICollection<IKDFEmployee> employees, ICollection<IIdentifier> eventIdentifiers, ICollection<EAbsenceStatus> absenceStatusList, ICollection<IEventType> eventTypeList, ICollection<Int32> eventClassList, DateTime startDate, DateTime stopDate )
    {
      // Limits the read to job-time events only.
      return _GetEmployeeEvents<EmployeeEvent, IEmployeeEvent>( out employeeEvents, employees, eventIdentifiers, absenceStatusList, eventTypeList, eventClassList, startDate, stopDate, false, true, false, false );
    }



    /// <summary>
    /// Requires KDF to be present and throws KDFAppServicesException otherwise, instead of
    /// returning a failed result. It keeps one COM scope open for the whole read and disposes it
    /// when the inner overload returns.
    /// </summary>
    internal static IResult _GetEmployeeEvents<TEmployeeEvent, ITEmployeeEvent>( out List<ITEmployeeEvent> employeeEvents, ICollection<IKDFEmployee> employees, ICollection<IIdentifier> eventIdentifiers, ICollection<EAbsenceStatus> absenceStatusList, ICollection<IEventType> eventTypeList, ICollection<Int32> eventClassList, DateTime startDate, DateTime stopDate, Boolean absences, Boolean jobTime, Boolean plans, Boolean withoutCom )
      where TEmployeeEvent : EmployeeEvent, ITEmployeeEvent, new()
      where ITEmployeeEvent : IEmployeeEvent
    {
      employeeEvents = null;

      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        return _GetEmployeeEvents<TEmployeeEvent, ITEmployeeEvent>( com, out employeeEvents, employees, eventIdentifiers, absenceStatusList, eventTypeList, eventClassList, startDate, stopDate, absences, jobTime, plans, withoutCom );
      }
    }




    /// <summary>
    /// Builds one query over event instances (INST_ZDARZEN) joined to their definition, their
    /// employee and their balance component. It turns the rows into events, refreshes each one from
    /// the MX server unless told not to, resolves the employees, and keeps only events whose type
    /// is visible for the employee's type. The com scope is used only for the MX refresh, so it is
    /// not touched here when withoutCom is true.
    /// </summary>
    internal static IResult _GetEmployeeEvents<TEmployeeEvent, ITEmployeeEvent>( KDFAppCOMObjectScope com, out List<ITEmployeeEvent> employeeEvents, ICollection<IKDFEmployee> employees, ICollection<IIdentifier> eventIdentifiers, ICollection<EAbsenceStatus> absenceStatusList, ICollection<IEventType> eventTypeList, ICollection<Int32> eventClassList, DateTime startDate, DateTime stopDate, Boolean absences, Boolean jobTime, Boolean plans, Boolean withoutCom )
      where TEmployeeEvent : EmployeeEvent, ITEmployeeEvent, new()
      where ITEmployeeEvent : IEmployeeEvent
    {
      ///parametry
      CResult result;

      result = SCTParamsValidator.Validate( "GetEmployeeEvents",
                                              new CParamValidator( "startDate", startDate, startDate <= stopDate )
                                          );

      // Set to an empty list before validation, so callers get an empty list, not null, on every
      // early return of this overload. It is filled only in the last loop, so a failure partway
      // through leaves it empty.
      employeeEvents = new List<ITEmployeeEvent>( );

      if( !result )
      {
        return result;
      }

      // Start time for the ReadEvents performance sample.
      DateTime startTicks = DateTime.Now;
      try
      {
        KDFDataSet ds = new KDFDataSet( );
        DALMaker.MoveAttrs2ExtendedProp( ds );
        // Prefix for the definition's aliased columns: the table name plus an underscore. The
        // alias dictionary below tells EventType and BalanceType to read their columns with this
        // prefix.
        String eventAlias = ds.DEF_ZDARZEN.TableName + @"_";

        List<IResultColumn> cols;
        cols = CDALRequest.GetResCols( ds.DEF_ZDARZEN, ds.VV_PRACOWNICY );
        // Definition and employee columns are renamed to TABLE_COLUMN, so columns that share a
        // name across these tables and INST_ZDARZEN can be told apart in one result row.
        foreach( IResultColumn col in cols )
        {
          col.Alias = col.Table.TableName + @"_" + col.Column.ColumnName;
        }
        // Instance columns are added after the renaming loop, so they keep their plain names.
        cols.AddRange( CDALRequest.GetResCols( ds.INST_ZDARZEN ) );
        cols.Add( new CResultColumn( ds.SKLADNIKI.nazwaColumn, eventAlias + BalanceType.ColumnResName ) );

        List<ICondition> conds;
        conds = new List<ICondition>( );

        // The category filters go into one group whose members are marked Or, so a row that meets
        // any selected category passes the group. With no category selected, no group is added.
        if( absences | jobTime | plans )
        {
          CCondition resultCond = new CCondition( SSLogic.And );

          if( absences )
          {
            // Absence: the instance's nieobecnosc column is at least 1.
            resultCond.Conditions.Add( new CCondition( SSLogic.Or, ds.INST_ZDARZEN.nieobecnoscColumn, SSOperationType.BiggerOrEqual, 1 ) );
          }

          if( plans )
          {
            // Plan: the definition's planowane column is not null.
            resultCond.Conditions.Add( new CCondition( SSLogic.Or, ds.DEF_ZDARZEN.planowaneColumn, SSOperationType.IsNotNull, null ) );
          }

          if( jobTime )
          {
            // Job time: a condition built from the F_EV_CLASS_JOB value (32768) and the instance's
            // flagi1 column, compared for equality with F_EV_CLASS_JOB.
            resultCond.Conditions.Add( new CCondition( SSLogic.Or, new CExpression( ExpressionType.Identifier, F_EV_CLASS_JOB ), ds.INST_ZDARZEN.flagi1Column, SSOperationType.Equal, F_EV_CLASS_JOB ) );
          }

          conds.Add( resultCond );
        }

        // Both date bounds apply to the start column data_poc, giving starts in [startDate,
        // stopDate). Say startDate is the first of a month and stopDate the first of the next.
        // That keeps events starting in the month, including one that runs into the next month,
        // and drops one that started the day before the month even though it overlaps it.
        if( startDate > DateTime.MinValue )
        {
          conds.Add( new CCondition( ds.INST_ZDARZEN.data_pocColumn, SSOperationType.BiggerOrEqual, startDate ) );
        }

        // MaxValue, like MinValue, adds no upper bound, so the MinValue..MaxValue range used by
        // GetEmployeeEvent adds no date condition at all.
        if( stopDate > DateTime.MinValue && stopDate < DateTime.MaxValue )
        {
          conds.Add( new CCondition( ds.INST_ZDARZEN.data_pocColumn, SSOperationType.Smaller, stopDate ) );
        }

        // Employees are matched on the instance's kalendarz column, with duplicate ids removed.
        if( employees != null && employees.Count > 0 )
        {
          List<Int32> values = new List<Int32>( );
          foreach( IKDFEmployee employee in employees )
          {
            if( !values.Contains( employee.Identifier.IntId ) )
            {
              values.Add( employee.Identifier.IntId );
            }
          }
          conds.Add( new CCondition( ds.INST_ZDARZEN.kalendarzColumn, SSOperationType.In, values ) );
        }

        // Positive integer ids and non-empty guids are collected separately, each without
        // duplicates. With both kinds present, an Or group matches either: identifiers (5, empty
        // guid) and (0, g) give id IN (5) OR Guid IN (g). With guids alone only the guid list is
        // used; otherwise only the id list is used.
        if( eventIdentifiers != null && eventIdentifiers.Count > 0 )
        {
          List<Int32> values = new List<int>( );
          List<Guid> valuesGuid = new List<Guid>( );
          foreach( IIdentifier id in eventIdentifiers )
          {
            if( id.IntId > 0 && !values.Contains( id.IntId ) )
            {
              values.Add( id.IntId );
            }
            if( id.GuidId != Guid.Empty && !valuesGuid.Contains( id.GuidId ) )
            {
              valuesGuid.Add( id.GuidId );
            }
          }
          if( valuesGuid.Count > 0 )
          {
            if( values.Count > 0 )
            {
              CCondition co = new CCondition( SSLogic.And );
              co.Conditions.Add( new CCondition( SSLogic.Or, ds.INST_ZDARZEN.idColumn, SSOperationType.In, values ) );
              co.Conditions.Add( new CCondition( SSLogic.Or, ds.INST_ZDARZEN.GuidColumn, SSOperationType.In, valuesGuid ) );
              conds.Add( co );
            }
            else
            {
              conds.Add( new CCondition( ds.INST_ZDARZEN.GuidColumn, SSOperationType.In, valuesGuid ) );
            }
          }
          else
          {
            conds.Add( new CCondition( ds.INST_ZDARZEN.idColumn, SSOperationType.In, values ) );
          }
        }

        // Type ids are added as given, without removing duplicates.
        if( eventTypeList != null && eventTypeList.Count > 0 )
        {
          List<Int32> values = new List<Int32>( );
          foreach( IEventType evType in eventTypeList )
          {
            values.Add( evType.Identifier.IntId );
          }
          conds.Add( new CCondition( ds.DEF_ZDARZEN.idColumn, SSOperationType.In, values ) );
        }



        List<IJoinCriteria> joins;
        joins = new List<IJoinCriteria>( );

        // The inner joins drop instances that have no matching definition or employee row. The
        // outer join to SKLADNIKI keeps events whose definition has no balance component.
        joins.Add( new CJoinCriteria( ds.INST_ZDARZEN.zdarzenieColumn, ds.DEF_ZDARZEN.idColumn, SSJoinType.Inner ) );
        joins.Add( new CJoinCriteria( ds.INST_ZDARZEN.kalendarzColumn, ds.VV_PRACOWNICY.idColumn, SSJoinType.Inner ) );
        joins.Add( new CJoinCriteria( ds.DEF_ZDARZEN.resourcesColumn, ds.SKLADNIKI.idColumn, SSJoinType.LeftOuter ) );

        // Classes are filtered by an inner join to RELACJE rows of type REL_KLASY_ZDARZ whose
        // owner is one of the listed classes. Only events whose definition is related to a listed
        // class remain.
        if( eventClassList != null && eventClassList.Count > 0 )
        {

          joins.Add( new CJoinCriteria( ds.INST_ZDARZEN.zdarzenieColumn, ds.RELACJE.id_elemColumn, SSJoinType.Inner,
                                        new CCondition( ds.RELACJE.typColumn, REL_KLASY_ZDARZ ),
                                        new CCondition( ds.RELACJE.id_ownerColumn, SSOperationType.In, eventClassList )
                                      )
                   );
        }

        // In SQL the status filter also lets through rows whose hrid is null. The exact match
        // against Status is applied again in memory after any MX refresh, and that refresh reads
        // Status for events whose HRID is below 1.
        if( absenceStatusList != null && absenceStatusList.Count > 0 )
        {
          List<Int32> values = new List<Int32>( );
          foreach( EAbsenceStatus status in absenceStatusList )
          {
            if( !values.Contains( ( Int32 )status ) )
            {
              values.Add( ( Int32 )status );
            }
          }
          CCondition result_cond = new CCondition( SSLogic.And );
          result_cond.Conditions.Add( new CCondition( SSLogic.Or, ds.INST_ZDARZEN.hridColumn, SSOperationType.In, values ) );
          result_cond.Conditions.Add( new CCondition( SSLogic.Or, ds.INST_ZDARZEN.hridColumn, SSOperationType.IsNull ) );
          conds.Add( result_cond );
        }


        // Rows come back ordered by start date, ascending, and the output list keeps that order.
        CDALRequest dalRequest = new CDALRequest( null, null, cols, joins, conds,
                                                  new IOrderedCol[] { new COrderedCol( ds.INST_ZDARZEN, ds.INST_ZDARZEN.data_pocColumn, SSOrder.Asc) },
                                                  null, null,ResultSetModifiers.IgnoreParameters )
                        ;
        // Maps the prefix keys of EventType, BalanceType and KDFEmployee to the column prefixes
        // chosen above. EventType and BalanceType share the definition prefix because both read
        // DEF_ZDARZEN columns.
        Dictionary<String, String> aliases = new Dictionary<String, String>( );

        aliases[ EventType.ColumnsPrefixKey ] = eventAlias;
        aliases[ BalanceType.ColumnsPrefixKey ] = eventAlias;
        aliases[ KDFEmployee.ColumnsPrefixKey ] = ds.VV_PRACOWNICY.TableName + @"_";

        IDALResult dalResult = DALFExec.ExecuteCmd( dalRequest );
        if( !result.Check( dalResult ) )
        {
          return result;
        }

        // First used only to count the distinct employees of the kept events, with null values. It
        // is then cleared and reused as the cache from employee id to employee.
        Dictionary<IIdentifier, IKDFEmployee> dictEmployees = new Dictionary<IIdentifier, IKDFEmployee>( );

        List<ITEmployeeEvent> events = new List<ITEmployeeEvent>( );

        using( DREnumerable<TEmployeeEvent> dre = new DREnumerable<TEmployeeEvent>( dalResult.DataReader, aliases ) )
        {
          // The reader is disposed when the using block ends, including on the early return inside
          // it.
          foreach( TEmployeeEvent employeeEvent in dre )
          {
            // Reminder instances are skipped before any MX call, so they are never refreshed or
            // returned.
            if( employeeEvent.IsReminder )
            {
              continue;
            }
            // With withoutCom false, every kept row is refreshed from the MX server through com,
            // and the first failure returns the result at once.
            if( !withoutCom && !result.Check( _GetEmployeeEventStateAndResourcesFromMx( com, employeeEvent ) ) )
            {
              return result;
            }

            // With a status list, only events whose Status, after any refresh, is in the list are
            // kept. This repeats the SQL filter without its allowance for a null hrid.
            if( absenceStatusList == null || absenceStatusList.Count == 0 || absenceStatusList.Contains( employeeEvent.Status ) )
            {
              events.Add( employeeEvent );

              if( employeeEvent.Employee != null )
              {
                dictEmployees[ employeeEvent.Employee.Identifier ] = null;
              }
            }
          }
        }

        //retrieve employees
        if( dictEmployees.Count > 11 )
        {
          // When the kept events involve more than eleven distinct employees and the caller gave
          // no employees, every employee is loaded once as of now. This replaces the one-by-one
          // lookups in the loop below.
          if( employees == null || employees.Count == 0 )
          {
            List<IKDFEmployee> kdfemployees;
            if( !result.Check( FKDFEmployees.GetKDFEmployees( out kdfemployees, SCTDateTime.Now ) ) )
            {
              return result;
            }
            employees = kdfemployees;
          }
        }
        // The counting entries are dropped; only employees supplied by the caller or loaded above
        // fill the cache.
        dictEmployees.Clear( );
        if( employees != null && employees.Count > 0 )
        {
          foreach( IKDFEmployee kdfemployee in employees )
          {
            dictEmployees[ kdfemployee.Identifier ] = kdfemployee;
          }
        }

        List<Int32> listClassJob;
        List<Int32> listClassCooperate;
        List<Int32> listClassCyvil;

        // Each list holds the event type ids visible for one employee type, gathered from that
        // type's event classes. These Checks do not stop the method when they fail.
        result.Check( GetEventTypesForListClass( out listClassJob, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_EMPLOYEE ) );
        result.Check( GetEventTypesForListClass( out listClassCooperate, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_COOPERATE ) );
        result.Check( GetEventTypesForListClass( out listClassCyvil, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_CYWIL ) );

        // Final pass: resolve each event's employee, and keep the event only if its type is
        // visible for that employee's type.
        foreach( ITEmployeeEvent tEmployeeEvent in events )
        {
          TEmployeeEvent employeeEvent = ( TEmployeeEvent )tEmployeeEvent;
          if( employeeEvent.Employee != null )
          {
            IKDFEmployee kdfemployee;
            // On a cache miss the employee is fetched as of the event's begin date. If none is
            // found, the employee object read with the row stays on the event and is cached. So
            // with three distinct employees and no supplied list, each one is looked up once.
            if( !dictEmployees.TryGetValue( employeeEvent.Employee.Identifier, out kdfemployee ) )
            {
              if( !result.Check( FKDFEmployees.GetKDFEmployee( employeeEvent.Employee.Identifier, employeeEvent.BeginDate, out kdfemployee ) ) )
              {
                return result;
              }

              if( kdfemployee == null )
              {
                dictEmployees[ employeeEvent.Employee.Identifier ] = employeeEvent.Employee;
                kdfemployee = employeeEvent.Employee;
              }
              else
              {
                dictEmployees[ kdfemployee.Identifier ] = kdfemployee;
              }
            }
            employeeEvent.Employee = kdfemployee;
          }

          // Employee types other than the three handled here add nothing, so their events are left
          // out.
          switch( employeeEvent.Employee.EmployeeType )
          {
            case EEmployeeType.Employee:
              {
                if( listClassJob.Contains( employeeEvent.EventType.Identifier.IntId ) )
                {
                  employeeEvents.Add( employeeEvent );
                }
                break;
              }
            case EEmployeeType.Cooperate:
              {
                if( listClassCooperate.Contains( employeeEvent.EventType.Identifier.IntId ) )
                {
                  employeeEvents.Add( employeeEvent );
                }
                break;
              }
            case EEmployeeType.Cywil:
              {
                if( listClassCyvil.Contains( employeeEvent.EventType.Identifier.IntId ) )
                {
                  employeeEvents.Add( employeeEvent );
                }
                break;
              }
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      // Reached after normal completion or after a caught exception; the early returns above skip
      // both the sample and the log entry.
      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.ReadEvents, startTicks ) );

      WriteLog( result );
      return result;
    }



    /// <summary>
    /// Refreshes an event in place from the MX server: its HR status when HRID is below 1, and its
    /// resource days when the type has a balance not already cached in the row. When neither is
    /// needed, it makes no COM call and returns success. The employee and then the event must each
    /// be found exactly once; otherwise an error naming the employee or the event is added.
    /// </summary>
    internal static IResult _GetEmployeeEventStateAndResourcesFromMx( KDFAppCOMObjectScope com, EmployeeEvent employeeEvent )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "_GetEmployeeEventStateAndResourcesFromMx",
                                              new CParamValidator( "employeeEvent", employeeEvent, employeeEvent != null && !CIdentifier.IsNullOrEmpty( employeeEvent.Identifier ) && employeeEvent.Employee != null )
                                          );

      if( !result )
      {
        return result;
      }

      try
      {
        // Resources are read only when the event has a balance and AreResCached is false.
        Boolean readBalance = employeeEvent.HasBalance && !employeeEvent.AreResCached;
        Boolean readStatus = employeeEvent.HRID < 1;

        if( readBalance | readStatus )
        {
          IKDFEmployee kdfEmployee = employeeEvent.Employee;

          mxKD.MxKdPracownicy mxKdPracownicy = com.KDFirm.Pracownicy;
          // The employees collection is filtered by the integer id, written as IdPracownika=<id>,
          // and exactly one employee has to match.
          mxKdPracownicy.UstawWarunki( String.Format( @"IdPracownika={0}", kdfEmployee.Identifier.IntId ) );
          if( mxKdPracownicy.LiczbaPracownikow == 1 )
          {
            mxKD.MxKdZdarzenia mxKdZdarzenia = mxKdPracownicy[ 0 ].Zdarzenia;

            // The event collection is limited to the event's own range, from begin to end, before
            // the condition is set.
            mxKdZdarzenia.OkresOd = employeeEvent.BeginDate;
            mxKdZdarzenia.OkresDo = employeeEvent.EndDate;
            // An event with a positive id and no guid is found by IdZdarzenia. Once a guid exists,
            // the event is found by GuidZdarzenia alone, even if the id is positive, and the same
            // holds for an event without a positive id. The guid is written in its default
            // hyphenated form inside braces and quotes.
            if( employeeEvent.Identifier.IntId > 0 )
            {
              if( employeeEvent.Identifier.GuidId == Guid.Empty )
              {
                mxKdZdarzenia.UstawWarunki( "IdZdarzenia=" + employeeEvent.Identifier.IntId.ToString( ) );
              }
              else
              {
                mxKdZdarzenia.UstawWarunki( " GuidZdarzenia='{" + employeeEvent.Identifier.GuidId.ToString( ) + "}'" );
              }
            }
            else
            {
              mxKdZdarzenia.UstawWarunki( "GuidZdarzenia='{" + employeeEvent.Identifier.GuidId.ToString( ) + "}'" );
            }
            // Zero matches and several matches are both reported as ErrorReadingEvent.
            if( mxKdZdarzenia.LiczbaZdarzen != 1 )
            {
              result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEvent, new Object[] { employeeEvent } ) );
              return result;
            }

            mxKD.MxKdZdarzenie mxKdZdarzenie = mxKdZdarzenia[ 0 ];

            if( readStatus )
            {
              Int32 dummy = 0;
              // A 0 is passed by reference through set_HrStatus before get_HrStatus returns the
              // status, which is then cast to EAbsenceStatus.
              mxKdZdarzenie.set_HrStatus( ref dummy );
              employeeEvent.Status = ( EAbsenceStatus )mxKdZdarzenie.get_HrStatus( );
            }
            if( readBalance )
            {
              // HrZasoby has to hold a boxed Double; the cast unboxes it into Days.
              employeeEvent.Days = ( Double )mxKdZdarzenie.HrZasoby;
            }
          }
          else
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEmployee, new Object[] { kdfEmployee } ) );
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      return result;
    }


    /// <summary>
    /// Changes an event's HR status in its own COM scope, and throws KDFAppServicesException when
    /// KDF is absent.
    /// </summary>
    public static IResult ChangeEmployeeEventState( IEmployeeEvent employeeEvent, EAbsenceStatus newStatus )
    {
      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        return ChangeEmployeeEventState( com, employeeEvent, newStatus );
      }
    }


    /// <summary>
    /// Reads the balance as of now.
    /// </summary>
    public static IResult ChangeEmployeeEventState( IEmployeeEvent employeeEvent, EAbsenceStatus newStatus, out IBalanceEmployee balance )
    {
      return ChangeEmployeeEventState(employeeEvent, newStatus, out balance, DateTime.Now);
    }

    /// <summary>
    /// Changes the status and then, when the event's type has a balance, reads that balance for the
    /// event's employee as of BalanceData. It uses the same COM scope, so outdated balances are
    /// recomputed without opening another one. balance stays null when the type has no balance or
    /// no entry matches.
    /// </summary>
    public static IResult ChangeEmployeeEventState( IEmployeeEvent employeeEvent, EAbsenceStatus newStatus, out IBalanceEmployee balance, DateTime BalanceData)
    {
      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      ///parametry
      CResult result;

      result = SCTParamsValidator.Validate( "ChangeEmployeeEventState",
                                              new CParamValidator( "employeeEvent", employeeEvent, employeeEvent != null && !CIdentifier.IsNullOrEmpty( employeeEvent.Identifier ) && employeeEvent.Employee != null )
                                          );
      DateTime startTicks = DateTime.Now;
      balance = null;
      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        // The COM overload validates the event again. Its validation failure, or a failure to
        // change the state, stops the method here before any balance is read.
        if( !result.Check( ChangeEmployeeEventState( com, employeeEvent, newStatus ) ) )
        {
          return result;
        }

        if( employeeEvent.EventType != null && employeeEvent.EventType.HasBalance )
        {
          try
          {
            Dictionary<IKDFEmployee, List<IBalanceEmployee>> employeeEventBalances;
            // No class list is passed, so the balance query is not limited to any event class,
            // only to the one employee and the one balance type.
            if( !result.Check( GetEmployeeEventBalanceForEmployees( 
              com, 
              out employeeEventBalances, 
              new IKDFEmployee[] { employeeEvent.Employee }, 
              new IBalanceType[] { employeeEvent.EventType.BalanceType }, 
              null,
              BalanceData
              ) ) )
            {
              return result;
            }

            // When the dictionary holds a single employee, the first balance whose type identifier
            // compares equal to the event type's balance type is returned.
            if( employeeEventBalances != null && employeeEventBalances.Count == 1 )
            {
              foreach( IKDFEmployee kdfEmployee in employeeEventBalances.Keys )
              {
                foreach( IBalanceEmployee emplBalance in employeeEventBalances[ kdfEmployee ] )
                {
                  if( emplBalance.Type.Identifier.CompareTo( employeeEvent.EventType.BalanceType.Identifier ) == 0 )
                  {
                    balance = emplBalance;
                    break;
                  }
                }
              }
            }
          }
          catch( Exception ex )
          {
            result.Add( ex );
          }
        }
      }

      // The ChangeStateEventsAndReadBalance sample covers both steps; the early returns above skip
      // it.
      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.ChangeStateEventsAndReadBalance, startTicks ) );

      return result;
    }

    /// <summary>
    /// Finds the event in MX for its employee and date range, sets the HR status, and copies back
    /// what the server reports. Status afterwards holds the value read back after the change, not
    /// newStatus itself, and Days is refreshed when the event has a balance.
    /// </summary>
    public static IResult ChangeEmployeeEventState( KDFAppCOMObjectScope com, IEmployeeEvent employeeEvent, EAbsenceStatus newStatus )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "ChangeEmployeeEventState",
                                              new CParamValidator( "employeeEvent", employeeEvent, employeeEvent != null && !CIdentifier.IsNullOrEmpty( employeeEvent.Identifier ) && employeeEvent.Employee != null )
                                          );

      if( !result )
      {
        return result;
      }
      DateTime startTicks = DateTime.Now;
      try
      {
        IKDFEmployee empl = employeeEvent.Employee;

        mxKD.MxKdPracownicy mxKdPracownicy = com.KDFirm.Pracownicy;
        mxKdPracownicy.UstawWarunki( String.Format( @"IdPracownika={0}", empl.Identifier.IntId ) );
        if( mxKdPracownicy.LiczbaPracownikow == 1 )
        {
          mxKD.MxKdZdarzenia mxKdZdarzenia = mxKdPracownicy[ 0 ].Zdarzenia;
          mxKdZdarzenia.OkresOd = employeeEvent.BeginDate;
          mxKdZdarzenia.OkresDo = employeeEvent.EndDate;
          if( employeeEvent.Identifier.IntId > 0 )
          {
            if( employeeEvent.Identifier.GuidId == Guid.Empty )
            {
              mxKdZdarzenia.UstawWarunki( "IdZdarzenia=" + employeeEvent.Identifier.IntId.ToString( ) );
            }
            else
            {
              // Unlike the refresh in _GetEmployeeEventStateAndResourcesFromMx, an event with both
              // a positive id and a guid is matched by id OR guid. The count check that follows
              // still requires exactly one match.
              mxKdZdarzenia.UstawWarunki( "IdZdarzenia=" + employeeEvent.Identifier.IntId.ToString( ) + " OR " + "GuidZdarzenia='{" + employeeEvent.Identifier.GuidId.ToString( ) + "}'" );
            }
          }
          else
          {
            mxKdZdarzenia.UstawWarunki( "GuidZdarzenia='{" + employeeEvent.Identifier.GuidId.ToString( ) + "}'" );
          }
          if( mxKdZdarzenia.LiczbaZdarzen != 1 )
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEvent, new Object[] { employeeEvent } ) );
            return result;
          }

          mxKD.MxKdZdarzenie mxKdZdarzenie = mxKdZdarzenia[ 0 ];

          // set_HrStatus takes the status by reference, which is why the enum value is first
          // copied into a local Int32.
          Int32 hrStatus = ( Int32 )newStatus;
          try
          {
            mxKdZdarzenie.set_HrStatus( ref hrStatus );
            employeeEvent.Status = ( EAbsenceStatus )mxKdZdarzenie.get_HrStatus( );
            if( employeeEvent.HasBalance )
            {
              employeeEvent.Days = ( Double )mxKdZdarzenie.HrZasoby;
            }
          }
          catch
          {
            // Any failure while setting or reading back is replaced by
            // ErrorChangingEmployeEventState, and the early return skips the performance sample
            // and the log entry.
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorChangingEmployeEventState, new Object[] { employeeEvent } ) );
            return result;
          }
        }
        else
        {
          result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEmployee, new Object[] { empl } ) );
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.ChangeStateEvents, startTicks ) );

      WriteLog( result );
      return result;
    }


    /// <summary>
    /// Public entry that inserts a plain EmployeeEvent. An out argument must have exactly the
    /// parameter's type, so the generic call writes to a local of the concrete type, which is then
    /// assigned to the interface-typed out parameter.
    /// </summary>
    public static IResult InsertEmployeeEvent( Guid guid, out IEmployeeEvent employeeEvent, IKDFEmployee employee, IEventType eventType, EAbsenceStatus newStatus, DateTime beginDate, DateTime endDate )
    {
      EmployeeEvent e;
      IResult r = _InsertEmployeeEvent<EmployeeEvent>( guid, out e, employee, eventType, newStatus, beginDate, endDate );
      employeeEvent = e;
      return r;
    }

    /// <summary>
    /// Opens a COM scope for the insert, and throws when KDF is absent.
    /// </summary>
    internal static IResult _InsertEmployeeEvent<TEmployeeEventType>( Guid guid, out TEmployeeEventType employeeEvent, IKDFEmployee employee, IEventType eventType, EAbsenceStatus newStatus, DateTime beginDate, DateTime endDate )
      where TEmployeeEventType : EmployeeEvent, new()
    {
      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        return _InsertEmployeeEvent<TEmployeeEventType>( guid, com, out employeeEvent, employee, eventType, newStatus, beginDate, endDate );
      }
    }


    /// <summary>
    /// Inserts an event and returns the balances it affected. Balances of every balance type the
    /// employee may use for absences are read from the database before the insert, and again
    /// through the same COM scope after it. The returned list holds the after-values that CompareTo
    /// finds different from the before-values, plus the balance of the inserted event's own type.
    /// </summary>
    internal static IResult _InsertEmployeeEvent<TEmployeeEventType>( 
      Guid guid, 
      out TEmployeeEventType employeeEvent,
      out List<IBalanceEmployee> balance, 
      IKDFEmployee employee, 
      IEventType eventType, 
      EAbsenceStatus newStatus, 
      DateTime beginDate, 
      DateTime endDate, 
      DateTime BalanceDate )
      where TEmployeeEventType : EmployeeEvent, new()
    {
      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      ///parametry
      CResult result;

      result = SCTParamsValidator.Validate( "InsertEmployeeEvent",
                                              new CParamValidator( "employee", employee, employee != null && !CIdentifier.IsNullOrEmpty( employee.Identifier ) )
                                          );

      DateTime startTicks = DateTime.Now;
      balance = null;
      // czytam bilans początkowy
      employeeEvent = null;
      if( !result )
      {
        return result;
      }

      List<IEventType> evTypes;
      // The candidate balance types come from the absence event types valid for the employee's
      // type; types without a balance, or with a null BalanceType, are skipped. An empty list
      // leaves both balance reads without a type filter.
      if( !result.Check( GetEventTypesValidForAbsenceUse( out evTypes, employee ) ) )
      {
        return result;
      }
      List<IBalanceType> balanceTypes = new List<IBalanceType>( );
      foreach( IEventType evType in evTypes )
      {
        if( evType.HasBalance && evType.BalanceType != null )
        {
          balanceTypes.Add( evType.BalanceType );
        }
      }

      Dictionary<IIdentifier, IBalanceEmployee> balancesBefore = null;
      Dictionary<IKDFEmployee, List<IBalanceEmployee>> balancesAfter = null;
      // The before-values come straight from the database rows, keyed by balance type id, and
      // outdated rows are not recomputed.
      if( !result.Check( GetEmployeeEventBalanceForEmployeesReadOnlyDatabase( out balancesBefore, employee, balanceTypes, null, BalanceDate ) ) )
      {
        return result;
      }
      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        if( !result.Check( _InsertEmployeeEvent<TEmployeeEventType>( guid, com, out employeeEvent, employee, eventType, newStatus, beginDate, endDate ) ) )
        {
          return result;
        }


        try
        {
          // The after-values are read while the insert's COM scope is still open, so any outdated
          // row is recomputed through it.
          if( !result.Check( GetEmployeeEventBalanceForEmployees( com, out balancesAfter, new IKDFEmployee[] { employee }, balanceTypes.ToArray( ), null, BalanceDate ) ) )
          {
            return result;
          }
        }
        catch( Exception ex )
        {
          result.Add( ex );
        }
      }


      try
      {
        // For example, take before-values for types A and B. An after-value of A is included when
        // the before entry's CompareTo returns 1; B is included when it is the inserted event
        // type's balance type; any other type is left out. A type missing from the before map can
        // be included only through that second test.
        if( balancesAfter != null && balancesAfter.Count == 1 )
        {
          balance = new List<IBalanceEmployee>();
          foreach( IKDFEmployee kdfEmployee in balancesAfter.Keys )
          {
            foreach( IBalanceEmployee emplBalance in balancesAfter[ kdfEmployee ] )
            {
              if( balancesBefore.ContainsKey( emplBalance.Type.Identifier ) &&
                balancesBefore[ emplBalance.Type.Identifier ] != null &&
                ((BalanceEmployee)( balancesBefore[ emplBalance.Type.Identifier ] )).CompareTo(emplBalance) == 1)
              {
                balance.Add(emplBalance);
              }
              else if (eventType.HasBalance && emplBalance.Type.Identifier.CompareTo(eventType.BalanceType.Identifier) == 0)
              {
                balance.Add(emplBalance);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.InsertEventsAndReadBalance, startTicks ) );

      return result;
    }


    /// <summary>
    /// Creates the event in MX for the employee and definition, and checks the COM process result.
    /// It then reads the new event back with _GetEmployeeEvents through the same scope, MX state
    /// included. employeeEvent is null, with an ErrorInsertingEmployeeEvent error, unless exactly
    /// one event is read back.
    /// </summary>
    internal static IResult _InsertEmployeeEvent<TEmployeeEventType>( Guid guid, KDFAppCOMObjectScope com, out TEmployeeEventType employeeEvent, IKDFEmployee employee, IEventType eventType, EAbsenceStatus newStatus, DateTime beginDate, DateTime endDate )
      where TEmployeeEventType : EmployeeEvent, new()
    {
      ///parametry
      CResult result;

      result = SCTParamsValidator.Validate( "InsertEmployeeEvent",
                                              new CParamValidator( "employee", employee, employee != null && !CIdentifier.IsNullOrEmpty( employee.Identifier ) ),
                                              new CParamValidator( "com", com, com != null )
                                          );

      employeeEvent = null;
      if( !result )
      {
        return result;
      }


      DateTime startTicks = DateTime.Now;
      try
      {
        mxKD.MxKdPracownicy mxKdPracownicy = com.KDFirm.Pracownicy;
        mxKdPracownicy.UstawWarunki( String.Format( @"IdPracownika={0}", employee.Identifier.IntId ) );
        if( mxKdPracownicy.LiczbaPracownikow == 1 )
        {
          mxKD.MxKdPracownik mxKdPracownik = mxKdPracownicy[ 0 ];

          mxKD.MxKdDefinicjeZdarzen mxKdDefinicjeZdarzen = com.KDFirm.DefinicjeZdarzen;
          mxKD.MxKdZdarzenia mxKdZdarzenia = mxKdPracownik.Zdarzenia;

          // The definition is looked up by the event type's integer id and has to match exactly
          // once.
          mxKdDefinicjeZdarzen.UstawWarunki( "IdDefinicji=" + eventType.Identifier.IntId.ToString( ) );
          if( mxKdDefinicjeZdarzen.LiczbaDefinicji != 1 )
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEventDefinition, new Object[] { eventType } ) );
            return result;
          }
          try
          {
            mxKD.MxKdDefinicjaZdarzenia mxKdDefinicjaZdarzenia = mxKdDefinicjeZdarzen[ 0 ];

            mxKD.MxKdZdarzenie mxKdZdarzenie;
            // Definitions of the job-time kind are created with get_HrNoweZdarzenieGodz and all
            // others with get_HrNoweZdarzenie. Both receive the range, a 0, the status as Int32
            // and the caller's guid.
            if( mxKdDefinicjaZdarzenia.RodzajZdarzenia == mxKD.MxKdRodzajZdarzenia.MxKdZdarzenieCzasPracy )
            {
              mxKdZdarzenie = mxKdZdarzenia.get_HrNoweZdarzenieGodz( mxKdDefinicjaZdarzenia, beginDate, endDate, 0, ( Int32 )newStatus, guid );
            }
            else
            {
              mxKdZdarzenie = mxKdZdarzenia.get_HrNoweZdarzenie( mxKdDefinicjaZdarzenia, beginDate, endDate, 0, ( Int32 )newStatus, guid );
            }
            // Errors reported by the COM process stop the method before the new event is examined.
            if( !result.Check( com.GetProcessResult( ) ) )
            {
              return result;
            }

            // A missing object or an id of 0 means no event was stored, reported as an insert
            // failure.
            if( mxKdZdarzenie == null || mxKdZdarzenie.IdZdarzenia == 0 )
            {
              result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorInsertingEmployeeEvent, new Object[] { eventType } ) );
              return result;
            }
            List<TEmployeeEventType> employeeEvents;

            // The read-back uses the new event's id and guid, plus the employee and the event
            // type, with no date bounds. TEmployeeEventType is given as both type arguments, so
            // the list holds the caller's type.
            if( !result.Check( _GetEmployeeEvents<TEmployeeEventType, TEmployeeEventType>( 
              com, 
              out employeeEvents, 
              new IKDFEmployee[] { employee }, 
              new IIdentifier[] { new CIdentifier( mxKdZdarzenie.IdZdarzenia, mxKdZdarzenie.Guid ) }, 
              null, 
              new IEventType[] { eventType }, 
              null, 
              DateTime.MinValue, 
              DateTime.MaxValue, 
              false,
              false,
              false,
              false) ) )
            {
              return result;
            }

            if( employeeEvents != null && employeeEvents.Count == 1 )
            {
              employeeEvent = employeeEvents[ 0 ];
            }
          }
          catch( Exception ex )
          {
            result.Add( ex );
          }
          // Also covers a read-back that found zero or several events, or that threw.
          if( employeeEvent == null )
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorInsertingEmployeeEvent, new Object[] { eventType } ) );
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }


      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.InsertEvent, startTicks ) );

      WriteLog( result );
      return result;
    }


    /// <summary>
    /// Removes an event in its own COM scope. The KDF check runs before the validation result is
    /// looked at, so with KDF absent an invalid event still produces the exception rather than a
    /// failed result.
    /// </summary>
    public static IResult RemoveEmployeeEvent( IEmployeeEvent employeeEvent )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "RemoveEmployeeEvent",
                                              new CParamValidator( "employeeEvent", employeeEvent, employeeEvent != null && !CIdentifier.IsNullOrEmpty( employeeEvent.Identifier ) && ( employeeEvent.Employee != null ) )
                                          );

      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      if( !result )
      {
        return result;
      }

      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        return RemoveEmployeeEvent( com, employeeEvent );
      }
    }



    /// <summary>
    /// Removes an event and returns the affected balances, using the same before-and-after
    /// comparison as _InsertEmployeeEvent with a balance.
    /// </summary>
    public static IResult RemoveEmployeeEvent( IEmployeeEvent employeeEvent, out List<IBalanceEmployee> balance , DateTime BalanceDate)
    {
      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      ///parametry
      CResult result;

      result = SCTParamsValidator.Validate( "RemoveEmployeeEvent",
                                              new CParamValidator( "employeeEvent", employeeEvent, employeeEvent != null && !CIdentifier.IsNullOrEmpty( employeeEvent.Identifier ) && ( employeeEvent.Employee != null ) )
                                          );

      balance = null;

      DateTime startTicks = DateTime.Now;
      
      if( !result )
      {
        return result;
      }

      ///Dodajemy do bilansu tylko tych pracowników, których widzimy
      List<IEventType> evTypes;
      IKDFEmployee employee = employeeEvent.Employee;
      if( !result.Check( GetEventTypesValidForAbsenceUse( out evTypes, employee ) ) )
      {
        return result;
      }
      List<IBalanceType> balanceTypes = new List<IBalanceType>( );
      foreach( IEventType evType in evTypes )
      {
        if( evType.HasBalance && evType.BalanceType != null )
        {
          balanceTypes.Add( evType.BalanceType );
        }
      }
      Dictionary<IIdentifier, IBalanceEmployee> balancesBefore = null;
      Dictionary<IKDFEmployee, List<IBalanceEmployee>> balancesAfter = null;

      if( !result.Check( GetEmployeeEventBalanceForEmployeesReadOnlyDatabase( out balancesBefore, employee, balanceTypes, null, BalanceDate ) ) )
      {
        return result;
      }
      // Taken before the removal. When the event has no type, the after-values are not read and
      // balance stays null.
      IEventType eventType = employeeEvent.EventType;

      ////COM
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        if( !result.Check( RemoveEmployeeEvent( com, employeeEvent ) ) )
        {
          return result;
        }


        if( eventType != null )
        {
          try
          {
            if( !result.Check( GetEmployeeEventBalanceForEmployees( com, out balancesAfter, new IKDFEmployee[] { employee }, balanceTypes.ToArray( ), null, BalanceDate ) ) )
            {
              return result;
            }
          }
          catch( Exception ex )
          {
            result.Add( ex );
          }
        }
      }


      try
      {
        // Same selection as for an insert: after-values whose before entry's CompareTo returns 1,
        // plus the balance of the removed event's type when that type has a balance.
        if( balancesAfter != null && balancesAfter.Count == 1 )
        {
          balance = new List<IBalanceEmployee>( );
          foreach( IKDFEmployee kdfEmployee in balancesAfter.Keys )
          {
            foreach( IBalanceEmployee emplBalance in balancesAfter[ kdfEmployee ] )
            {
              if( balancesBefore.ContainsKey( emplBalance.Type.Identifier ) &&
                balancesBefore[ emplBalance.Type.Identifier ] != null &&
                ( ( BalanceEmployee )balancesBefore[ emplBalance.Type.Identifier ] ).CompareTo( emplBalance ) == 1 )
              {
                balance.Add( emplBalance );
              }
              else if( eventType.HasBalance && emplBalance.Type.Identifier.CompareTo( eventType.BalanceType.Identifier ) == 0 )
              {
                balance.Add( emplBalance );
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.DeleteEventsAndReadBalance, startTicks ) );
      
      return result;
    }



    /// <summary>
    /// Finds the event in MX the same way ChangeEmployeeEventState does and removes it through the
    /// events collection. Unlike that method, it writes nothing to the event log.
    /// </summary>
    public static IResult RemoveEmployeeEvent( KDFAppCOMObjectScope com, IEmployeeEvent employeeEvent )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "RemoveEmployeeEvent",
                                              new CParamValidator( "employeeEvent", employeeEvent, employeeEvent != null && !CIdentifier.IsNullOrEmpty( employeeEvent.Identifier ) && ( employeeEvent.Employee != null ) ),
                                              new CParamValidator( "com", com, com != null )
                                          );

      if( !result )
      {
        return result;
      }


      DateTime startTicks = DateTime.Now;
      try
      {
        IKDFEmployee employee = employeeEvent.Employee;

        mxKD.MxKdPracownicy mxKdPracownicy = com.KDFirm.Pracownicy;
        mxKdPracownicy.UstawWarunki( String.Format( @"IdPracownika={0}", employee.Identifier.IntId ) );
        if( mxKdPracownicy.LiczbaPracownikow == 1 )
        {
          mxKD.MxKdZdarzenia mxKdZdarzenia = mxKdPracownicy[ 0 ].Zdarzenia;
          mxKdZdarzenia.OkresOd = employeeEvent.BeginDate;
          mxKdZdarzenia.OkresDo = employeeEvent.EndDate;        
          if( employeeEvent.Identifier.IntId > 0 )
          {
            if( employeeEvent.Identifier.GuidId == Guid.Empty )
            {
              mxKdZdarzenia.UstawWarunki( "IdZdarzenia=" + employeeEvent.Identifier.IntId.ToString( ) );
            }
            else
            {
              mxKdZdarzenia.UstawWarunki( "IdZdarzenia=" + employeeEvent.Identifier.IntId.ToString( ) + " OR " + "GuidZdarzenia='{" + employeeEvent.Identifier.GuidId.ToString( ) + "}'" );
            }
          }
          else
          {
            mxKdZdarzenia.UstawWarunki( "GuidZdarzenia='{" + employeeEvent.Identifier.GuidId.ToString( ) + "}'" );
          }
          if( mxKdZdarzenia.LiczbaZdarzen != 1 )
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEvent, new Object[] { employeeEvent } ) );
            return result;
          }

          // Held as Object because UsunZdarzenie takes the event by reference as an object.
          Object mxKdZdarzenie = mxKdZdarzenia[ 0 ];
          try
          {
            mxKdZdarzenia.UsunZdarzenie( ref mxKdZdarzenie );
          }
          catch
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorRemovingEmployeeEvent, new Object[] { employeeEvent } ) );
            return result;
          }
        }
        else
        {
          result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEmployee, new Object[] { employee } ) );
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.DeleteEvents, startTicks ) );

      return result;
    }

    /// <summary>
    /// Balance of one type as of now.
    /// </summary>
    public static IResult GetEmployeeEventBalanceForEmployee( out IBalanceEmployee balance, IKDFEmployee employee, IBalanceType type )
    {
      return GetEmployeeEventBalanceForEmployee( out balance, employee, type, DateTime.Now );
    }

    /// <summary>
    /// Returns a balance only when exactly one comes back for the type; otherwise balance stays
    /// null and the read's result is returned.
    /// </summary>
    public static IResult GetEmployeeEventBalanceForEmployee( out IBalanceEmployee balance, IKDFEmployee employee, IBalanceType type, DateTime date )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "GetEmployeeEventBalanceForEmployee",
                                              new CParamValidator( "employee", employee, employee != null && !CIdentifier.IsNullOrEmpty( employee.Identifier ) ),
                                              new CParamValidator( "type", type, type != null && !CIdentifier.IsNullOrEmpty( type.Identifier ) )
                                          );

      balance = null;

      if( !result )
      {
        return result;
      }

      List<IBalanceEmployee> tmp;
      if( !result.Check( GetEmployeeEventBalanceForEmployee( out tmp, employee, new IBalanceType[] { type }, date ) ) )
      {
        return result;
      }

      if( tmp != null && tmp.Count == 1 )
      {
        balance = tmp[ 0 ];
      }

      return result;
    }

    /// <summary>
    /// Reads balances for one employee through GetEmployeeEventBalanceForEmployees with all event
    /// classes, then returns them in the order of type, one per type.
    /// </summary>
    public static IResult GetEmployeeEventBalanceForEmployee( out List<IBalanceEmployee> balance, IKDFEmployee employee, IBalanceType[] type, DateTime date )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "GetEmployeeEventBalanceForEmployee",
                                              new CParamValidator( "employee", employee, employee != null && !CIdentifier.IsNullOrEmpty( employee.Identifier ) ),
                                              new CParamValidator( "type", type, type != null )
                                          );

      balance = null;

      if( !result )
      {
        return result;
      }
      
      balance = null;

      try
      {
        Dictionary<IKDFEmployee, List<IBalanceEmployee>> balances;

        if( !result.Check( GetEmployeeEventBalanceForEmployees( out balances, new IKDFEmployee[] { employee }, type, date ) ) )
        {
          return result;
        }

        if( balances != null && balances.Count == 1 )
        {
          balance = new List<IBalanceEmployee>( );
          foreach( IKDFEmployee kdfEmployee in balances.Keys )
          {
            List<IBalanceEmployee> empBalanceList = balances[ kdfEmployee ];
            // For each requested type, the first balance whose type identifier compares equal is
            // taken; a type with no balance is skipped. Types B and A over balances A, B and C
            // give B, then A.
            foreach( IBalanceType balType in type )
            {
              foreach( IBalanceEmployee emplBalance in empBalanceList )
              {


                if( emplBalance.Type.Identifier.CompareTo( balType.Identifier ) == 0 )
                {
                  balance.Add( emplBalance );
                  break;
                }
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      return result;
    }


    /// <summary>
    /// Opens a COM scope for one balance calculation, and throws when KDF is absent.
    /// </summary>
    private static IResult Mx_GetEmployeeEventBalanceForEmployee( out IBalanceEmployee balance, IKDFEmployee employee, IBalanceType type, DateTime date )
    {
      if( !FKDFAppServices.KDFExists )
      {
        throw new KDFAppServicesException( KDFAppServicesResources.NO_KDF );
      }
      using( KDFAppCOMObjectScope com = new KDFAppCOMObjectScope( ) )
      {
        return Mx_GetEmployeeEventBalanceForEmployee( com, out balance, employee, type, date );
      }
    }

    /// <summary>
    /// Computes one balance live from the MX server; the balance query uses it for rows marked as
    /// outdated. The balance type's identifier is read as an event definition id, the same id that
    /// the balance queries match against DEF_ZDARZEN.id.
    /// </summary>
    private static IResult Mx_GetEmployeeEventBalanceForEmployee( KDFAppCOMObjectScope com, out IBalanceEmployee balance, IKDFEmployee employee, IBalanceType type, DateTime date )
    {
      CResult result;

      result = SCTParamsValidator.Validate( "Mx_GetEmployeeEventBalanceForEmployee",
                                              new CParamValidator( "employee", employee, employee != null && !CIdentifier.IsNullOrEmpty( employee.Identifier ) ),
                                              new CParamValidator( "type", type, type != null && !CIdentifier.IsNullOrEmpty( type.Identifier ) ),
                                              new CParamValidator( "com", com, com != null )
                                          );

      balance = null;

      if( !result )
      {
        return result;
      }

      DateTime startTicks = DateTime.Now;
      try
      {
        EventType read_event_type;
        if( !result.Check( ReadEventType( out read_event_type, type.Identifier ) ) )
        {
          return result;
        }
        BalanceType balType = ( BalanceType )read_event_type.BalanceType;

        // A balance type whose Resources is not positive returns success with balance still null.
        if( balType.Resources <= 0 )
        {
          return result;
        }

        BalanceEmployee bal = new BalanceEmployee( );
        bal.Employee = employee;
        bal.Type = type;

        mxKD.MxKdPracownicy mxKdPracownicy = com.KDFirm.Pracownicy;
        mxKdPracownicy.UstawWarunki( String.Format( @"IdPracownika={0}", employee.Identifier.IntId ) );

        // If the employee is not found exactly once, the balance is still returned with only
        // Employee and Type set, and no error is added.
        if( mxKdPracownicy.LiczbaPracownikow == 1 )
        {
          mxKD.MxKdPracownik mxKdPracownik = mxKdPracownicy[ 0 ];

          mxKD.MxKdDefinicjeZdarzen mxKdDefinicjeZdarzen = com.KDFirm.DefinicjeZdarzen;
          mxKD.MxKdZdarzenia mxKdZdarzenia = mxKdPracownik.Zdarzenia;

          mxKdDefinicjeZdarzen.UstawWarunki( "IdDefinicji=" + type.Identifier.IntId.ToString( ) );
          if( mxKdDefinicjeZdarzen.LiczbaDefinicji != 1 )
          {
            result.Add( new KDFAppServicesException( KDFEmployeeEventsResources.ErrorReadingEventDefinition, new Object[] { type } ) );
            return result;
          }
          try
          {
            mxKD.MxKdDefinicjaZdarzenia mxKdDefinicjaZdarzenia = mxKdDefinicjeZdarzen[ 0 ];

            Object res, used, rest;
            Int32 year;
            // Current-year values: HrZasoby returns the dimension, the used amount, the remaining
            // amount and a year. A year of 0 sets the three values to zero and adds a warning
            // instead of an error.
            if( balType.HasDimension )
            {
              mxKdZdarzenia.HrZasoby( mxKdDefinicjaZdarzenia, date, out res, out used, out rest, out year );
              if( year != 0 )
              {
                bal.YearDimension = ( Double )res;
                bal.UsedSize = ( Double )used;
                bal.CurrentSize = ( Double )rest;
              }
              else
              {
                bal.YearDimension = 0;
                bal.UsedSize = 0;
                bal.CurrentSize = 0;
                result.Add( new SCTWarning( KDFEmployeeEventsResources.ErrorReadingBalance, new Object[] { employee } ) );
              }
            }
            // Values carried over from earlier periods are read the same way with HrZasobyZalegle,
            // which returns no remaining amount.
            if( balType.HasDimensionBehind )
            {
              mxKdZdarzenia.HrZasobyZalegle( mxKdDefinicjaZdarzenia, date, out res, out used, out year );
              if( year != 0 )
              {
                bal.BehindDimension = ( Double )res;
                bal.UsedSizeBehind = ( Double )used;
              }
              else
              {
                bal.BehindDimension = 0;
                bal.UsedSizeBehind = 0;
                result.Add( new SCTWarning( KDFEmployeeEventsResources.ErrorReadingBalance, new Object[] { employee } ) );
              }
            }
          }
          catch( Exception ex )
          {
            result.Add( ex );
          }
        }

        // Assigned even when a COM call in the inner try failed, so the caller can get a partly
        // filled balance together with the errors.
        balance = bal;
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.ReadBalance, startTicks ) );

      WriteLog( result );
      return result;
    }




    /// <summary>
    /// Metoda będzie używana do wyliczania declarationBalance w bridge u 
    /// musimy się mocno pilnować bo jest to szybkość krytyczna.
    /// </summary>
    /// <param name="balances"></param>
    /// <param name="employees"></param>
    /// <returns></returns>
    public static IResult GetEmployeeEventBalanceForEmployees( out Dictionary<IKDFEmployee, List<IBalanceEmployee>> balances, ICollection<IKDFEmployee> employees, ICollection<IBalanceType> balanceTypes )
    {
      // DateTime.Today and DateTime.Now give the same query, because the main overload cuts the
      // date down to its day.
      return GetEmployeeEventBalanceForEmployees( out balances, employees, balanceTypes, DateTime.Today );
    }

    public static IResult GetEmployeeEventBalanceForEmployees( out Dictionary<IKDFEmployee, List<IBalanceEmployee>> balances, ICollection<IKDFEmployee> employees, ICollection<IBalanceType> balanceTypes, DateTime date )
    {
      // Opens no COM scope up front and limits the read to all known event classes; the main
      // overload creates a scope only if some row is outdated.
      return GetEmployeeEventBalanceForEmployees( null, out balances, employees, balanceTypes, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_ALL, date );
    }


    /// <summary>
    /// Reads balances for many employees from the HRV tables in one query. Rows marked outdated are
    /// recomputed through MX, and a COM scope is opened for this only when none is passed in. The
    /// rows are then grouped per employee, the employee objects are resolved, and balances whose
    /// type is not visible for the employee's type are dropped. balances stays null on every early
    /// return.
    /// </summary>
    public static IResult GetEmployeeEventBalanceForEmployees( KDFAppCOMObjectScope com, out Dictionary<IKDFEmployee, List<IBalanceEmployee>> balances, ICollection<IKDFEmployee> employees, ICollection<IBalanceType> balanceTypes, ICollection<Int32> eventClassList, DateTime date )
    {
      CResult result = new CResult( "GetEmployeeEventBalanceForEmployees" );
      balances = null;

      if( !result )
      {
        return result;
      }

      DateTime startTicks = DateTime.Now;
      try
      {
        KDFDataSet.RELACJEDataTable relTable = new KDFDataSet.RELACJEDataTable( );
        KDFDataSet.DEF_ZDARZENDataTable deftable = new KDFDataSet.DEF_ZDARZENDataTable( );
        KDFDataSet.HRV_ROWSDataTable hrvrows = new KDFDataSet.HRV_ROWSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvDim = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvLimit = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvUsed = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvZalBack = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvZalFront = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.VV_PRACOWNICYDataTable employeeTable = new KDFDataSet.VV_PRACOWNICYDataTable( );
        KDFDataSet.SKLADNIKIDataTable resourcesTable = new KDFDataSet.SKLADNIKIDataTable( );

        DALMaker.MoveAttrs2ExtendedProp( relTable );
        DALMaker.MoveAttrs2ExtendedProp( deftable );
        DALMaker.MoveAttrs2ExtendedProp( hrvrows );
        DALMaker.MoveAttrs2ExtendedProp( hrvDim );
        DALMaker.MoveAttrs2ExtendedProp( hrvLimit );
        DALMaker.MoveAttrs2ExtendedProp( hrvUsed );
        DALMaker.MoveAttrs2ExtendedProp( hrvZalBack );
        DALMaker.MoveAttrs2ExtendedProp( hrvZalFront );
        DALMaker.MoveAttrs2ExtendedProp( employeeTable );
        DALMaker.MoveAttrs2ExtendedProp( resourcesTable );

        // The prefix is built from the table object's string form plus an underscore; the aliases
        // dictionary below maps EventType and BalanceType to it.
        String eventAlias = deftable + @"_";

        List<IResultColumn> cols;
        cols = CDALRequest.GetResCols( deftable, employeeTable );
        foreach( IResultColumn col in cols )
        {
          col.Alias = col.Table.TableName + @"_" + col.Column.ColumnName;
        }
        // Each HRV_ITEMS alias supplies one value and its flags, mapped to the BalanceEmployee
        // column names that the balance object is filled from.
        cols.AddRange( new IResultColumn[] 
                        {
                          new CResultColumn( resourcesTable.nazwaColumn, eventAlias + BalanceType.ColumnResName ),
                          new CResultColumn( hrvrows.idColumn, BalanceEmployee.Columns.Id ),
                          new CResultColumn( hrvrows.flagsColumn, BalanceEmployee.Columns.Flags ),
                          new CResultColumn( hrvDim.valueColumn, BalanceEmployee.Columns.YearDim ),
                          new CResultColumn( hrvDim.flagsColumn, BalanceEmployee.Columns.YearDimFlags ),
                          new CResultColumn( hrvLimit.valueColumn, BalanceEmployee.Columns.CurrSize ),
                          new CResultColumn( hrvLimit.flagsColumn, BalanceEmployee.Columns.CurrSizeFlags ),
                          new CResultColumn( hrvUsed.valueColumn, BalanceEmployee.Columns.UsedSize ),
                          new CResultColumn( hrvUsed.flagsColumn, BalanceEmployee.Columns.UsedSizeFlags ),
                          new CResultColumn( hrvZalBack.valueColumn, BalanceEmployee.Columns.BehindDim ),
                          new CResultColumn( hrvZalBack.flagsColumn, BalanceEmployee.Columns.BehindYearDimFlags ),
                          new CResultColumn( hrvZalFront.valueColumn, BalanceEmployee.Columns.UsedSizeBehind ),
                          new CResultColumn( hrvZalFront.flagsColumn, BalanceEmployee.Columns.UsedSizeFlagsBehind ),
                        }
                      );

        List<ICondition> conds;
        conds = new List<ICondition>( );

        CDALRequest dalRequest;
        //Zakładam, że przez cały dzień bilans nie ulegnie zmianie, choć jeśli
        //wstawiamy wszystko współbieżnie to pewnie nie będzie to prawdą.
        //Dlatego dodano DateTime.MaxValue
        date = date.Date;
        // A date on the last day DateTime can hold selects rows by one fixed end_date instead of
        // by a range. Any other date selects rows with begin_date < date <= end_date. A time of
        // 14:30 on some day becomes midnight of that day, and a row that begins exactly at that
        // midnight is not selected.
        if( date == DateTime.MaxValue.Date )
        {
          conds.Add( new CCondition( hrvrows.end_dateColumn, SSOperationType.Equal, new DateTime( 9998, 12, 31 ) ) );
        }
        else
        {
          conds.Add( new CCondition( hrvrows.begin_dateColumn, SSOperationType.Smaller, date ) );
          conds.Add( new CCondition( hrvrows.end_dateColumn, SSOperationType.BiggerOrEqual, date ) );
        }

        // Balance type ids are matched against DEF_ZDARZEN.id without duplicates; a null or empty
        // collection reads every type.
        if( balanceTypes != null && balanceTypes.Count > 0 )
        {
          List<Int32> values = new List<Int32>( );
          foreach( IBalanceType type in balanceTypes )
          {
            if( !values.Contains( type.Identifier.IntId ) )
            {
              values.Add( type.Identifier.IntId );
            }
          }
          conds.Add( new CCondition( deftable.idColumn, SSOperationType.In, values ) );
        }
        // Employees are matched on the row's employee_id without duplicates; a null or empty
        // collection reads the balances of every employee.
        if( employees != null && employees.Count > 0 )
        {
          List<Int32> values = new List<Int32>( );
          foreach( IKDFEmployee employee in employees )
          {
            if( !values.Contains( employee.Identifier.IntId ) )
            {
              values.Add( employee.Identifier.IntId );
            }
          }
          conds.Add( new CCondition( hrvrows.employee_idColumn, SSOperationType.In, values ) );
        }


        List<IJoinCriteria> joins;
        joins = new List<IJoinCriteria>( );

        // Each balance row belongs to the definition whose resources column equals the row's
        // definition_id. All three joins are inner, so a row without a definition, an employee or
        // a component is dropped.
        joins.Add( new CJoinCriteria( hrvrows.definition_idColumn, deftable.resourcesColumn, SSJoinType.Inner ) );
        joins.Add( new CJoinCriteria( hrvrows.employee_idColumn, employeeTable.idColumn, SSJoinType.Inner ) );
        joins.Add( new CJoinCriteria( deftable.resourcesColumn, resourcesTable.idColumn, SSJoinType.Inner ) );

        // The five item tables are separate aliases of HRV_ITEMS. Each is joined on the row id and
        // limited to the item definition named by a different DEF_ZDARZEN column, so one result
        // row carries all five values. Because these are left outer joins, a missing item leaves
        // its value null without dropping the row.
        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvDim.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvDim.definition_idColumn, deftable.reswymiarColumn )              
                                    )
                 );
                                      
        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvLimit.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvLimit.definition_idColumn, deftable.reslimitColumn )
                                    )
                  );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvUsed.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvUsed.definition_idColumn, deftable.resusedColumn )
                                     )
                  );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvZalFront.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvZalFront.definition_idColumn, deftable.resvalzalColumn )
                                     )
                  );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvZalBack.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvZalBack.definition_idColumn, deftable.reswymzalColumn )
                                     )
                  );

        // Limits the definitions to those related to a listed class through RELACJE rows of type
        // REL_KLASY_ZDARZ.
        if( eventClassList != null && eventClassList.Count > 0 )
        {
          joins.Add(
                    new CJoinCriteria( deftable.idColumn, relTable.id_elemColumn, SSJoinType.Inner, 
                                       new CCondition( relTable.typColumn, REL_KLASY_ZDARZ ),
                                       new CCondition( relTable.id_ownerColumn, SSOperationType.In, eventClassList )
                                     )
                   );
        }

        dalRequest = new CDALRequest( null, null, cols, joins, conds,
                                      new IOrderedCol[] { new COrderedCol( employeeTable, employeeTable.idColumn, SSOrder.Asc ) },
                                      null, null, ResultSetModifiers.IgnoreParameters )
                                      ;
        Dictionary<String, String> aliases = new Dictionary<String, String>( );

        aliases[ EventType.ColumnsPrefixKey ] = eventAlias;
        aliases[ BalanceType.ColumnsPrefixKey ] = eventAlias;
        aliases[ KDFEmployee.ColumnsPrefixKey ] = employeeTable.TableName + @"_";

        IDALResult dalResult = DALFExec.ExecuteCmd( dalRequest );

        if( !result.Check( dalResult ) )
        {
          return result;
        }

        Dictionary<IIdentifier, List<IBalanceEmployee>> dictBalances = new Dictionary<IIdentifier, List<IBalanceEmployee>>( );
        List<BalanceEmployee> listOutdated = new List<BalanceEmployee>( );
        // Groups the rows per employee id, in read order. An employee's list is created before the
        // outdated test, so an employee whose rows are all outdated is still present, with an
        // empty list, until the recomputed balances are added.
        using( DREnumerable<BalanceEmployee> dre = new DREnumerable<BalanceEmployee>( dalResult.DataReader, aliases ) )
        {
          foreach( BalanceEmployee tmp in dre )
          {
            List<IBalanceEmployee> Balances;
            if( !dictBalances.TryGetValue( tmp.Employee.Identifier, out Balances ) )
            {
              Balances = new List<IBalanceEmployee>( );
              dictBalances.Add( tmp.Employee.Identifier, Balances );
            }
            if( tmp.Outdated || tmp.OutdatedBehind )
            {
              listOutdated.Add( tmp );
            }
            else
            {
              Balances.Add( tmp );
            }
          }
        }

        if( listOutdated.Count > 0 )
        {
          // Without a passed scope, one is opened here, assigned to com and disposed after the
          // loop; errors are collected for every outdated row and checked once at the end. With a
          // passed scope, the first row that fails returns at once.
          if( com == null )
          {
            using( KDFAppCOMObjectScope comNew = com = new KDFAppCOMObjectScope( ) )
            {
              foreach( BalanceEmployee tmp in listOutdated )
              {
                IBalanceEmployee tmpbal;
                result.Check( Mx_GetEmployeeEventBalanceForEmployee( com, out tmpbal, tmp.Employee, tmp.Type, date ) );
                List<IBalanceEmployee> Balances;
                if( !dictBalances.TryGetValue( tmp.Employee.Identifier, out Balances ) )
                {
                  Balances = new List<IBalanceEmployee>( );
                  dictBalances.Add( tmp.Employee.Identifier, Balances );
                }
                Balances.Add( tmpbal );
              }
              if( !result.Success )
              {
                return result;
              }
            }
          }
          else
          {
            foreach( BalanceEmployee tmp in listOutdated )
            {
              IBalanceEmployee tmpbal;
              if( !result.Check( Mx_GetEmployeeEventBalanceForEmployee( com, out tmpbal, tmp.Employee, tmp.Type, date ) ) )
              {
                return result;
              }
              List<IBalanceEmployee> Balances;
              if( !dictBalances.TryGetValue( tmp.Employee.Identifier, out Balances ) )
              {
                Balances = new List<IBalanceEmployee>( );
                dictBalances.Add( tmp.Employee.Identifier, Balances );
              }
              Balances.Add( tmpbal );
            }

          }
        }
        //retrieve employees
        if( dictBalances.Count > 11 )
        {
          // Same rule as in _GetEmployeeEvents: with more than eleven employees and no supplied
          // list, all employees are loaded as of now in one call.
          if( employees == null || employees.Count == 0 )
          {
            List<IKDFEmployee> kdfemployees;
            if( !result.Check( FKDFEmployees.GetKDFEmployees( out kdfemployees, SCTDateTime.Now ) ) )
            {
              return result;
            }
            employees = kdfemployees;
          }
        }
        Dictionary<IIdentifier, IKDFEmployee> dictEmployees = new Dictionary<IIdentifier, IKDFEmployee>( );
        // Employees come from the supplied or loaded list; only when there is none is each grouped
        // id looked up as of now.
        if( employees != null && employees.Count > 0 )
        {
          foreach( IKDFEmployee kdfemployee in employees )
          {
            dictEmployees[ kdfemployee.Identifier ] = kdfemployee;
          }
        }
        else
        {
          foreach( IIdentifier identifier in dictBalances.Keys )
          {
            IKDFEmployee kdfemployee;
            if( !result.Check( FKDFEmployees.GetKDFEmployee( identifier, SCTDateTime.Now, out kdfemployee ) ) )
            {
              return result;
            }
            if( kdfemployee != null )
              dictEmployees[ kdfemployee.Identifier ] = kdfemployee;
          }
        }

        List<Int32> listClassJob;
        List<Int32> listClassCooperate;
        List<Int32> listClassCyvil;

        result.Check( GetEventTypesForListClass( out listClassJob, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_EMPLOYEE ) );
        result.Check( GetEventTypesForListClass( out listClassCooperate, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_COOPERATE ) );
        result.Check( GetEventTypesForListClass( out listClassCyvil, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_VISIBLE_CYWIL ) );

        // Created only here, after every step that can return early, so callers see null on those
        // returns.
        balances = new Dictionary<IKDFEmployee, List<IBalanceEmployee>>( );

        foreach( IIdentifier identifier in dictBalances.Keys )
        {
          // An employee id from the balance rows that is missing from dictEmployees, e.g. an
          // employee not found as of now, is left out.
          IKDFEmployee kdfEmployee;
          if( !dictEmployees.TryGetValue( identifier, out kdfEmployee ) )
            continue;
          List<IBalanceEmployee> balan = dictBalances[ identifier ];
          List<IBalanceEmployee> resBal = new List<IBalanceEmployee>( );
          foreach( IBalanceEmployee emplBalance in balan )
          {
            ( ( BalanceEmployee )emplBalance ).Employee = kdfEmployee;
            #region COPIA przyciętą listę
            // Same visibility rule as for events: each balance first gets the resolved employee
            // object, and is kept only if its type id is in the list for the employee's type.
            // Other employee types keep no balances.
            switch( kdfEmployee.EmployeeType )
            {
              case EEmployeeType.Employee:
                {
                  if( listClassJob.Contains( emplBalance.Type.Identifier.IntId ) )
                  {
                    resBal.Add( emplBalance );
                  }
                  break;
                }
              case EEmployeeType.Cooperate:
                {
                  if( listClassCooperate.Contains( emplBalance.Type.Identifier.IntId ) )
                  {
                    resBal.Add( emplBalance );
                  }
                  break;
                }
              case EEmployeeType.Cywil:
                {
                  if( listClassCyvil.Contains( emplBalance.Type.Identifier.IntId ) )
                  {
                    resBal.Add( emplBalance );
                  }
                  break;
                }
            }
            #endregion
          }
          // The dictionary is keyed by the employee object, so a lookup with another object for
          // the same employee depends on how IKDFEmployee defines equality.
          balances.Add( kdfEmployee, resBal );
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.ReadBalance, startTicks ) );
      WriteLog( result );
      return result;
    }







    /// <summary>
    /// Metoda będzie używana do wyliczania declarationBalance w bridge u 
    /// musimy się mocno pilnować bo jest to szybkość krytyczna.
    /// </summary>
    /// <param name="balances"></param>
    /// <param name="employees"></param>
    /// <returns></returns>
    public static IResult GetEmployeeEventBalanceForEmployeesReadOnlyDatabase( out Dictionary<IIdentifier, IBalanceEmployee> balances, IKDFEmployee employee, List<IBalanceType> balanceTypes, ICollection<Int32> eventClassList, DateTime date )
    {
      // Reads balances for a single employee straight from the database, with the same query as
      // GetEmployeeEventBalanceForEmployees but without any COM access. Rows marked outdated are
      // returned as read, no employee resolution or visibility filter is applied, and the result
      // is keyed by balance type id. _InsertEmployeeEvent and RemoveEmployeeEvent use it for the
      // values before the change.
      CResult result;

      result = SCTParamsValidator.Validate( "GetEmployeeEventBalanceForEmployeesReadOnlyDatabase",
                                              new CParamValidator( "employee", employee, employee != null && !CIdentifier.IsNullOrEmpty( employee.Identifier ) )
                                          );
      balances = null;

      if( !result )
      {
        return result;
      }

      DateTime startTicks = DateTime.Now;
      try
      {
        KDFDataSet.RELACJEDataTable relTable = new KDFDataSet.RELACJEDataTable( );
        KDFDataSet.DEF_ZDARZENDataTable deftable = new KDFDataSet.DEF_ZDARZENDataTable( );
        KDFDataSet.HRV_ROWSDataTable hrvrows = new KDFDataSet.HRV_ROWSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvDim = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvLimit = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvUsed = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvZalBack = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.HRV_ITEMSDataTable hrvZalFront = new KDFDataSet.HRV_ITEMSDataTable( );
        KDFDataSet.VV_PRACOWNICYDataTable employeeTable = new KDFDataSet.VV_PRACOWNICYDataTable( );
        KDFDataSet.SKLADNIKIDataTable resourcesTable = new KDFDataSet.SKLADNIKIDataTable( );

        DALMaker.MoveAttrs2ExtendedProp( relTable );
        DALMaker.MoveAttrs2ExtendedProp( deftable );
        DALMaker.MoveAttrs2ExtendedProp( hrvrows );
        DALMaker.MoveAttrs2ExtendedProp( hrvDim );
        DALMaker.MoveAttrs2ExtendedProp( hrvLimit );
        DALMaker.MoveAttrs2ExtendedProp( hrvUsed );
        DALMaker.MoveAttrs2ExtendedProp( hrvZalBack );
        DALMaker.MoveAttrs2ExtendedProp( hrvZalFront );
        DALMaker.MoveAttrs2ExtendedProp( employeeTable );
        DALMaker.MoveAttrs2ExtendedProp( resourcesTable );

        String eventAlias = deftable + @"_";

        List<IResultColumn> cols;
        cols = CDALRequest.GetResCols( deftable, employeeTable );
        foreach( IResultColumn col in cols )
        {
          col.Alias = col.Table.TableName + @"_" + col.Column.ColumnName;
        }
        cols.AddRange( new IResultColumn[] 
                        {
                          new CResultColumn( resourcesTable.nazwaColumn, eventAlias + BalanceType.ColumnResName ),
                          new CResultColumn( hrvrows.idColumn, BalanceEmployee.Columns.Id ),
                          new CResultColumn( hrvrows.flagsColumn, BalanceEmployee.Columns.Flags ),
                          new CResultColumn( hrvDim.valueColumn, BalanceEmployee.Columns.YearDim ),
                          new CResultColumn( hrvDim.flagsColumn, BalanceEmployee.Columns.YearDimFlags ),
                          new CResultColumn( hrvLimit.valueColumn, BalanceEmployee.Columns.CurrSize ),
                          new CResultColumn( hrvLimit.flagsColumn, BalanceEmployee.Columns.CurrSizeFlags ),
                          new CResultColumn( hrvUsed.valueColumn, BalanceEmployee.Columns.UsedSize ),
                          new CResultColumn( hrvUsed.flagsColumn, BalanceEmployee.Columns.UsedSizeFlags ),
                          new CResultColumn( hrvZalBack.valueColumn, BalanceEmployee.Columns.BehindDim ),
                          new CResultColumn( hrvZalBack.flagsColumn, BalanceEmployee.Columns.BehindYearDimFlags ),
                          new CResultColumn( hrvZalFront.valueColumn, BalanceEmployee.Columns.UsedSizeBehind ),
                          new CResultColumn( hrvZalFront.flagsColumn, BalanceEmployee.Columns.UsedSizeFlagsBehind ),
                        }
                      );

        List<ICondition> conds;
        conds = new List<ICondition>( );

        // The date is cut down to its day, and rows with begin_date < date <= end_date are
        // selected; unlike the many-employee query, the maximum date gets no special case.
        date = date.Date;
        conds.Add( new CCondition( hrvrows.begin_dateColumn, SSOperationType.Smaller, date ) );

        conds.Add( new CCondition( hrvrows.end_dateColumn, SSOperationType.BiggerOrEqual, date ) );

        if( balanceTypes != null && balanceTypes.Count > 0 )
        {
          List<Int32> values = new List<Int32>( );
          foreach( IBalanceType type in balanceTypes )
          {
            if( !values.Contains( type.Identifier.IntId ) )
            {
              values.Add( type.Identifier.IntId );
            }
          }
          conds.Add( new CCondition( deftable.idColumn, SSOperationType.In, values ) );
        }
        // This single-employee condition takes the place of the employee list filter.
        conds.Add( new CCondition( hrvrows.employee_idColumn, SSOperationType.Equal, employee.Identifier.IntId ) );


        List<IJoinCriteria> joins;
        joins = new List<IJoinCriteria>( );

        joins.Add( new CJoinCriteria( hrvrows.definition_idColumn, deftable.resourcesColumn, SSJoinType.Inner ) );
        joins.Add( new CJoinCriteria( hrvrows.employee_idColumn, employeeTable.idColumn, SSJoinType.Inner ) );
        joins.Add( new CJoinCriteria( deftable.resourcesColumn, resourcesTable.idColumn, SSJoinType.Inner ) );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvDim.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvDim.definition_idColumn, deftable.reswymiarColumn )
                                    )
                 );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvLimit.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvLimit.definition_idColumn, deftable.reslimitColumn )
                                    )
                  );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvUsed.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvUsed.definition_idColumn, deftable.resusedColumn )
                                     )
                  );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvZalFront.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvZalFront.definition_idColumn, deftable.resvalzalColumn )
                                     )
                  );

        joins.Add( new CJoinCriteria( hrvrows.idColumn, hrvZalBack.row_idColumn, SSJoinType.LeftOuter,
                                      new CCondition( hrvZalBack.definition_idColumn, deftable.reswymzalColumn )
                                     )
                  );

        if( eventClassList != null && eventClassList.Count > 0 )
        {
          joins.Add(
                    new CJoinCriteria( deftable.idColumn, relTable.id_elemColumn, SSJoinType.Inner,
                                       new CCondition( relTable.typColumn, REL_KLASY_ZDARZ ),
                                       new CCondition( relTable.id_ownerColumn, SSOperationType.In, eventClassList )
                                     )
                   );
        }

        CDALRequest dalRequest;
        dalRequest = new CDALRequest( null, null, cols, joins, conds,
                                      new IOrderedCol[] { new COrderedCol( employeeTable, employeeTable.idColumn, SSOrder.Asc ) },
                                      null, null, ResultSetModifiers.IgnoreParameters )
                                      ;
        Dictionary<String, String> aliases = new Dictionary<String, String>( );

        aliases[ EventType.ColumnsPrefixKey ] = eventAlias;
        aliases[ BalanceType.ColumnsPrefixKey ] = eventAlias;
        aliases[ KDFEmployee.ColumnsPrefixKey ] = employeeTable.TableName + @"_";

        IDALResult dalResult = DALFExec.ExecuteCmd( dalRequest );

        if( !result.Check( dalResult ) )
        {
          return result;
        }

        // Created before the rows are read, so a failure while reading leaves a partly filled
        // dictionary in the out parameter.
        balances = new Dictionary<IIdentifier, IBalanceEmployee>( );
        using( DREnumerable<BalanceEmployee> dre = new DREnumerable<BalanceEmployee>( dalResult.DataReader, aliases ) )
        {
          foreach( BalanceEmployee tmp in dre )
          {
            // Add throws on a second row with the same balance type id; the catch below records
            // that exception in the result.
            balances.Add( tmp.Type.Identifier, tmp );
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      result.Check( FPerformanceCounters.SampleOperation( KDFEmployeeEventsResources.ReadBalance, startTicks ) );

      WriteLog( result );
      return result;
    }




    /// <summary>
    /// Runs for each opened session: it attaches the entity registration handler, initializes the
    /// KDF notifications, and attaches the handler that relays them to this class's public events.
    /// </summary>
    private static void FCommonServer_SessionOpened( object sender, SessionArgs e )
    {
      // Called for every opened session, so each handler is removed first and then attached
      // once.
      DALFRegistration.RegisterEntitiesEvent -= new DALFRegistration.RegisterEntitiesEventHandler( DALFRegistration_RegisterEntitiesEvent );
      DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler( DALFRegistration_RegisterEntitiesEvent );

      FKDFAppNotifications.Initialize( );
      FKDFAppNotifications.KDFNotification -= new KDFNotificationHandler( FKDFAppNotifications_KDFNotification );
      FKDFAppNotifications.KDFNotification += new KDFNotificationHandler( FKDFAppNotifications_KDFNotification );
    }

    /// <summary>
    /// Raised by FKDFAppNotifications_KDFNotification. Subscribers get an event read again from the
    /// database for inserts, updates and status changes, and an Absence built from the removed
    /// event for removals.
    /// </summary>
    public static event EventHandlerTyped<IEmployeeEvent> EmployeeEventInserted;
    public static event EventHandlerTyped<IEmployeeEvent> EmployeeEventStatusChanged;
    public static event EventHandlerTyped<IEmployeeEvent> EmployeeEventModified;
    public static event EventHandlerTyped<IEmployeeEvent> EmployeeEventRemoved;

    /// <summary>
    /// Registers the KDFDataSet entities with the DAL each time the DAL asks for registrations.
    /// </summary>
    private static IResult DALFRegistration_RegisterEntitiesEvent( DALFRegistration.RegisterEntitiesEventArgs e )
    {
      return DALFRegistration.RegisterEntitiesDefault( new KDFDataSet( ), false );
    }

    /// <summary>
    /// Relays one KDF notification to the subscribers of this class's events. Any exception,
    /// including one thrown by a subscriber, ends the dispatch and is written to the event log, so
    /// the notifier does not see it.
    /// </summary>
    private static void FKDFAppNotifications_KDFNotification( KDFAppActionData data )
    {
      try
      {
        Delegate[] evEventInserted = null;
        Delegate[] evEventStatusChanged = null;
        Delegate[] evEventRemoved = null;

        switch( data.Action )
        {
          case KDFAppActionType.EventInserted:
            {
              // Handler lists are copied with GetInvocationList, so subscriptions changed during
              // the dispatch only affect later notifications. When nobody has subscribed, the
              // null-conditional call leaves the list null, and that dispatch is skipped.
              evEventInserted = EmployeeEventInserted?.GetInvocationList( );
              break;
            }
          case KDFAppActionType.EventUpdated:
            {
              // Modified handlers are stored in the same variable as inserted ones. An update
              // therefore reaches EmployeeEventModified subscribers through the insert loop below,
              // and EmployeeEventInserted subscribers are not called.
              evEventInserted = EmployeeEventModified?.GetInvocationList( );
              if( data.EmployeeEvent != null && data.EmployeeEventOld != null )
              {
                // Status change handlers run only when both the new and the old event came with
                // the notification, and either the HR status or the KDF status differs between
                // them.
                if( data.EmployeeEvent.Status != data.EmployeeEventOld.Status || data.EmployeeEvent.KDFStatus != data.EmployeeEventOld.KDFStatus )
                {
                  evEventStatusChanged = EmployeeEventStatusChanged?.GetInvocationList( );
                }
              }
              break;
            }
          case KDFAppActionType.EventRemoved:
            {
              evEventRemoved = EmployeeEventRemoved?.GetInvocationList( );
              break;
            }
        }

        // The new event from the notification, or the old one when no new event came, serves both
        // as the lookup key and as the source for the removed event.
        EmployeeEvent evEventOld = ( data.EmployeeEvent == null ? data.EmployeeEventOld : data.EmployeeEvent );
        IEmployeeEvent employeeEvent = null;
        if( evEventInserted != null || evEventStatusChanged != null )
        {
          // The event is read again from the database only when there are insert, modify or
          // status-change handlers. The internal GetEmployeeEvent is used, so no MX refresh takes
          // place and Status and Days come from the notification.
          GetEmployeeEvent( out employeeEvent, evEventOld );
        }

        // When that read does not find exactly one event, these handlers are not called.
        if( evEventInserted != null && employeeEvent != null )
        {
          foreach( Delegate d in evEventInserted )
          {
            ( ( EventHandlerTyped<IEmployeeEvent> )d )( employeeEvent );
          }
        }

        if( evEventStatusChanged != null && employeeEvent != null )
        {
          foreach( Delegate d in evEventStatusChanged )
          {
            ( ( EventHandlerTyped<IEmployeeEvent> )d )( employeeEvent );
          }
        }
        if( evEventRemoved != null && evEventOld != null )
        {
          IKDFEmployee employee;
          if( evEventOld.Employee != null )
          {
            // Before the Absence is built, the employee is replaced by a freshly fetched one,
            // using the overload that takes no date.
            FKDFEmployees.GetKDFEmployee( evEventOld.Employee.Identifier, out employee );
            evEventOld.Employee = employee;
          }
          Absence absence = new Absence( evEventOld );

          List<IEventType> evTypes;
          // The list of valid types comes from FKDFAbsences, not from this class's overloads of
          // the same name.
          if( FKDFAbsences.GetEventTypesValidForAbsenceUse( out evTypes ).Success && evTypes != null )
          {
            foreach( IEventType evType in evTypes )
            {
              if( Object.Equals( evType.Identifier, evEventOld.EventType.Identifier ) )
              {
                absence.EventType = evType;
                // Removal handlers get the absence as the IEmployeeEvent the event is declared
                // with. The handlers run only when the event's type is among the valid absence
                // types.
                foreach( Delegate d in evEventRemoved )
                {
                  ( ( EventHandlerTyped<IEmployeeEvent> )d )( absence );
                }
                break;
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        // Only the exception message is logged, not the stack trace.
        WriteLog( ex.Message, EventLogEntryType.Error );
      }
    }



    /// <summary>
    /// Wyszukuje wszystkie dostępne w programie rodzaje nieobecności
    /// </summary>
    /// <param name="list">Wynikowa lista nieobecności</param>    
    /// <param name="employee">Pracowik dla którego wyszukiwane są nieobecności</param>
    /// <returns></returns>
    public static IResult GetEventTypesValidForAbsenceUse( out List<IEventType> list, IKDFEmployee employee )
    {      
      CResult result = SCTParamsValidator.Validate("GetEventTypesValidForAbsenceUse",
                                                   new CParamValidator("employee", employee, 
                                                                       employee != null && !CIdentifier.IsNullOrEmpty(employee.Identifier))
                                                  );
      // Only the employee's type is passed on; the identifier plays no part in the read.
      return GetEventTypesValidForAbsenceUse(out list, employee.EmployeeType);
    }

    /// <summary>
    /// Returns the event definitions of the absence class that the given employee type may insert.
    /// For an employee type other than the three handled here, list is empty and the result is
    /// success.
    /// </summary>
    public static IResult GetEventTypesValidForAbsenceUse( out List<IEventType> list, EEmployeeType emptype )
    {
      CResult result;
      result = SCTParamsValidator.Validate( "GetEventTypesValidForAbsenceUse" );

      list = null;

      if( !result )
      {
        return result;
      }

      try
      {
        DREnumerable<EventType> eventsTypes;

        Int32 EventClassId = 0;

        Int32 flags2 = FKDFEmployeeEvents.F_EV_ABSENCE;

        // Each handled employee type picks its own insert class for absences and sets the
        // excluded-flag mask to 0.
        switch( emptype )
        {
          case EEmployeeType.Employee:
            {
              EventClassId = FKDFAbsences.ID_KDF_EVENT_CLASS_ABSENCES_EMPLOYEE_INSERT;
              flags2 = 0;
              break;
            }
          case EEmployeeType.Cooperate:
            {
              EventClassId = FKDFAbsences.ID_KDF_EVENT_CLASS_ABSENCES_COOPERATE_INSERT;
              flags2 = 0;
              break;
            }
          case EEmployeeType.Cywil:
            {
              EventClassId = FKDFAbsences.ID_KDF_EVENT_CLASS_ABSENCES_CYWIL_INSERT;
              flags2 = 0;
              break;
            }
          default:
            {
              // An unknown employee type leaves the class id at 0, which skips the read below.
              EventClassId = 0;
              break;
            }
        }

        list = new List<IEventType>( );

        if( EventClassId != 0 )
        {
          // Asks for definitions with F_EV_EMPLOYEE in Flags2 and Flags1 set to 0. The using block
          // disposes the reader after its rows are copied into list.
          if( !result.Check( ReadEventsDefsFromClass( out eventsTypes, new CIdentifier( EventClassId, Guid.Empty ), 0, FKDFEmployeeEvents.F_EV_EMPLOYEE, flags2 ) ) )
          {
            return result;
          }

          using( eventsTypes )
          {
            foreach( EventType eventType in eventsTypes )
            {
              list.Add( eventType );
            }
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      return result;
    }

    /// <summary>
    /// Collects, in read order and without duplicates, the ids of the event definitions that
    /// require F_EV_EMPLOYEE from every listed class. Classes 10 and 11 yielding types 1, 2 and 2,
    /// 3 give 1, 2, 3. A null or empty class list fails validation with list null, and a failed
    /// read returns the ids gathered so far.
    /// </summary>
    public static IResult GetEventTypesForListClass( out List<Int32> list, ICollection<Int32> listclass )
    {
      CResult result;
      result = SCTParamsValidator.Validate( "GetEventTypesValidForAbsenceUse",
                                              new CParamValidator( "listclass", listclass, listclass != null && listclass.Count > 0 )
                                          );

      list = null;

      if( !result )
      {
        return result;
      }

      list = new List<Int32>( );

      try
      {
        DREnumerable<EventType> eventsTypes;

        foreach( Int32 iClassId in listclass )
        {
          if( !result.Check( ReadEventsDefsFromClass( out eventsTypes, new CIdentifier( iClassId, Guid.Empty ), 0, FKDFEmployeeEvents.F_EV_EMPLOYEE, 0 ) ) )
          {
            return result;
          }

          using( eventsTypes )
          {
            foreach( EventType eventType in eventsTypes )
            {
              if( !list.Contains( eventType.Identifier.IntId ) )
              {
                list.Add( eventType.Identifier.IntId );
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }

      return result;
    }

    /// <summary>
    /// Works out a cut-off date from the closed, open and pretax periods and marks older holiday
    /// instances that have no HR id. It then reads events month by month, and all balances as of
    /// now, through the regular methods, keeping only their result status.
    /// </summary>
    public static IResult ConvertKDF( )
    {
      CResult result = new CResult( "ConvertKDF" );

      List<KDFPeriod> periods;
      if( !result.Check( FKDFPeriods.GetFKDFPeriods( out periods, EPeriodStatus.Open ) ) )
      {
        return result;
      }


      // dateTo becomes the latest end date of the closed periods, and begDate one month before the
      // end of the first closed period in the list. With no closed period, dateTo stays MinValue
      // and the method returns success without changing anything.
      DateTime dateTo = DateTime.MinValue;
      DateTime begDate = DateTime.MinValue;
      DateTime term090 = new DateTime( 1600, 1, 1 ); // te miesiące będą rozliczane w nowym programie

      List<KDFPeriod> closedPeriods;
      if( !result.Check( FKDFPeriods.GetFKDFPeriods( out closedPeriods, EPeriodStatus.Closed ) ) )
      {
        return result;
      }
      foreach( KDFPeriod period in closedPeriods )
      {
        if( period.DataDo > dateTo )
        {
          dateTo = period.DataDo;
        }
        if( begDate == DateTime.MinValue )
        {
          begDate = period.DataDo.AddMonths( -1 );
        }
      }

      if( dateTo != DateTime.MinValue )
      {

        // Open periods can move dateTo back. A period starting before term090 and ending between
        // term090 and dateTo, or a period starting on or after term090 and before dateTo, sets
        // dateTo to one month before that period's end. Each later period is tested against the
        // updated value.
        foreach( KDFPeriod period in periods )
        {
          if( period.DataOd < term090 )
          {
            if( period.DataDo >= term090 && period.DataDo <= dateTo )
            {
              dateTo = period.DataDo.AddMonths( -1 );
            }
          }
          else
          {
            if( period.DataOd < dateTo )
            {
              dateTo = period.DataDo.AddMonths( -1 );
            }
          }
        }

        {
          List<KDFPeriod> zaliczeniowePeriods;
          if( !result.Check( FKDFPeriods.GetFKDFPeriods( out zaliczeniowePeriods, EPeriodStatus.Pretax ) ) )
          {
            return result;
          }

          // A pretax period that starts after the current dateTo sets dateTo to one month before
          // its end.
          foreach( KDFPeriod period in zaliczeniowePeriods )
          {
            if( period.DataOd > dateTo )
            {
              dateTo = period.DataDo.AddMonths( -1 );
            }
          }
        }
        try
        {
          {
            KDFDataSet ds = new KDFDataSet( );
            DALMaker.MoveAttrs2ExtendedProp( ds );

            List<ICondition> conds;

            conds = new List<ICondition>( );

            // The update sets hrid to F_IEV_HOLIDAYS (8) on instances with a null hrid, a status
            // equal to F_EV_HOLIDAYS (8) and an end date before dateTo.
            conds.Add( new CCondition( ds.INST_ZDARZEN.hridColumn, SSOperationType.IsNull, null ) );
            conds.Add( new CCondition( ds.INST_ZDARZEN.statusColumn, SSOperationType.Equal, FKDFEmployeeEvents.F_EV_HOLIDAYS ) );
            conds.Add( new CCondition( ds.INST_ZDARZEN.data_konColumn, SSOperationType.Smaller, dateTo ) );

            IDALResult dalResult = DALFExec.ExecuteCmd( new CDALUpdateRequest( ds.INST_ZDARZEN,
                                                        new IUpdateItem[] 
                                                        { 
                                                          new CUpdateColumn( ds.INST_ZDARZEN.hridColumn, FKDFEmployeeEvents.F_IEV_HOLIDAYS )
                                                        },
                                                        conds.ToArray( )
                                                        ) { CreateParametersForColumns = false }
                               );
            if( !result.Check( dalResult ) )
            {
              return result;
            }
          }


          DateTime date, beg;
          beg = begDate;
          // dateTo is then moved forward to the latest end of any open period, to bound the
          // monthly reads below.
          foreach( KDFPeriod period in periods )
          {
            if( period.DataDo > dateTo )
            {
              dateTo = period.DataDo;
            }
          }
          // Reads all-class events for each month starting at begDate. The lists are discarded and
          // only errors are kept in result, and a month that fails does not stop the loop.
          for( date = beg ; date <= dateTo ; date = date.AddMonths( 1 ) )
          {
            List<IEmployeeEvent> evs;
            result.Check( GetEmployeeEvents( out evs, null, null, null, null, FKDFAbsences.ARRAY_ID_KDF_EVENT_CLASS_ALL, date, date.AddMonths( 1 ) ) );
          }

          Dictionary<IKDFEmployee, List<IBalanceEmployee>> temp;
          // Reads balances for all employees and types as of now; the returned dictionary is
          // discarded.
          result.Check( GetEmployeeEventBalanceForEmployees( out temp, null, null, DateTime.Now ) );
        }
        catch( Exception ex )
        {
          result.Add( ex );
        }
      }

      return result;
    }



    /// <summary>
    /// The validation result is never checked. A null HrGroupElem returns an empty success, and a
    /// DAL error is returned with a null enumerable.
    /// </summary>
    public static IResult GetAbsenceBalancesTypesForEmployee( out DREnumerable<BalanceType> balances, IIdentifier HrGroupElem )
    {
      // Reads the definitions whose resources column equals the given id, with their name, their
      // id and the five resource-item columns, ordered by name.
      CResult result;

      result = SCTParamsValidator.Validate( "GetEmployeeEventBalanceForEmployeesReadOnlyDatabase",
                                              new CParamValidator( "HrGroupElem", HrGroupElem, HrGroupElem != null && !CIdentifier.IsNullOrEmpty( HrGroupElem ) )
                                          );
      balances = null;

      DateTime startTicks = DateTime.Now;
      try
      {
        KDFDataSet.DEF_ZDARZENDataTable tableDefEv = new KDFDataSet.DEF_ZDARZENDataTable( );
        KDFDataSet.KLASYDataTable hrGroupClassDataTable = new KDFDataSet.KLASYDataTable( );
        KDFDataSet.RELACJEDataTable relationDataTable = new KDFDataSet.RELACJEDataTable( );

        DALMaker.MoveAttrs2ExtendedProp( tableDefEv );
        DALMaker.MoveAttrs2ExtendedProp( hrGroupClassDataTable );
        DALMaker.MoveAttrs2ExtendedProp( relationDataTable );

        List<IResultColumn> cols;
        cols = CDALRequest.GetResCols( tableDefEv.nazwaColumn, tableDefEv.idColumn, tableDefEv.reswymiarColumn, tableDefEv.reslimitColumn, tableDefEv.resourcesColumn, tableDefEv.resusedColumn, tableDefEv.reswymzalColumn, tableDefEv.resvalzalColumn );

        List<ICondition> conds = null;
        List<IJoinCriteria> joins;

        joins = new List<IJoinCriteria>( );

        // Both joins are left outer and add no columns, so no definition is dropped; a definition
        // related to several classes comes back once per relation.
        joins.Add( new CJoinCriteria( tableDefEv.idColumn, relationDataTable.id_elemColumn, SSJoinType.LeftOuter,
                                      new CCondition( relationDataTable.typColumn, REL_KLASY_ZDARZ )
                                    )
                 );
        joins.Add( new CJoinCriteria( relationDataTable.id_ownerColumn, hrGroupClassDataTable.idColumn, SSJoinType.LeftOuter ) );

        if( HrGroupElem != null )
        {
          conds = new List<ICondition>( )
                  {
                    new CCondition( tableDefEv.resourcesColumn, HrGroupElem.IntId )
                  };
        }
        else
        {
          return result;
        }

        CDALRequest dalRequest;
        dalRequest = new CDALRequest( tableDefEv, null, cols, joins, conds,
                                      new IOrderedCol[] 
                                      { 
                                        new COrderedCol( tableDefEv, tableDefEv.nazwaColumn, SSOrder.Asc ) 
                                      },
                                      null, null, ResultSetModifiers.IgnoreParameters )
                                      ;

        IDALResult dalResult = DALFExec.ExecuteCmd( dalRequest );

        if( !result.Check( dalResult ) )
        {
          return result;
        }
        if( dalResult.DataReader == null )
        {
          return result;
        }

        // The caller owns the open reader inside the enumerable and must dispose it.
        balances = new DREnumerable<BalanceType>( dalResult.DataReader );
      }
      catch( Exception ex )
      {
        result.Add( ex );
      }
      return result;
    }
  }
}
