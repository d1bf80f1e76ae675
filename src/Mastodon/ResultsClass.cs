using RestSharp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	/// <summary>What a search found on one server.</summary>
	public class ResultsClass
	{
		public AccountClass[] accounts = new AccountClass[0];
		public StatusClass[] statuses = new StatusClass[0];
		public string[] hashtags = new string[0];

		/// <summary>Searches accounts, tags and toots; isLocal keeps the server from looking up other servers.</summary>
		public static ResultsClass GetSearch(HttpConnectionClass connection, string q, bool isLocal)
		{
			var request = new RestRequest("api/v1/search")
				.AddParameter("q", q)
				.AddParameter("resolve", isLocal ? "false" : "true");
			return connection.Execute(request, new ResultsClass());
		}
	}
}
