// Stand-in for the host platform's user list (Symfonia.Common): users of the platform's cmn.users table in the company database.
using System;
using System.Collections.Generic;
using Npgsql;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;

namespace Symfonia.Common.Users
{
	public interface IUser
	{
		IIdentifier Id { get; }
		string Login { get; }
		string Name { get; }
		bool Active { get; }
	}

	public class CUser : IUser
	{
		public CUser(IIdentifier id, string login, string name, bool active)
		{
			Id = id;
			Login = login;
			Name = name;
			Active = active;
		}

		public IIdentifier Id { get; }
		public string Login { get; }
		public string Name { get; }
		public bool Active { get; }

		public override string ToString()
		{
			return Login;
		}
	}

	/// <summary>
	/// Wybór użytkowników z tabeli cmn.users bazy podłączonej firmy.
	/// </summary>
	public class CUsersFilter
	{
		/// <summary>
		/// Wszyscy użytkownicy, w kolejności loginów.
		/// </summary>
		public IResult All(out IList<IUser> users)
		{
			CResult res = CResult.New("FUsers.Filter.All");
			users = new List<IUser>();
			try
			{
				if (!DALFRegistration.IsConnected)
					return res.Add(new SCTException("Baza firmy nie jest podłączona."));
				using (var c = new NpgsqlConnection(DALFRegistration.ConnectionString))
				{
					c.Open();
					using (var cmd = new NpgsqlCommand("select id, guid, login, name, active from cmn.users order by login", c))
					using (var r = cmd.ExecuteReader())
						while (r.Read())
							users.Add(new CUser(new CIdentifier(r.GetInt32(0), r.GetGuid(1)), r.GetString(2), r.IsDBNull(3) ? null : r.GetString(3), r.GetBoolean(4)));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}
	}

	public static class FUsers
	{
		public static CUsersFilter Filter { get; } = new CUsersFilter();
	}
}
