// Stand-in for the host platform's data-state and copy/read contracts (Symfonia.Common): DataState, ICopyFrom, IDRInterpreter, DREnumerable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Symfonia.Common.Defs
{
	/// <summary>
	/// Stan obiektu danych względem bazy.
	/// </summary>
	[Flags]
	public enum DataState
	{
		NoChange = 0,
		Loaded = NoChange,
		CurrentState = NoChange,
		New = 1,
		Inserted = New,
		Modified = 2,
		Updated = Modified,
		Deleted = 4
	}

	public interface IDataState
	{
		DataState DataState { get; set; }
	}

	public interface ICopyFrom
	{
		void CopyFrom(object source);
	}

	/// <summary>
	/// Obiekt odczytujący się z bieżącego wiersza readera; columns to słownik kluczy prefiksów kolumn.
	/// </summary>
	public interface IDRInterpreter
	{
		bool Read(DbDataReader dbReader, Dictionary<string, string> columns);
	}

	/// <summary>
	/// Wylicza obiekty T czytane kolejno z wierszy readera; Dispose zamyka reader.
	/// Czytać można raz, bo reader idzie tylko do przodu.
	/// </summary>
	public class DREnumerable<T> : IEnumerable<T>, IDisposable where T : IDRInterpreter, new()
	{
		private DbDataReader m_Reader;
		private readonly Dictionary<string, string> m_Columns;

		public DREnumerable(IDataReader reader) : this(reader, null) { }

		public DREnumerable(IDataReader reader, Dictionary<string, string> columns)
		{
			m_Reader = (DbDataReader)reader;
			m_Columns = columns ?? new Dictionary<string, string>();
		}

		public DbDataReader DataReader => m_Reader;

		public IEnumerator<T> GetEnumerator()
		{
			if (m_Reader == null || m_Reader.IsClosed)
				yield break;
			try
			{
				while (m_Reader.Read())
				{
					T item = new T();
					if (item.Read(m_Reader, m_Columns))
						yield return item;
				}
			}
			finally
			{
				Dispose();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			DbDataReader r = m_Reader;
			m_Reader = null;
			r?.Dispose();
		}
	}

	/// <summary>
	/// Rodzaj zmiany danych przekazywanej w powiadomieniu.
	/// </summary>
	[Serializable]
	public enum DataChangeType
	{
		DataChanged,
		dctInsert,
		dctUpdate,
		dctDelete,
		Added = dctInsert,
		Modified = dctUpdate,
		Removed = dctDelete
	}

	/// <summary>
	/// Informacja o źródle zmiany zgłoszonej zdalnie.
	/// </summary>
	[Serializable]
	public class RemoteNotificationInformation
	{
		public RemoteNotificationInformation(string sessionId)
		{
			SessionId = sessionId;
			Time = DateTime.Now;
		}

		public string SessionId { get; }
		public DateTime Time { get; }
	}

	/// <summary>
	/// Zmiana danych obiektu o podanym identyfikatorze.
	/// </summary>
	[Serializable]
	public class DataChangedEventArgs : EventArgs
	{
		public DataChangedEventArgs(IIdentifier id, DataChangeType changeType, RemoteNotificationInformation remoteNotification)
		{
			Id = id;
			ChangeType = changeType;
			RemoteNotification = remoteNotification;
		}

		public DataChangedEventArgs(DataChangedEventArgs args)
			: this(args?.Id, args?.ChangeType ?? DataChangeType.DataChanged, args?.RemoteNotification)
		{
		}

		public IIdentifier Id { get; }
		public DataChangeType ChangeType { get; }
		public RemoteNotificationInformation RemoteNotification { get; }
	}
}
