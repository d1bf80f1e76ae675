using System;

using Newtonsoft.Json;

using RestSharp;

namespace StreamingClass
{
	/// <summary>The signed-in client that the calls to one server go through.</summary>
	public class HttpConnectionClass : IDisposable
	{
		public AuthenticateClass auth { get; private set; }

		RestClient client;

		public HttpConnectionClass(AuthenticateClass auth)
		{
			this.auth = auth;
			Reopen();
		}

		public void Reopen()
		{
			client = new RestClient(auth.BaseUrl);
			if (!string.IsNullOrEmpty(auth.token))
				client.AddDefaultHeader("Authorization", "Bearer " + auth.token);
		}

		public void Close()
		{
			client = null;
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>Sends the request and reads the JSON answer; a refused or failed request gives <paramref name="failed"/>.</summary>
		public T Execute<T>(IRestRequest request, T failed)
		{
			try
			{
				IRestResponse response = client.Execute(request);
				if (response.ResponseStatus != ResponseStatus.Completed || (int)response.StatusCode >= 300)
					return failed;
				return JsonConvert.DeserializeObject<T>(response.Content) ?? failed;
			}
			catch (Exception)
			{
				return failed;
			}
		}

		/// <summary>One request through a connection of its own, for the calls that take an AuthenticateClass.</summary>
		public static T Execute<T>(AuthenticateClass auth, IRestRequest request, T failed)
		{
			using (var connection = new HttpConnectionClass(auth))
				return connection.Execute(request, failed);
		}
	}
}
