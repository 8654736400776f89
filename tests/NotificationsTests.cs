/*
 * Exercises notifications that cross sessions: session A runs on the test thread, session B runs
 * on short-lived worker threads through InB, and each test checks which session's handlers receive
 * an action notified from the other. The first two tests cover when a registered HR module turns a
 * session into a notifiable client, including the history replayed when B logs on to the firm.
 * RelayScene prepares database rows, relay subscriptions and both sessions, and then each action
 * sent from B is compared with the ordinal-sorted log of events that A's relays raised.
 * Unsubscribing, unregistering and leaving sessions all happen in finally blocks or Dispose, so a
 * failing assertion leaves no state for later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Cyvetro.Common.Interfaces;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Company;
using Symfonia.Common.Subjects.Persons;
using Symfonia.Common.Users;
using Cyvetro.Kadry.Defs;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	public class NotificationsTests
	{
		private static void Ok(IResult res)
		{
			KDFSession.Ok(res);
		}

		/// <summary>
		/// Runs f in session B: on a new thread, which has no session of its own and so works in the
		/// default session, the one entered last (session A stays the test thread's own).
		/// </summary>
		private static T InB<T>(Func<T> f)
		{
			// The lambda writes r and ex, and they are read only after Join, so the test thread
			// sees the worker's values.
			T r = default(T);
			Exception ex = null;
			Thread t = new Thread(() =>
			{
				try { r = f(); }
				catch (Exception e) { ex = e; }
			});
			t.Start();
			t.Join();
			// Rethrowing through ExceptionDispatchInfo keeps the worker's stack trace, so an
			// assertion failing inside B fails the test on the test thread.
			if (ex != null)
				ExceptionDispatchInfo.Capture(ex).Throw();
			return r;
		}

		private static void InB(Action a)
		{
			// The Action is wrapped as a function returning null, so one thread helper serves both
			// shapes.
			InB<object>(() => { a(); return null; });
		}

		/// <summary>
		/// The call runs in B, but its result is asserted on the test thread.
		/// </summary>
		private static void OkInB(Func<IResult> f)
		{
			Ok(InB(f));
		}

		/// <summary>
		/// Answers for whichever session the calling thread works in; wrapped in InB it answers for
		/// B.
		/// </summary>
		private static bool IsClient()
		{
			bool client;
			Ok(FKDFAppNotifications.IsClientNototifyKDFApplication(out client));
			return client;
		}

		/// <summary>
		/// Opens the company the same way KDFSession.BehindLicence does, but without the engine
		/// firm or a module registration; the tests use it only to make B read the history.
		/// </summary>
		private static IResult LogOnToFirm()
		{
			return FCompany.OpenCompany(KDFSession.ConfiguredDatabase(), new CIdentifier(KDFAppVersion.ModulKDF), "admin", false, new CUserPassword("admin"));
		}

		/// <summary>
		/// Every call gets a new random identifier; only idKDF is checked, and the first test reads
		/// it back through Employee.Identifier.IntId, giving "7" for the first notification.
		/// </summary>
		private static KDFAppActionData Data(KDFAppActionType type, int idKDF)
		{
			return new KDFAppActionData(type, new CIdentifier(Guid.NewGuid()), (uint)idKDF, DateTime.Today);
		}

		// Job 7

		[Fact]
		public void AModuleRegisteredInOneSessionLetsAnotherNotifyIt()
		{
			string m = Kd.Unique();
			List<string> got = new List<string>();
			using (new KDFSession())
			{
				// This handler is attached while the test thread is in A, and its entries are
				// tagged "A" with the employee number.
				FKDFAppNotifications.KDFNotification += d => got.Add("A " + d.Action + " " + d.Employee.Identifier.IntId);
				Ok(FKDFAppNotifications.RegisterHRModule(m));
				// B is entered after A has registered m, so B starts out unaware of that
				// registration.
				KDFSession b = InB(() => new KDFSession());
				try
				{
					// B, entered after the registration, learns of it when it logs on to the firm and reads the history.
					Assert.False(InB(IsClient));
					OkInB(LogOnToFirm);
					Assert.True(InB(IsClient));
					InB(() => FKDFAppNotifications.KDFNotification += d => got.Add("B " + d.Action));
					OkInB(() => FKDFAppNotifications.NotifyKDFAppAction(Data(KDFAppActionType.EmployeeAdded, 7)));
					// Only A's handler recorded anything: the action B sent reached A's module,
					// and the handler B attached received nothing.
					Assert.Equal(new[] { "A EmployeeAdded 7" }, got);

					// B registers a module of its own: A sees it at once and its notification reaches B alone.
					OkInB(() => FKDFAppNotifications.RegisterHRModule(m + "B"));
					Assert.True(IsClient());
					// The reverse direction: A notifies, and the only new entry comes from B's
					// handler.
					Ok(FKDFAppNotifications.NotifyKDFAppAction(Data(KDFAppActionType.EmployeeRemoved, 8)));
					Assert.Equal(new[] { "A EmployeeAdded 7", "B EmployeeRemoved" }, got);
					// Closes the company that B opened through LogOnToFirm.
					OkInB(FCompany.CloseCompany);
				}
				finally
				{
					// Both module names are unregistered even if an assertion fails, so no
					// registration is left behind for other tests.
					Ok(FKDFAppNotifications.UnregisterHRModule(m));
					Ok(FKDFAppNotifications.UnregisterHRModule(m + "B"));
					// Goes through InB so that leaving the instance happens in B rather than A.
					InB(b.Dispose);
				}
			}
		}

		[Fact]
		public void NothingIsSentWhileNoModuleIsRegisteredAndAThrowingHandlerStopsNoDelivery()
		{
			string m = Kd.Unique();
			List<string> got = new List<string>();
			using (new KDFSession())
			{
				FKDFAppNotifications.KDFNotification += d => got.Add(d.Action.ToString());
				// The throwing handler is attached after the recording one; send still requires
				// success without a warning, so the exception must not reach the notifier's
				// result.
				FKDFAppNotifications.KDFNotification += d => { throw new InvalidOperationException("handler"); };
				KDFSession b = InB(() => new KDFSession());
				try
				{
					// Notifies from B and tells whether B has a client to notify.
					Func<KDFAppActionType, bool> send = t => InB(() =>
					{
						IResult res = FKDFAppNotifications.NotifyKDFAppAction(Data(t, 1));
						Assert.True(res.Success && !res.Warning, res.ToString());
						return IsClient();
					});
					// With no module registered there is no client, and nothing is recorded.
					Assert.False(send(KDFAppActionType.EmployeeAdded));
					Ok(FKDFAppNotifications.RegisterHRModule(m));
					Assert.True(send(KDFAppActionType.EmployeeModified));
					Assert.True(send(KDFAppActionType.EmployeeRemoved));
					Ok(FKDFAppNotifications.UnregisterHRModule(m));
					// After unregistering, B again has no client, so got holds only the two
					// actions sent while m was registered.
					Assert.False(send(KDFAppActionType.EmployeeTypeChanged));
					Assert.Equal(new[] { "EmployeeModified", "EmployeeRemoved" }, got);

					// A later log-on replays the history, registration and unregistration alike.
					OkInB(LogOnToFirm);
					// Replaying the history leaves B with no client, because the unregistration is
					// replayed too, and got stays at two entries.
					Assert.False(send(KDFAppActionType.EmployeeAdded));
					Assert.Equal(2, got.Count);
					OkInB(FCompany.CloseCompany);
				}
				finally
				{
					InB(b.Dispose);
				}
			}
		}

		// Job 8

		/// <summary>
		/// Employee n of KDF (with a person of the platform, an absence type and an absence), the
		/// relays' events recorded, session A behind the licence on the test thread and session B
		/// that notifies: Send notifies from B and returns what A's relays raised, in name order.
		/// </summary>
		private sealed class RelayScene : IDisposable
		{
			/// <summary>
			/// N is the last name shared by the employee row and the platform person; N + "U" names
			/// the absence type.
			/// </summary>
			public readonly string N = Kd.Unique();
			public readonly Guid Guid = Guid.NewGuid(), PersonGuid = Guid.NewGuid();
			/// <summary>
			/// Database ids of the employee row, the absence type and the absence event; Dispose
			/// deletes by them.
			/// </summary>
			public readonly int Id, Type, Event;
			/// <summary>
			/// Add and Take both lock m_Log, so writes from handlers and the read on the test
			/// thread never overlap.
			/// </summary>
			private readonly List<string> m_Log = new List<string>();
			/// <summary>
			/// Collects one unsubscribe action per subscription; Dispose runs them all, so handlers
			/// on the static events do not outlive the scene.
			/// </summary>
			private readonly List<Action> m_Off = new List<Action>();
			private readonly KDFSession m_A, m_B;

			public RelayScene()
			{
				Id = Kd.Id("insert into kd.vv_pracownicy (guid, idcore, nazwisko, imie1, etat) values (@p0, 5, @p1, 'Anna', true)", Guid, N);
				// cmn.employees links the employee Guid to PersonGuid, which ties the KDF employee
				// to the platform person whose changes appear as PersonChanged.
				Kd.Sql("insert into cmn.persons (guid, firstname, surname) values (@p0, 'Anna', @p1); insert into cmn.employees (guid, personguid) values (@p2, @p0)", PersonGuid, N, Guid);
				// An absence type: of the employees' absence class 9323 (RELACJE typ 5), flagi2 16 as absences are read.
				Type = Kd.Id("insert into kd.def_zdarzen (nazwa, flagi2) values (@p0, 16)", N + "U");
				Kd.Sql("insert into kd.relacje (typ, id_owner, id_elem) values (5, @p0, @p1)", 9323, Type);
				// The absence refers to the new type, uses the employee's Id as its calendar, and
				// starts, ends and is created today.
				Event = Kd.Id("insert into kd.inst_zdarzen (zdarzenie, kalendarz, data_poc, data_kon, czas_utw, nieobecnosc) values (@p0, @p1, @p2, @p2, @p2, 1)", Type, Id, DateTime.Today);

				// The relays attach in the sessions opened after their first use.
				Ok(HRPersonsService.Initialize());
				On<IKDFEmployee>("EmployeeAdded", e => e.LastName, h => FKDFEmployees.EmployeeAdded += h, h => FKDFEmployees.EmployeeAdded -= h);
				On<IKDFEmployee>("EmployeeModified", e => e.LastName, h => FKDFEmployees.EmployeeModified += h, h => FKDFEmployees.EmployeeModified -= h);
				On<IIdentifier>("EmployeeRemoved", i => i.IntId.ToString(), h => FKDFEmployees.EmployeeRemoved += h, h => FKDFEmployees.EmployeeRemoved -= h);
				On<IKDFEmployee>("EmployeeTypeChanged", e => e.LastName, h => FKDFEmployees.EmployeeTypeChanged += h, h => FKDFEmployees.EmployeeTypeChanged -= h);
				On<IEmployeeHrValue>("EmployeeHrValueAdded", v => v.idHRValue.IntId.ToString(), h => FKDFEmployees.EmployeeHrValueAdded += h, h => FKDFEmployees.EmployeeHrValueAdded -= h);
				On<IEmployeeHrValue>("EmployeeHrValueChanged", v => v.idHRValue.IntId.ToString(), h => FKDFEmployees.EmployeeHrValueChanged += h, h => FKDFEmployees.EmployeeHrValueChanged -= h);
				On<IEmployeeHrValue>("EmployeeHrValueRemoved", v => v.idHRValue.IntId.ToString(), h => FKDFEmployees.EmployeeHrValueRemoved += h, h => FKDFEmployees.EmployeeHrValueRemoved -= h);
				Func<IAbsence, string> abs = a => a.Employee.LastName + " " + a.EventType.Name + " " + a.Status;
				On("AbsenceInserted", abs, h => FKDFAbsences.AbsenceInserted += h, h => FKDFAbsences.AbsenceInserted -= h);
				On("AbsenceStatusChanged", abs, h => FKDFAbsences.AbsenceStatusChanged += h, h => FKDFAbsences.AbsenceStatusChanged -= h);
				On("AbsenceModified", abs, h => FKDFAbsences.AbsenceModified += h, h => FKDFAbsences.AbsenceModified -= h);
				On("AbsenceRemoved", abs, h => FKDFAbsences.AbsenceRemoved += h, h => FKDFAbsences.AbsenceRemoved -= h);
				On<IKDFPeriodAndEmployee>("ClosePeriod", p => p.Employee.LastName, h => FKDFAbsences.ChangeEventStatusWhenClosePeriod += h, h => FKDFAbsences.ChangeEventStatusWhenClosePeriod -= h);
				On<IKDFPeriodAndEmployee>("OpenPeriod", p => p.Employee.LastName, h => FKDFAbsences.ChangeEventStatusWhenOpenPeriod += h, h => FKDFAbsences.ChangeEventStatusWhenOpenPeriod -= h);
				On<IBalanceEmployee>("BalanceAdded", b => b.Employee.LastName, h => FKDFAbsences.BalanceAdded += h, h => FKDFAbsences.BalanceAdded -= h);
				On<IBalanceEmployee>("BalanceChanged", b => b.Employee.LastName, h => FKDFAbsences.BalanceChanged += h, h => FKDFAbsences.BalanceChanged -= h);
				On<IBalanceEmployee>("BalanceRemoved", b => b.Employee.LastName, h => FKDFAbsences.BalanceRemoved += h, h => FKDFAbsences.BalanceRemoved -= h);
				On<IEmployeeEvent>("EmployeeEventInserted", v => v.EventType.Name, h => FKDFEmployeeEvents.EmployeeEventInserted += h, h => FKDFEmployeeEvents.EmployeeEventInserted -= h);
				On<IEmployeeEvent>("EmployeeEventRemoved", v => v.EventType.Name, h => FKDFEmployeeEvents.EmployeeEventRemoved += h, h => FKDFEmployeeEvents.EmployeeEventRemoved -= h);
				// PersonChanged has a different handler type from On, so it is subscribed here
				// directly and its removal is added to m_Off by hand.
				ResultEventHandler<HRPersonChangedEventArgs> person = (s, a) => Add("PersonChanged", a.Person.LastName + " " + a.ChangeType);
				HRPersonsService.PersonChanged += person;
				m_Off.Add(() => HRPersonsService.PersonChanged -= person);

				// If entering either session throws, Dispose still unsubscribes and deletes the
				// rows; m_A or m_B may then be null, which Dispose checks.
				try
				{
					// B is entered before A registers its module, so B sees the registration.
					m_A = new KDFSession();
					m_B = InB(() => new KDFSession());
					// A goes behind the licence only after B exists, as the comment above
					// requires.
					m_A.BehindLicence();
				}
				catch
				{
					Dispose();
					throw;
				}
			}

			/// <summary>
			/// Each access builds a new instance from the stored Id and Guid.
			/// </summary>
			public KDFEmployee Employee => new KDFEmployee((uint)Id, new CIdentifier(Guid));

			private IResult Add(string name, string what)
			{
				lock (m_Log)
					m_Log.Add(name + ": " + what);
				// Handlers must return an IResult, so a successful result named after the event is
				// returned.
				return CResult.New(name);
			}

			public void On<T>(string name, Func<T, string> what, Action<EventHandlerTyped<T>> add, Action<EventHandlerTyped<T>> remove)
			{
				// Each subscription formats its argument with its own what function and logs it as
				// "name: text".
				EventHandlerTyped<T> h = x => Add(name, what(x));
				add(h);
				m_Off.Add(() => remove(h));
			}

			public string[] Take()
			{
				lock (m_Log)
				{
					// The ordinal sort makes expected arrays independent of the order events were
					// raised, for example "AbsenceModified" comes before "AbsenceStatusChanged";
					// clearing the log means each Send returns only its own events.
					string[] r = m_Log.OrderBy(x => x, StringComparer.Ordinal).ToArray();
					m_Log.Clear();
					return r;
				}
			}

			public string[] Send(KDFAppActionData data)
			{
				OkInB(() => FKDFAppNotifications.NotifyKDFAppAction(data));
				return Take();
			}

			public void Dispose()
			{
				try
				{
					// B is left first, on a worker thread, and then A on the test thread.
					if (m_B != null)
						InB(m_B.Dispose);
					m_A?.Dispose();
				}
				finally
				{
					// The finally block unsubscribes and deletes the rows even when leaving a
					// session fails.
					m_Off.ForEach(off => off());
					// Rows that refer to Type are deleted before the type itself, and the
					// cmn.employees link before its person.
					Kd.Sql("delete from kd.inst_zdarzen where zdarzenie = @p0; delete from kd.relacje where id_elem = @p0; delete from kd.def_zdarzen where id = @p0; " +
						"delete from cmn.employees where guid = @p1; delete from cmn.persons where guid = @p2; delete from kd.vv_pracownicy where id = @p3", Type, Guid, PersonGuid, Id);
				}
			}
		}

		[Fact]
		public void ActionsFromAnotherSessionAreRelayedWithFullRecordsToEmployeeAbsenceBalanceAndPersonSubscribers()
		{
			// Entered and left again before, the services attach each relay to a session once.
			new KDFSession().Dispose();
			new KDFSession().Dispose();
			using (RelayScene s = new RelayScene())
			{
				// abs ends in a space so that each case can append the absence status; person is
				// the entry each employee action also produces.
				string n = s.N, person = "PersonChanged: " + n + " " + DataChangeType.Modified, abs = n + " " + n + "U ";
				Func<KDFAppActionType, EmployeeHrValue, KDFAppActionData> hr = (t, v) => new KDFAppActionData(t, v, DateTime.Today);
				// Element definition 100 is not the appraisal element, so these HR actions raise
				// the plain HR value relays with id 41.
				EmployeeHrValue value = new EmployeeHrValue { idHRValue = new CIdentifier(41), idEmployee = new CIdentifier(s.Id), idElementDef = new CIdentifier(100) };
				// Only ids are set on the event type; the expected text contains N + "U", which
				// exists only in the stored row.
				Func<EAbsenceStatus, EmployeeEvent> ev = st => new EmployeeEvent
				{
					Identifier = new CIdentifier(s.Event), Employee = s.Employee, EventType = new EventType { Identifier = new CIdentifier(s.Type) }, Status = st
				};
				Func<KDFAppActionType, KDFAppActionData> balance = t => new KDFAppActionData(t, new BalanceEmployee { Employee = s.Employee }, DateTime.Today);
				Func<KDFAppActionType, KDFAppActionData> period = t => new KDFAppActionData(t, new PeriodAndEmploy(s.Employee), DateTime.Today);
				// The two EventUpdated cases differ only in the old status: Waiting to Accepted
				// also raises AbsenceStatusChanged, and Accepted to Accepted raises
				// AbsenceModified alone.
				var cases = new[]
				{
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EmployeeAdded, new CIdentifier(s.Guid), (uint)s.Id, DateTime.Today), new[] { "EmployeeAdded: " + n, person }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EmployeeModified, new CIdentifier(s.Guid), (uint)s.Id, DateTime.Today), new[] { "EmployeeModified: " + n, person }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EmployeeTypeChanged, new CIdentifier(s.Guid), (uint)s.Id, DateTime.Today), new[] { "EmployeeTypeChanged: " + n, person }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EmployeeRemoved, new CIdentifier(s.Guid), (uint)s.Id, DateTime.Today), new[] { "EmployeeRemoved: " + s.Id, person }),
					Tuple.Create(hr(KDFAppActionType.HrValInserted, value), new[] { "EmployeeHrValueAdded: 41" }),
					Tuple.Create(hr(KDFAppActionType.HrValUpdated, value), new[] { "EmployeeHrValueChanged: 41" }),
					Tuple.Create(hr(KDFAppActionType.HrValRemoved, value), new[] { "EmployeeHrValueRemoved: 41" }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EventInserted, ev(EAbsenceStatus.Waiting), null, DateTime.Today), new[] { "AbsenceInserted: " + abs + "Waiting", "EmployeeEventInserted: " + n + "U" }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EventUpdated, ev(EAbsenceStatus.Accepted), ev(EAbsenceStatus.Waiting), DateTime.Today),
						new[] { "AbsenceModified: " + abs + "Accepted", "AbsenceStatusChanged: " + abs + "Accepted" }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EventUpdated, ev(EAbsenceStatus.Accepted), ev(EAbsenceStatus.Accepted), DateTime.Today), new[] { "AbsenceModified: " + abs + "Accepted" }),
					Tuple.Create(new KDFAppActionData(KDFAppActionType.EventRemoved, null, ev(EAbsenceStatus.Cancelled), DateTime.Today), new[] { "AbsenceRemoved: " + abs + "Cancelled", "EmployeeEventRemoved: " + n + "U" }),
					Tuple.Create(period(KDFAppActionType.ChangeEventStatePeriodClosed), new[] { "ClosePeriod: " + n }),
					Tuple.Create(period(KDFAppActionType.ChangeEventStatePeriodOpened), new[] { "OpenPeriod: " + n }),
					Tuple.Create(balance(KDFAppActionType.BalanceInserted), new[] { "BalanceAdded: " + n }),
					Tuple.Create(balance(KDFAppActionType.BalanceUpdated), new[] { "BalanceChanged: " + n }),
					Tuple.Create(balance(KDFAppActionType.BalanceRemoved), new[] { "BalanceRemoved: " + n }),
				};
				// Send clears the log each time, so every case is compared only with the events
				// its own notification raised.
				foreach (var c in cases)
					Assert.Equal(c.Item2, s.Send(c.Item1));

				// A person changed through the platform's persons.
				Ok(FPersons.SavePerson(new CPerson { Id = new CIdentifier(s.PersonGuid), Firstname = "Anna", Surname = n }));
				// A change made through the platform's persons, not through a notification, still
				// reaches the PersonChanged relay.
				Assert.Equal(new[] { person }, s.Take());
			}
		}

		[Fact]
		public void AnAppraisalValueIsRelayedAsATypeChangeOfTheReloadedEmployeeAndAThrowingSubscriberStopsNoLaterRelay()
		{
			using (RelayScene s = new RelayScene())
			{
				// Its what function throws before Add runs, so this subscriber never logs
				// anything, and the recording subscriber's entry must still come through.
				s.On<IEmployeeHrValue>("Throwing", v => { throw new InvalidOperationException("subscriber"); }, h => FKDFEmployees.EmployeeHrValueChanged += h, h => FKDFEmployees.EmployeeHrValueChanged -= h);
				EmployeeHrValue value = new EmployeeHrValue { idHRValue = new CIdentifier(42), idEmployee = new CIdentifier(s.Id), idElementDef = new CIdentifier(100) };
				Assert.Equal(new[] { "EmployeeHrValueChanged: 42" }, s.Send(new KDFAppActionData(KDFAppActionType.HrValUpdated, value, DateTime.Today)));

				// The periodic appraisal (FKDFEmployees.ID_ELEMENT_OCENA_OKRESOWA).
				value.idElementDef = new CIdentifier(15369);
				// With the appraisal element, each of the three HR actions is expected to raise
				// only EmployeeTypeChanged and PersonChanged, with no HR value event.
				string[] typeChanged = { "EmployeeTypeChanged: " + s.N, "PersonChanged: " + s.N + " " + DataChangeType.Modified };
				foreach (KDFAppActionType t in new[] { KDFAppActionType.HrValInserted, KDFAppActionType.HrValUpdated, KDFAppActionType.HrValRemoved })
					Assert.Equal(typeChanged, s.Send(new KDFAppActionData(t, value, DateTime.Today)));
			}
		}
	}
}
