using System;

namespace Cyvetro.Common.Interfaces
{
	/// <summary>
	/// Płeć pracownika
	/// </summary>
	[Serializable]
	public enum EEmployeeSex
	{
		Male,
		Female
	}

	/// <summary>
	/// Rodzaj pracownika. Nazwy o tej samej wartości to ten sam rodzaj pod nazwami używanymi
	/// w różnych miejscach (odczyt pracownika, filtr listy pracowników, klasy zdarzeń).
	/// </summary>
	[Serializable]
	public enum EEmployeeType
	{
		Unknown = 0,
		/// <summary>Pracownik etatowy</summary>
		ActualWorker = 1,
		Employee = ActualWorker,
		Employes = ActualWorker,
		etEmployee = ActualWorker,
		/// <summary>Umowa cywilnoprawna lub działalność gospodarcza</summary>
		CivilContract = 2,
		Cywil = CivilContract,
		Contractors = CivilContract,
		etCyWilOrDG = CivilContract,
		/// <summary>Współpracownik</summary>
		RetiredContinueToWork = 3,
		Cooperate = RetiredContinueToWork,
		Cooperating = RetiredContinueToWork,
		etCooperator = RetiredContinueToWork,
		/// <summary>Pracownik planowany</summary>
		Planed = 4,
		/// <summary>Pracownik archiwalny</summary>
		Archived = 5,
		/// <summary>Wszyscy bieżący pracownicy (filtr listy)</summary>
		All = 6
	}

	/// <summary>
	/// Stan kadrowy (akceptacji) zdarzenia pracownika; wartości są wspólne z polem hrid zdarzenia
	/// i ze stanem HrStatus silnika kadrowego.
	/// </summary>
	[Serializable]
	public enum EAbsenceStatus
	{
		None = 0,
		/// <summary>Oczekuje na akceptację</summary>
		Waiting = 1,
		/// <summary>Zaakceptowane</summary>
		Accepted = 2,
		/// <summary>Oczekuje na akceptację anulowania</summary>
		WaitingForCancellation = 3,
		/// <summary>Odrzucone</summary>
		Rejected = 4,
		/// <summary>Anulowane</summary>
		Cancelled = 5,
		/// <summary>Zrealizowane (w zamkniętym okresie)</summary>
		Closed = 8
	}

	/// <summary>
	/// Stan okresu rozliczeniowego
	/// </summary>
	[Serializable]
	public enum EPeriodStatus
	{
		/// <summary>Okres czynny (otwarty)</summary>
		Czynny = 0,
		Open = Czynny,
		/// <summary>Okres ukończony z rozliczeniem</summary>
		UkonczonyZRozlicz = 1,
		Closed = UkonczonyZRozlicz,
		/// <summary>Okres ukończony bez rozliczenia (zaliczkowy)</summary>
		UkonczonyBezRozl = 2,
		Pretax = UkonczonyBezRozl
	}
}
