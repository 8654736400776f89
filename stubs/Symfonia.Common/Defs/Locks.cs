// Stand-in for the host platform's locks (Symfonia.Common): a state object that also serves as a lock target.
using System;
using System.Threading;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Stan chroniony monitorem samego obiektu.
	/// </summary>
	public class ObjectLock<T>
	{
		private T m_State;

		public ObjectLock(T state)
		{
			m_State = state;
		}

		public T State
		{
			get { lock (this) return m_State; }
			set { lock (this) m_State = value; }
		}
	}

	public class BoolLock : ObjectLock<bool>
	{
		public BoolLock(bool state) : base(state) { }

		public BoolLock() : base(false) { }

		public static implicit operator bool(BoolLock l)
		{
			return l != null && l.State;
		}
	}

	/// <summary>
	/// Blokada monitora zwalniana przez Dispose; pusta, gdy nie została założona.
	/// </summary>
	public sealed class MonitorLock : IDisposable
	{
		private object m_Target;

		public MonitorLock(object target)
		{
			if (target != null)
				Monitor.Enter(target);
			m_Target = target;
		}

		public void Dispose()
		{
			object t = Interlocked.Exchange(ref m_Target, null);
			if (t != null)
				Monitor.Exit(t);
		}
	}
}
