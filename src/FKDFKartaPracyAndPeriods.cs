/*
 * Serves two areas: FKDFKartaPracy reads, assembles and saves work-card data for employees over a
 * date range, and KDFPeriod/FKDFPeriods load period rows from the OKRESY table. Work-card records
 * are built by first reading RCP classification values and then job-time or absence events, and
 * both are passed into CKDFKartaPracyRecords. Saving walks the same two collections back out.
 * Periods are queried with type 0, an optional status filter, ascending base-period order, and
 * each reader row is turned into a KDFPeriod by its Read method. The list-returning methods copy
 * the rows and dispose the reader-backed enumerable.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Symfonia.Common.Defs;
using Symfonia.Common.DAL;
using Symfonia.Common.Licencing;
using Symfonia.Common.Application;

namespace Cyvetro.Kadry.KDFAppServices
{
  public class FKDFKartaPracy
  {

    /// <summary>
    /// Event class identifier passed, paired with Guid.Empty, to ReadEventsDefsFromClass when
    /// reading the event types below.
    /// </summary>
    internal const int ID_KDF_EVENT_CLASS_KARTA_PRACY_HR = 9320;

    public static IResult GetKartaPracyEventTypes(out List<Cyvetro.Common.Interfaces.IEventType> list)
    {
      // Failures and exceptions are recorded in the returned result instead of being thrown, so
      // callers must check it. The list stays null in those cases.
      CResult res = SCTParamsValidator.Validate("GetKartaPracyEventTypes");
      list = null;
      try
      {
        DREnumerable<EventType> eventTypes;
        // The list is created only when the read succeeds, and the enumerable is disposed after
        // each element has been copied out.
        if (res.Check(FKDFEmployeeEvents.ReadEventsDefsFromClass(out eventTypes, new CIdentifier(ID_KDF_EVENT_CLASS_KARTA_PRACY_HR, Guid.Empty), 0, FKDFEmployeeEvents.F_EV_EMPLOYEE, 0)))
          using (eventTypes)
          {
            list = new List<Cyvetro.Common.Interfaces.IEventType>();
            foreach (EventType et in eventTypes)
              list.Add(et);
          }
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    public static IResult GetKartaPracyRecords(IIdentifier employeeId, DateTime dateBegin, DateTime dateEnd, out IKDFKartaPracyRecords kpr)
    {
      // Rejects a null or empty identifier before any lookup is made.
      CResult res = SCTParamsValidator.Validate("GetKartaPracyRecords",
        new CParamValidator("employeeId", employeeId, !CIdentifier.IsNullOrEmpty(employeeId)));
      kpr = null;
      if (!res)
        return res;
      Cyvetro.Common.Interfaces.IKDFEmployee emp;
      if (!res.Check(FKDFEmployees.GetKDFEmployee(employeeId, out emp)))
        return res;
      // If no employee is found, the call ends with kpr null and whatever result GetKDFEmployee
      // produced. This method adds no error of its own.
      if (emp == null)
        return res;
      res.Check(GetKartaPracyRecords(new Cyvetro.Common.Interfaces.IKDFEmployee[] { emp }, dateBegin, dateEnd, out kpr));
      return res;
    }

    /// <summary>
    /// With a null collection, an empty ID list goes to the classification read, while the events
    /// read still receives null.
    /// </summary>
    public static IResult GetKartaPracyRecords(ICollection<Cyvetro.Common.Interfaces.IKDFEmployee> employees, DateTime dateBegin, DateTime dateEnd, out IKDFKartaPracyRecords kpr)
    {
      CResult res = SCTParamsValidator.Validate("GetKartaPracyRecords");
      kpr = null;
      if (!res)
        return res;
      try
      {
        List<IIdentifier> employeeIDs = new List<IIdentifier>();
        if (employees != null)
          foreach (Cyvetro.Common.Interfaces.IKDFEmployee employee in employees)
            employeeIDs.Add(employee.Identifier);
        RCPClassifValuesSet rcpcv;
        // Classification values are read before events, and either failure returns with kpr still
        // null.
        if (!res.Check(FKDFAppClassifications.ReadRCPClassificationValues(employeeIDs, null, dateBegin, dateEnd, out rcpcv)))
          return res;
        List<Cyvetro.Common.Interfaces.IEmployeeEvent> jts;
        if (!res.Check(FKDFEmployeeEvents.GetJobTimeOrAbsenceEmployeeEvents(out jts, employees, null, null, null, null, dateBegin, dateEnd)))
          return res;
        kpr = new CKDFKartaPracyRecords(rcpcv, jts);
      }
      catch (Exception e)
      {
        // The exception message is added as info as well as the exception itself.
        res.AddInfo(e.Message);
        res.Add(e);
      }
      return res;
    }

    public static IResult SaveRCPRecordWithClassifValues(IRCPClassifValues rcpcv)
    {
      return FKDFAppClassifications.SaveRCPRecordWithClassifValues(rcpcv);
    }

    public static IResult SaveKartaPracyRecords(IKDFKartaPracyRecords kpr)
    {
      CResult res = SCTParamsValidator.Validate("GetKartaPracyRecords",
        new CParamValidator("kpr", kpr));
      if (!res)
        return res;
      try
      {
        // Each element is cast to CRCPClassifValues. An element of another type throws, and the
        // catch below records the exception.
        foreach (CRCPClassifValues rcpcv in kpr.RCPClassifs)
        {
          // Bit test: a state carrying any of New, Deleted or Modified is saved. Any other state
          // is skipped. The loop stops at the first failed save.
          if ((((int)rcpcv.DataState) & (int)(DataState.New | DataState.Deleted | DataState.Modified)) != 0)
            if (!res.Check(SaveRCPRecordWithClassifValues(rcpcv)))
              return res;
        }
        foreach (Cyvetro.Common.Interfaces.IEmployeeEvent item in kpr.EmployeeEvents)
        {
          // Only absences whose state is exactly Modified are sent back, using their own current
          // Status. Other event kinds are not touched.
          if (item is Cyvetro.Common.Interfaces.IAbsence)
          {
            Cyvetro.Common.Interfaces.IAbsence absence = (Cyvetro.Common.Interfaces.IAbsence)item;
            if (absence.DataState == DataState.Modified)
            {
              Cyvetro.Common.Interfaces.IAbsence newState;
              if (!res.Check(FKDFAbsences.ChangeAbsenceState(out newState, absence, absence.Status)))
                return res;
              // The returned state is copied into the item, which is then marked Updated, so a
              // repeated save will not resend it.
              absence.CopyFrom(newState);
              absence.DataState = DataState.Updated;
            }
          }
        }
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    public static IResult GenerateKartaPracyAbsences(IIdentifier employee, DateTime dateBegin, DateTime dateEnd)
    {

      CResult res = new CResult("GenerateKartaPracyAbsences");
      try
      {
        // Passes 0 as the last argument to GenerateAbsences.
        if (!res.Check(FKDFRcpMgr.GenerateAbsences(employee, dateBegin, dateEnd, 0)))
          return res;
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    public static IResult ApproveKartaPracyDys(IIdentifier employee, DateTime dateBegin, DateTime dateEnd)
    {
      CResult res = new CResult("GenerateKartaPracyAbsences");
      try
      {
        // Makes the same call as GenerateKartaPracyAbsences, but passes 1 instead of 0 as the last
        // argument.
        if (!res.Check(FKDFRcpMgr.GenerateAbsences(employee, dateBegin, dateEnd, 1)))
          return res;
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }
  }

  [Serializable]
  public class KDFPeriod : Cyvetro.Common.Interfaces.IKDFPeriod, IDRInterpreter, ICopyFrom
  {
    /// <summary>
    /// Key looked up in the columns dictionary given to Read. Its value is prepended to every
    /// column name read.
    /// </summary>
    public static readonly string ColumnsPrefixKey = "KDFPeriod_ColumnsPrefixKey";
    /// <summary>
    /// Shared table instance used only to obtain column names.
    /// </summary>
    public static readonly KDFDataSet.OKRESYDataTable OKRESY = new KDFDataSet.OKRESYDataTable();

    private IIdentifier m_IdPeriod;
    private string m_NazwaSkrocona;
    private DateTime m_OkresBazowy;
    private DateTime m_OkresPodatkowy;
    private DateTime m_OkresZUS;
    private DateTime m_DataOd;
    private DateTime m_DataDo;
    /// <summary>
    /// Read leaves this default when the flag column is not Int16 or holds a value other than 0, 5
    /// or 16.
    /// </summary>
    private Cyvetro.Common.Interfaces.EPeriodStatus m_Status = Cyvetro.Common.Interfaces.EPeriodStatus.Czynny;

    public KDFPeriod() { }

    public KDFPeriod(Cyvetro.Common.Interfaces.IKDFPeriod p)
    {
      this.CopyFrom(p);
    }

    #region ICopyFrom Members

    public void CopyFrom(object source)
    {
      // Only KDFPeriod sources are copied. Null or any other IKDFPeriod implementation is ignored,
      // so the copying constructor then leaves the defaults.
      KDFPeriod sp = source as KDFPeriod;
      if (sp == null)
        return;
      // Status is not copied, so the target keeps its own.
      this.m_IdPeriod = sp.Identifier;
      this.m_NazwaSkrocona = sp.NazwaSkrocona;
      this.m_OkresBazowy = sp.OkresBazowy;
      this.m_OkresPodatkowy = sp.OkresPodatkowy;
      this.m_OkresZUS = sp.OkresZUS;
      this.m_DataOd = sp.m_DataOd;
      this.m_DataDo = sp.DataDo;
    }
    #endregion ICopyFrom Members

    public IIdentifier Identifier
    {
      get
      {
        return m_IdPeriod;
      }
      set { m_IdPeriod = value; }
    }

    public string NazwaSkrocona
    {
      get
      {
        return m_NazwaSkrocona;
      }
      set { m_NazwaSkrocona = value; }
    }

    public Cyvetro.Common.Interfaces.EPeriodStatus Status
    {
      get
      {
        return m_Status;
      }
      set { m_Status = value; }
    }

    public DateTime OkresBazowy
    {
      get
      {
        return m_OkresBazowy;
      }
      set { m_OkresBazowy = value; }
    }
    public DateTime OkresPodatkowy
    {
      get
      {
        return m_OkresPodatkowy;
      }
      set { m_OkresPodatkowy = value; }
    }
    public DateTime OkresZUS
    {
      get
      {
        return m_OkresZUS;
      }
      set { m_OkresZUS = value; }
    }

    public DateTime DataOd
    {
      get { return m_DataOd; }
      set { m_DataOd = value; }
    }
    public DateTime DataDo
    {
      get { return m_DataDo; }
      set { m_DataDo = value; }
    }

    public override string ToString()
    {
      // The DateTime is formatted with the current culture.
      return this.m_OkresBazowy + " " + this.m_NazwaSkrocona + " " + this.m_Status;
    }

    #region IDRInterpreter Members

    public bool Read(DbDataReader dbReader, Dictionary<String, String> columns)
    {
      // If the key is absent, TryGetValue sets the prefix to null, and concatenation then yields
      // the bare column name.
      string _prefix = String.Empty; columns.TryGetValue(ColumnsPrefixKey, out _prefix);

      // Direct casts throw on DBNull or on a differently typed column. Such an exception escapes
      // Read.
      m_IdPeriod = new CIdentifier((Int32)dbReader[_prefix + OKRESY.idColumn.ToString()], Guid.Empty);
      m_NazwaSkrocona = (string)dbReader[_prefix + OKRESY.nazwaColumn.ToString()];
      m_OkresBazowy = (DateTime)dbReader[_prefix + OKRESY.okresBazowyColumn.ToString()];
      m_OkresPodatkowy = (DateTime)dbReader[_prefix + OKRESY.okresPodDochColumn.ToString()];
      m_OkresZUS = (DateTime)dbReader[_prefix + OKRESY.okresZUSColumn.ToString()];

      // Maps 0, 5 and 16 to the three statuses, matching the filter values used in
      // __GetFKDFPeriods.
      if (dbReader[_prefix + OKRESY.znacznikiColumn.ToString()] is Int16)
      {
        switch ((Int16)dbReader[_prefix + OKRESY.znacznikiColumn.ToString()])
        {
          case 0:
            m_Status = Cyvetro.Common.Interfaces.EPeriodStatus.Czynny;
            break;
          case 5:
            m_Status = Cyvetro.Common.Interfaces.EPeriodStatus.UkonczonyBezRozl;
            break;
          case 16:
            m_Status = Cyvetro.Common.Interfaces.EPeriodStatus.UkonczonyZRozlicz;
            break;
        }
      }
      m_DataOd = (DateTime)dbReader[_prefix + OKRESY.szablon_odColumn.ToString()];
      m_DataDo = (DateTime)dbReader[_prefix + OKRESY.szablon_doColumn.ToString()];

      // Always returns true once every cast has succeeded.
      return true;
    }
    #endregion
  }


  public static class FKDFPeriods
  {

    public static IResult GetFKDFPeriods(
      out List<KDFPeriod> periods, params Cyvetro.Common.Interfaces.EPeriodStatus[] status)
    {
      CResult res = SCTParamsValidator.Validate("GetFKDFPeriods");
      periods = null;

      DREnumerable<KDFPeriod> _periods;
      // A failed query returns with periods still null.
      if (!res.Check(__GetFKDFPeriods(out _periods, status)))
        return res;
      // The list is filled first, then the reader-backed enumerable is disposed; with no reader
      // the list is empty.
      using (_periods)
      {
        periods = _periods == null ? new List<KDFPeriod>() : new List<KDFPeriod>(_periods);
      }

      return res;
    }

    [Obsolete("Proszę używać metody GetFKDFPeriods(out List<KDFPeriod> periods, params EPeriodStatus[] status)")]
    [ObsoleteFrom("12.0.01.0")]
    public static IResult GetFKDFPeriods(
      out DREnumerable<KDFPeriod> periods, params Cyvetro.Common.Interfaces.EPeriodStatus[] status)
    {
      CResult res = SCTParamsValidator.Validate("GetFKDFPeriods");
      periods = null;

      return res.Check(__GetFKDFPeriods(out periods, status));
    }

    private static IResult _GetFKDFPeriods(
      out List<KDFPeriod> periods, params Cyvetro.Common.Interfaces.EPeriodStatus[] status)
    {
      // Body matches the public list-returning GetFKDFPeriods.
      CResult res = SCTParamsValidator.Validate("GetFKDFPeriods");
      periods = null;

      DREnumerable<KDFPeriod> _periods;
      if (!res.Check(__GetFKDFPeriods(out _periods, status)))
        return res;
      using (_periods)
      {
        periods = _periods == null ? new List<KDFPeriod>() : new List<KDFPeriod>(_periods);
      }

      return res;
    }

    [Obsolete("Proszę używać metody _GetFKDFPeriods(out List<KDFPeriod> periods, params EPeriodStatus[] status)")]
    [ObsoleteFrom("12.0.01.0")]
    private static IResult _GetFKDFPeriods(
      out DREnumerable<KDFPeriod> periods, params Cyvetro.Common.Interfaces.EPeriodStatus[] status)
    {
      // Returns the reader-backed enumerable directly, so the caller must dispose it.
      return __GetFKDFPeriods(out periods, status);
    }

    private static IResult __GetFKDFPeriods(
      out DREnumerable<KDFPeriod> periods, params Cyvetro.Common.Interfaces.EPeriodStatus[] status)
    {
      CResult res = SCTParamsValidator.Validate("GetFKDFPeriods");
      periods = null;
      try
      {
        KDFDataSet ds = new KDFDataSet();
        DALMaker.MoveAttrs2ExtendedProp(ds);
        List<IResultColumn> resultCols = CDALRequest.GetResCols(ds.OKRESY);
        List<ICondition> conds = new List<ICondition>();

        // Every query is restricted to type 0, whatever status is requested.
        conds.Add(new CCondition(ds.OKRESY.typColumn, SSOperationType.eq, 0));
        // An explicit null array makes this constructor throw, and the catch below records it.
        // Otherwise the list is never null.
        var statusList = new List<Cyvetro.Common.Interfaces.EPeriodStatus>(status);
        if (statusList != null && statusList.Count > 0)
        {
          // Only the first status is used. For example, passing Czynny and UkonczonyZRozlicz
          // filters on value 0 alone. No status means no status filter.
          switch (statusList[0])
          {
            case Cyvetro.Common.Interfaces.EPeriodStatus.Czynny:
              conds.Add(new CCondition(ds.OKRESY.znacznikiColumn, SSOperationType.eq, 0));
              break;
            case Cyvetro.Common.Interfaces.EPeriodStatus.UkonczonyZRozlicz:
              conds.Add(new CCondition(ds.OKRESY.znacznikiColumn, SSOperationType.eq, 16));
              break;
            case Cyvetro.Common.Interfaces.EPeriodStatus.UkonczonyBezRozl:
              conds.Add(new CCondition(ds.OKRESY.znacznikiColumn, SSOperationType.eq, 5));
              break;
          }
        }
        // Rows come back in ascending base-period order.
        var orderedCols = new IOrderedCol[] { new COrderedCol(ds.OKRESY, ds.OKRESY.okresBazowyColumn, SSOrder.Asc) };
        IDALResult dalRes = DALFExec.ExecuteCmd(new CDALRequest(null, null, resultCols, null, conds, orderedCols, null, null, ResultSetModifiers.ND));

        if (!res.Check(dalRes))
          return res;
        // With no reader, the result is success and periods stays null. The list variants turn
        // this into an empty list.
        if (dalRes.DataReader == null)
          return res;

        // The enumerable wraps the open reader and yields one KDFPeriod per row through Read.
        // Disposing it is left to the caller.
        periods = new DREnumerable<KDFPeriod>(dalRes.DataReader);
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }
  }
}
