using System;
using mxKD;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppCOMServer
{
	/// <summary>
	/// One use of the engine: gives the firm opened in the current session and collects what the
	/// engine reported while processing. The engine reports failures of its operations (for example
	/// an event it refused to insert) through its process messages, not by throwing.
	/// </summary>
	public class KDFAppCOMObjectScope : IDisposable
	{
		private MxKdFirma m_Firm;
		private bool m_Disposed;

		public KDFAppCOMObjectScope()
		{
			m_Firm = FKDFAppCOMServer.CurrentFirm;
			if (m_Firm != null)
				m_Firm.KomunikatyProcesu.Clear();
		}

		/// <summary>
		/// The engine firm; throws when no firm is opened in the session or the scope is disposed.
		/// </summary>
		public MxKdFirma KDFirm
		{
			get
			{
				if (m_Disposed)
					throw new ObjectDisposedException(nameof(KDFAppCOMObjectScope));
				if (m_Firm == null || !m_Firm.FirmaOtwarta)
					throw new InvalidOperationException("Firma w programie kadrowym nie jest otwarta.");
				return m_Firm;
			}
		}

		/// <summary>
		/// Turns the engine's messages since the last call into a result: errors and warnings.
		/// </summary>
		public IResult GetProcessResult()
		{
			CResult res = CResult.New(typeof(KDFAppCOMObjectScope).FullName + ".GetProcessResult");
			if (m_Firm == null)
				return res;
			foreach (MxKdKomunikat k in m_Firm.KomunikatyProcesu)
			{
				if (k.Blad)
					res.Add(new Exception(k.Tekst));
				else
					res.AddWarning(k.Tekst);
			}
			m_Firm.KomunikatyProcesu.Clear();

			return res;
		}

		public void Dispose()
		{
			if (m_Disposed)
				return;
			m_Disposed = true;
			if (m_Firm != null)
				m_Firm.KomunikatyProcesu.Clear();
			m_Firm = null;
		}
	}
}
