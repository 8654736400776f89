using System;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Persons;

namespace Cyvetro.Common.Interfaces
{
	/// <summary>
	/// Centrum kosztów
	/// </summary>
	public interface ICostCenter
	{
		IIdentifier Identifier { get; }
		string DisplayName { get; }
		string Number { get; }
		string AccountNumber { get; }
		string SyntheticAccountNumber { get; }
	}

	/// <summary>
	/// Pracownik modułu kadrowego
	/// </summary>
	public interface IKDFEmployee
	{
		IIdentifier Identifier { get; }
		string FirstName { get; }
		string LastName { get; }
		DateTime BirthDate { get; }
		string PositionName { get; }
		EEmployeeSex EmployeeSex { get; }
		EEmployeeType EmployeeType { get; }
		DateTime BeginingDate { get; }
		ICostCenter CostCenter { get; }
	}

	/// <summary>
	/// Wartość kadrowa pracownika
	/// </summary>
	public interface IEmployeeHrValue
	{
		IIdentifier idHRValue { get; }
		IIdentifier idEmployee { get; }
		IIdentifier idElementDef { get; }
		IIdentifier idEvent { get; }
		DateTime DateFrom { get; }
		DateTime DateTill { get; }
		IIdentifier idDictionary { get; }
	}

	/// <summary>
	/// Rodzaj bilansu (zasobu) zdarzeń
	/// </summary>
	public interface IBalanceType
	{
		IIdentifier Identifier { get; }
		string Name { get; }
		bool HasDimension { get; }
		bool HasDimensionBehind { get; }
	}

	/// <summary>
	/// Definicja (rodzaj) zdarzenia
	/// </summary>
	public interface IEventType
	{
		IIdentifier Identifier { get; }
		string Name { get; }
		IBalanceType BalanceType { get; }
		bool IsAbsence { get; }
		bool IsJobTime { get; }
		bool IsHoursAbsence { get; }
		bool IsPlan { get; }
		bool ActivationNeedsAcceptation { get; }
		bool CancellationNeedsAcceptation { get; }
		bool HasBalance { get; }
		bool HasBalanceBehind { get; }
	}

	/// <summary>
	/// Bilans pracownika jednego rodzaju
	/// </summary>
	public interface IBalanceEmployee
	{
		IIdentifier Identifier { get; }
		IKDFEmployee Employee { get; }
		IBalanceType Type { get; }
		double BehindDimension { get; }
		double YearDimension { get; }
		double CurrentSize { get; }
		double UsedSize { get; }
		double UsedSizeBehind { get; }
		bool Outdated { get; }
		bool OutdatedBehind { get; }
	}

	/// <summary>
	/// Zdarzenie pracownika
	/// </summary>
	public interface IEmployeeEvent
	{
		IIdentifier Identifier { get; }
		IKDFEmployee Employee { get; }
		IEventType EventType { get; }
		DateTime BeginDate { get; }
		DateTime EndDate { get; }
		double Days { get; set; }
		EAbsenceStatus Status { get; set; }
		DateTime InsertDate { get; }
		bool IsAbsence { get; }
		bool IsJobTime { get; }
		bool IsHoursAbsence { get; }
		bool IsPlan { get; }
		bool ActivationNeedsAcceptation { get; }
		bool CancellationNeedsAcceptation { get; }
		bool HasBalance { get; }
	}

	/// <summary>
	/// Nieobecność pracownika: zdarzenie, które można kopiować i które pamięta stan zmian
	/// </summary>
	public interface IAbsence : IEmployeeEvent, ICopyFrom, IDataState
	{
	}

	/// <summary>
	/// Okres rozliczeniowy
	/// </summary>
	public interface IKDFPeriod
	{
		IIdentifier Identifier { get; }
		string NazwaSkrocona { get; }
		EPeriodStatus Status { get; }
		DateTime OkresBazowy { get; }
		DateTime OkresPodatkowy { get; }
		DateTime OkresZUS { get; }
		DateTime DataOd { get; }
		DateTime DataDo { get; }
	}

	/// <summary>
	/// Okres rozliczeniowy z pracownikiem, którego dotyczy
	/// </summary>
	public interface IKDFPeriodAndEmployee
	{
		IKDFPeriod Period { get; }
		IKDFEmployee Employee { get; }
	}

	/// <summary>
	/// Osoba z powiązanym pracownikiem modułu kadrowego
	/// </summary>
	public interface IHRPerson
	{
		IIdentifier Identifier { get; }
		string FirstName { get; }
		string LastName { get; }
		IKDFEmployee Employee { get; }
		IPerson Person { get; }
	}

	/// <summary>
	/// Wpis rejestracji czasu pracy (wejście i wyjście pracownika)
	/// </summary>
	public interface IRcpEntry
	{
		IIdentifier Identifier { get; }
		IKDFEmployee Employee { get; }
		DateTime Entry { get; }
		DateTime Exit { get; }
		/// <summary>
		/// Wpis bez zarejestrowanego wyjścia
		/// </summary>
		bool IsOpen { get; }
		IResult Insert();
		IResult Update();
		IResult Delete();
	}
}
