// Stand-in for the host platform's performance counters (Symfonia.Common): counts and times of named operations, in memory.
using System;
using System.Collections.Generic;

namespace Symfonia.Common.Defs
{
	public delegate IResult RegisterCountersEventHandler();

	/// <summary>
	/// Licznik operacji: liczba próbek i łączny czas.
	/// </summary>
	public class OperationCounter
	{
		public string Name { get; internal set; }
		public long Count { get; internal set; }
		public TimeSpan Total { get; internal set; }
	}

	public static class FPerformanceCounters
	{
		private static readonly Dictionary<string, OperationCounter> s_Counters = new Dictionary<string, OperationCounter>();
		private static int s_Initialized;

		/// <summary>
		/// Zgłaszane przy Initialize, by moduły zarejestrowały swoje operacje.
		/// </summary>
		public static event RegisterCountersEventHandler RegisterCountersEvent;

		/// <summary>
		/// Liczy wywołania; przy pierwszym prosi subskrybentów o rejestrację operacji.
		/// </summary>
		public static CResult Initialize()
		{
			CResult res = CResult.New("FPerformanceCounters.Initialize");
			lock (s_Counters)
			{
				if (s_Initialized++ > 0)
					return res;
			}
			RegisterCountersEventHandler h = RegisterCountersEvent;
			if (h != null)
				foreach (RegisterCountersEventHandler d in h.GetInvocationList())
					res.Check(d());
			return res;
		}

		public static CResult Deinitialize()
		{
			CResult res = CResult.New("FPerformanceCounters.Deinitialize");
			lock (s_Counters)
			{
				if (s_Initialized > 0)
					s_Initialized--;
			}
			return res;
		}

		public static IResult RegisterOperation(string name)
		{
			CResult res = SCTParamsValidator.Validate("FPerformanceCounters.RegisterOperation", new CParamValidator("name", name, !string.IsNullOrEmpty(name)));
			if (!res)
				return res;
			lock (s_Counters)
			{
				if (!s_Counters.ContainsKey(name))
					s_Counters[name] = new OperationCounter { Name = name };
			}
			return res;
		}

		/// <summary>
		/// Dodaje próbkę operacji trwającej od start do teraz; nieznaną operację rejestruje.
		/// </summary>
		public static IResult SampleOperation(string name, DateTime start)
		{
			CResult res = SCTParamsValidator.Validate("FPerformanceCounters.SampleOperation", new CParamValidator("name", name, !string.IsNullOrEmpty(name)));
			if (!res)
				return res;
			lock (s_Counters)
			{
				OperationCounter c;
				if (!s_Counters.TryGetValue(name, out c))
					s_Counters[name] = c = new OperationCounter { Name = name };
				c.Count++;
				c.Total += DateTime.Now - start;
			}
			return res;
		}
	}
}
