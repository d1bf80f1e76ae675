using System;

using RestSharp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	public class AccountClass
	{
		public long id;
		public string username;
		public string acct;
		public string display_name;
		public bool locked;
		public string note;
		public string url;
		public string avatar_static;
		public int followers_count;
		public int following_count;
		public int statuses_count;

		/// <summary>user@host, also for the accounts of the server itself.</summary>
		public string unique_acct => UniqueAcct(acct, url);

		public string display_name_fix => string.IsNullOrEmpty(display_name) ? username : display_name;

		internal static string UniqueAcct(string acct, string url)
			=> acct.Contains("@") ? acct : $"{acct}@{new Uri(url).Host}";

		/// <summary>The signed-in account; a refused or failed request gives an account whose acct is null.</summary>
		public static AccountClass verify(HttpConnectionClass connection)
			=> connection.Execute(new RestRequest("api/v1/accounts/verify_credentials"), new AccountClass());
	}
}
