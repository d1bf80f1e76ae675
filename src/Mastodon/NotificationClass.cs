using System;

namespace Lorronix.Mastodon
{
	public class NotificationClass
	{
		/// <summary>mention, reblog, favourite or follow.</summary>
		public string type;
		public DateTime created_at;
		public AccountClass account;
		public StatusClass status;
	}
}
