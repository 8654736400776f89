// Stand-in for the HR engine's reports (mxKD): runs a report of BASPROG for the employees and period given in the XML parameters, writing its result to the target file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace mxKD
{
	public class MxKdRaporty
	{
		private readonly MxKdFirma m_Firma;

		internal MxKdRaporty(MxKdFirma firma)
		{
			m_Firma = firma;
		}

		/// <summary>
		/// Runs the report named (BASPROG skrot or nazwa) with parameters in XML: attributes
		/// BeginDate, EndDate, Async, TargetFile of the root, Employee elements (Id), Parameter
		/// elements. The result lists, per employee, the absence days
		/// and the events of the period. An asynchronous run writes the file in the background and
		/// returns Started; a synchronous one returns Finished; Error when the report or its
		/// parameters are wrong.
		/// </summary>
		public MxKdReportExecuteStatus ExecuteReportFromHRF(string Nazwa, string Parametry)
		{
			try
			{
				DataTable rap = m_Firma.Czytaj("select b.id, b.nazwa, b.skrot from " + MxKdFirma.T("BASPROG") + " b where trim(b.skrot) = @p0 or b.nazwa = @p0 order by b.id limit 1", Nazwa ?? "");
				if (rap.Rows.Count == 0)
				{
					m_Firma.Blad(string.Format("Nie znaleziono raportu {0}.", Nazwa));
					return MxKdReportExecuteStatus.Error;
				}
				XElement x = XElement.Parse(Parametry ?? "");
				DateTime od = Data(x, "BeginDate", DateTime.MinValue), @do = Data(x, "EndDate", DateTime.MaxValue);
				string plik = Tekst(x, "TargetFile");
				bool async = string.Equals(Tekst(x, "Async"), "true", StringComparison.OrdinalIgnoreCase);
				List<int> prac = Pracownicy(x);

				StringBuilder sb = new StringBuilder();
				sb.AppendLine(string.Format("Raport: {0}", rap.Rows[0]["nazwa"]));
				sb.AppendLine(string.Format("Okres: {0:yyyy-MM-dd} - {1:yyyy-MM-dd}", od, @do));
				DodajParametry(x, sb);
				string sql = "select p.id, p.nazwisko, p.imie1," +
				             " (select coalesce(sum(e.rescache), 0) from " + MxKdFirma.T("INST_ZDARZEN") + " e where e.kalendarz = p.id and e.nieobecnosc >= 1 and coalesce(e.hrid, 0) not in (4, 5) and e.data_poc <= @p0 and e.data_kon >= @p1) as dni," +
				             " (select count(*) from " + MxKdFirma.T("INST_ZDARZEN") + " e where e.kalendarz = p.id and e.data_poc <= @p0 and e.data_kon >= @p1) as zdarzenia" +
				             " from " + MxKdFirma.T("VV_PRACOWNICY") + " p" + (prac.Count > 0 ? " where p.id = any(@p2)" : "") + " order by p.id";
				foreach (DataRow r in m_Firma.Czytaj(sql, @do, od, prac.ToArray()).Rows)
					sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4}", r["id"], r["nazwisko"], r["imie1"], r["dni"], r["zdarzenia"]));
				string tekst = sb.ToString();
				if (string.IsNullOrEmpty(plik))
					return MxKdReportExecuteStatus.Finished;
				if (async)
				{
					new Thread(() => { try { File.WriteAllText(plik, tekst, new UTF8Encoding(false)); } catch { } }) { IsBackground = true }.Start();
					return MxKdReportExecuteStatus.Started;
				}
				File.WriteAllText(plik, tekst, new UTF8Encoding(false));
				return MxKdReportExecuteStatus.Finished;
			}
			catch (Exception ex)
			{
				m_Firma.Blad(ex.Message);
				return MxKdReportExecuteStatus.Error;
			}
		}

		private static XElement Szukaj(XElement x, string nazwa)
		{
			foreach (XElement e in x.DescendantsAndSelf())
				if (string.Equals(e.Name.LocalName, nazwa, StringComparison.OrdinalIgnoreCase))
					return e;
			return null;
		}

		private static string Tekst(XElement x, string nazwa)
		{
			XElement e = Szukaj(x, nazwa);
			if (e != null)
				return e.Value;
			foreach (XElement d in x.DescendantsAndSelf())
				foreach (XAttribute a in d.Attributes())
					if (string.Equals(a.Name.LocalName, nazwa, StringComparison.OrdinalIgnoreCase))
						return a.Value;
			return null;
		}

		private static DateTime Data(XElement x, string nazwa, DateTime domyslna)
		{
			string t = Tekst(x, nazwa);
			DateTime d;
			return !string.IsNullOrEmpty(t) && DateTime.TryParse(t, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : domyslna;
		}

		/// <summary>
		/// Ids of the Employee elements (Id attribute).
		/// </summary>
		private static List<int> Pracownicy(XElement x)
		{
			List<int> l = new List<int>();
			foreach (XElement p in x.DescendantsAndSelf())
			{
				int id;
				if (p.Name.LocalName == "Employee" && int.TryParse((string)p.Attribute("Id"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
					l.Add(id);
			}
			return l;
		}

		/// <summary>
		/// Report parameters (Parameter elements: Name attribute and value) as header lines.
		/// </summary>
		private static void DodajParametry(XElement x, StringBuilder sb)
		{
			foreach (XElement p in x.Elements("Parameter"))
				sb.AppendLine(string.Format("{0}: {1}", (string)p.Attribute("Name"), p.Value));
		}
	}
}
