using Lorronix.Mastodon;

namespace StreamingClass
{
	/// <summary>Which server the program talks to, as whom, and what the server announced of itself.</summary>
	public class AuthenticateClass
	{
		public string server;
		public string token;
		public InstanceClass instance;

		/// <summary>https:// and the server name; a name written with its scheme is used as written.</summary>
		public string BaseUrl => server.Contains("://") ? server : "https://" + server;
	}
}
