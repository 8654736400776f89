using System;
using Cyvetro.Kadry.KDFAppServices;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices.Example
{
	/// <summary>
	/// Calls the library the way a caller does: enter the instance, open the firm on the configured
	/// database, exit the instance, printing each result.
	/// </summary>
	internal static class Program
	{
		private static string Env(string name, string dflt)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? dflt : value;
		}

		private static void Print(string step, IResult res)
		{
			Console.WriteLine(step + ": " + (res.Success ? "OK" : "BŁĄD"));
			foreach (Exception ex in res.Errors)
				Console.WriteLine("  błąd: " + ex.Message);
			foreach (Exception ex in res.Warnings)
				Console.WriteLine("  ostrzeżenie: " + ex.Message);
		}

		private static int Main()
		{
			IResult res = FKDFAppServices.EnterInstance("Przykład", "KDFExample", "KDFExample", false, true);
			Print("EnterInstance", res);
			if (res.Error)
				return 1;
			Print("OpenFirm", FKDFAppServices.OpenFirm(Env("PGHOST", "localhost"), Env("PGDATABASE", "kdf"), "admin", "admin", false));
			Console.WriteLine("IsFirmOpened: " + FKDFAppServices.IsFirmOpened());
			if (FKDFAppServices.IsFirmOpened())
				Print("CloseFirm", FKDFAppServices.CloseFirm());
			res = FKDFAppServices.ExitInstance();
			Print("ExitInstance", res);
			return res.Success ? 0 : 1;
		}
	}
}
