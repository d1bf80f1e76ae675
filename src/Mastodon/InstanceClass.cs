using RestSharp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	/// <summary>What the server announces of itself: where its streams are.</summary>
	public class InstanceClass
	{
		public UrlsClass urls;

		public class UrlsClass
		{
			public string streaming_api;
		}

		public static InstanceClass GetInstance(AuthenticateClass auth)
			=> HttpConnectionClass.Execute(auth, new RestRequest("api/v1/instance"), new InstanceClass());
	}
}
