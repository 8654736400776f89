/*
 * Collects the inputs for one report run (employees, a date range, run options and named parameter
 * values) and writes them as a single XML string. The copy constructor puts another instance's
 * values into this instance's own collections. Serialize walks the same state in a fixed order:
 * attributes, then Employee elements, then Parameter elements.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Cyvetro.Common.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
	/// <summary>
	/// Parametry wykonania raportu przekazywane programowi kadrowemu jako XML:
	/// &lt;ReportExecuteParameters BeginDate=".." EndDate=".." Async=".." TargetFile=".." TargetEmail=".."&gt;
	/// &lt;Employee Id=".." Guid=".."/&gt;... &lt;Parameter Name=".." Type=".."&gt;wartość&lt;/Parameter&gt;...
	/// Daty w formacie ISO (yyyy-MM-ddTHH:mm:ss), liczby w kulturze niezmiennej.
	/// </summary>
	[Serializable]
	public class CReportExecuteParameters : IReportExecuteParameters
	{
		/// <summary>
		/// Employees and Parameters return these collections directly, so callers fill them in
		/// place; they are never null.
		/// </summary>
		private List<IKDFEmployee> m_Employees = new List<IKDFEmployee>();
		private Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

		public CReportExecuteParameters()
		{
		}

		/// <summary>
		/// Kopiuje parametry; listy są nowe, elementy są wspólne ze źródłem
		/// </summary>
		public CReportExecuteParameters(IReportExecuteParameters source)
		{
			// A null source leaves empty collections, default dates and null targets.
			if (source == null)
				return;
			if (source.Employees != null)
				m_Employees.AddRange(source.Employees);
			if (source.Parameters != null)
				foreach (KeyValuePair<string, object> p in source.Parameters)
					m_Parameters[p.Key] = p.Value;
			BeginDate = source.BeginDate;
			EndDate = source.EndDate;
			Async = source.Async;
			TargetFile = source.TargetFile;
			TargetEmail = source.TargetEmail;
		}

		public IList<IKDFEmployee> Employees
		{
			get { return m_Employees; }
		}

		public DateTime BeginDate { get; set; }

		public DateTime EndDate { get; set; }

		public bool Async { get; set; }

		public string TargetFile { get; set; }

		public string TargetEmail { get; set; }

		public IDictionary<string, object> Parameters
		{
			get { return m_Parameters; }
		}

		/// <summary>
		/// Zapisuje parametry jako XML (opis formatu w opisie klasy)
		/// </summary>
		public string Serialize()
		{
			// The writer is culture-invariant. The XmlWriter is disposed at the end of the using,
			// which flushes its output before sw.ToString reads it.
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			using (XmlWriter w = XmlWriter.Create(sw, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				w.WriteStartElement("ReportExecuteParameters");
				// The fixed format drops fractional seconds and any time zone; an unset date is
				// written as 0001-01-01T00:00:00.
				w.WriteAttributeString("BeginDate", XmlConvert.ToString(BeginDate, "yyyy-MM-ddTHH:mm:ss"));
				w.WriteAttributeString("EndDate", XmlConvert.ToString(EndDate, "yyyy-MM-ddTHH:mm:ss"));
				w.WriteAttributeString("Async", XmlConvert.ToString(Async));
				w.WriteAttributeString("TargetFile", TargetFile ?? string.Empty);
				w.WriteAttributeString("TargetEmail", TargetEmail ?? string.Empty);
				foreach (IKDFEmployee e in m_Employees)
				{
					// Employees without an identifier are skipped, so the XML can list fewer
					// employees than the list holds.
					if (e == null || e.Identifier == null)
						continue;
					w.WriteStartElement("Employee");
					w.WriteAttributeString("Id", XmlConvert.ToString(e.Identifier.IntId));
					w.WriteAttributeString("Guid", e.Identifier.GuidId.ToString());
					w.WriteEndElement();
				}
				foreach (KeyValuePair<string, object> p in m_Parameters)
				{
					w.WriteStartElement("Parameter");
					w.WriteAttributeString("Name", p.Key);
					// A null value gives a Parameter element with only a Name, with no Type and no
					// text.
					if (p.Value != null)
					{
						w.WriteAttributeString("Type", p.Value.GetType().FullName);
						// DateTime values use the same format as the attributes; any other value
						// uses its invariant string, e.g. 1.5 gives "1.5" with Type
						// "System.Double".
						w.WriteString(p.Value is DateTime ? XmlConvert.ToString((DateTime)p.Value, "yyyy-MM-ddTHH:mm:ss")
							: Convert.ToString(p.Value, CultureInfo.InvariantCulture));
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			return sw.ToString();
		}
	}
}
