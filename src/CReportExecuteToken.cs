/*
 * A plain holder that ties one report run's ID to its report, its parameters and its current
 * status.
 */
using System;

namespace Cyvetro.Kadry.KDFAppServices
{
	/// <summary>
	/// Uchwyt jednego wykonania raportu
	/// </summary>
	[Serializable]
	public class CReportExecuteToken : IReportExecuteToken
	{
		public Guid ID { get; set; }

		public IKDFReport Report { get; set; }

		public IReportExecuteParameters Parameters { get; set; }

		public EReportExecuteStatus Status { get; set; }
	}
}
