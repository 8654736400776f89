using System;
using System.Collections.Generic;
using System.Data;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
	/// <summary>
	/// Obsługa karty pracy (rejestracji czasu pracy) po stronie modułu kadrowego
	/// </summary>
	public static class FKDFRcpMgr
	{
		/// <summary>
		/// Generuje nieobecności z karty pracy: każdy dzień roboczy (pn-pt) z zakresu
		/// [dateBegin, dateEnd), w którym pracownik nie ma rejestracji obecności (wpisu RCP bez
		/// znacznika nieobecności) ani zdarzenia czasu pracy lub nieobecności, dostaje jednodniową
		/// nieobecność pierwszego dziennego rodzaju nieobecności z klasy karty pracy.
		/// mode 0 - nieobecności czekają na akceptację; mode 1 - zatwierdzenie: nowe nieobecności
		/// są od razu zaakceptowane, a oczekujące nieobecności karty pracy z zakresu są akceptowane.
		/// </summary>
		public static IResult GenerateAbsences(IIdentifier employee, DateTime dateBegin, DateTime dateEnd, int mode)
		{
			CResult result = SCTParamsValidator.Validate("GenerateAbsences",
				new CParamValidator("employee", employee, !CIdentifier.IsNullOrEmpty(employee)),
				new CParamValidator("dateBegin", dateBegin, dateBegin <= dateEnd),
				new CParamValidator("mode", mode, mode == 0 || mode == 1));
			if (!result)
				return result;
			try
			{
				IKDFEmployee emp;
				if (!result.Check(FKDFEmployees.GetKDFEmployee(employee, out emp)))
					return result;
				if (emp == null)
					return result.Add(new KDFAppServicesException(KDFEmployeeEventsResources.ErrorReadingEmployee, employee));

				List<IEventType> types;
				if (!result.Check(FKDFKartaPracy.GetKartaPracyEventTypes(out types)))
					return result;
				IEventType absenceType = types.Find(t => t.IsAbsence && !t.IsJobTime);
				if (absenceType == null)
					return result.Add(new KDFAppServicesException(KDFEmployeeEventsResources.ErrorReadingEventDefinition, FKDFKartaPracy.ID_KDF_EVENT_CLASS_KARTA_PRACY_HR));

				// Dni obecności z wpisów RCP
				HashSet<DateTime> covered = new HashSet<DateTime>();
				KDFDataSet.RCPDataTable rcp = new KDFDataSet.RCPDataTable();
				DALMaker.MoveAttrs2ExtendedProp(rcp);
				if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(rcp,
						new CCondition(rcp.pracownikColumn, emp.Identifier.IntId),
						new CCondition(rcp.dataColumn, SSOperationType.BiggerOrEqual, dateBegin.Date),
						new CCondition(rcp.dataColumn, SSOperationType.Smaller, dateEnd)))))
					return result;
				foreach (DataRow r in rcp.Rows)
					if (r[rcp.nieobColumn] is DBNull || Convert.ToInt32(r[rcp.nieobColumn]) == 0)
						covered.Add(((DateTime)r[rcp.dataColumn]).Date);

				// Dni pokryte zdarzeniami czasu pracy lub nieobecnościami (zdarzenia zaczęte wcześniej też)
				List<IEmployeeEvent> events;
				if (!result.Check(FKDFEmployeeEvents.GetJobTimeOrAbsenceEmployeeEvents(out events, new IKDFEmployee[] { emp }, null, null, null, null, DateTime.MinValue, dateEnd)))
					return result;
				foreach (IEmployeeEvent ev in events)
				{
					if (ev.Status == EAbsenceStatus.Rejected || ev.Status == EAbsenceStatus.Cancelled)
						continue;
					for (DateTime d = ev.BeginDate.Date; d <= ev.EndDate.Date && d < dateEnd; d = d.AddDays(1))
						covered.Add(d);
					if (mode == 1 && ev.Status == EAbsenceStatus.Waiting && ev.BeginDate >= dateBegin.Date && ev.IsAbsence
						&& types.Exists(t => t.Identifier.IntId == ev.EventType.Identifier.IntId))
						if (!result.Check(FKDFEmployeeEvents.ChangeEmployeeEventState(ev, EAbsenceStatus.Accepted)))
							return result;
				}

				EAbsenceStatus status = mode == 1 ? EAbsenceStatus.Accepted : EAbsenceStatus.Waiting;
				for (DateTime d = dateBegin.Date; d < dateEnd; d = d.AddDays(1))
				{
					if (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday || covered.Contains(d))
						continue;
					IEmployeeEvent inserted;
					if (!result.Check(FKDFEmployeeEvents.InsertEmployeeEvent(Guid.NewGuid(), out inserted, emp, absenceType, status, d, d)))
						return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
