/*
 * Holds one streaming request open on a background thread and turns its server-sent event lines
 * into calls on an IStreamEvent. Read reports Connecting, then Connected once the response
 * arrives. It then pairs each data: line with the latest event: name and passes both to Dispatch.
 * Cancel sets the flag and aborts under a lock that Read also takes before creating the request,
 * so a cancel is not lost. Every callback runs on the background thread.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using Lorronix.Mastodon;

using Newtonsoft.Json;

namespace StreamingClass
{
	/// <summary>Reads one of the server's event streams (server-sent events) on a background thread.</summary>
	public class HttpStreamConnectionClass : IDisposable
	{
		public enum eStartType
		{
			Connecting,
			Connected,
		}

		public interface IStreamEvent
		{
			void OnStart(eStartType type);
			void OnClosed(Exception e);
			void OnNotification(NotificationClass n);
			void OnDeleted(long id);
			void OnUpdate(StatusClass status);
		}

		HttpWebRequest request;
		/// <summary>
		/// Volatile because Cancel writes it from another thread and Read checks it after the loop.
		/// </summary>
		volatile bool canceled;

		public void StreamingHome(HttpConnectionClass connection, IStreamEvent iEvent)
			=> Start(connection.auth, "api/v1/streaming/user", iEvent);

		public void StreamingLocal(HttpConnectionClass connection, IStreamEvent iEvent)
			=> Start(connection.auth, "api/v1/streaming/public/local", iEvent);

		public void StreamingPublic(HttpConnectionClass connection, IStreamEvent iEvent)
			=> Start(connection.auth, "api/v1/streaming/public", iEvent);

		void Start(AuthenticateClass auth, string path, IStreamEvent iEvent)
		{
			var thread = new Thread(() => Read(auth, path, iEvent));
			// A background thread, so an open stream does not keep the process alive at exit.
			thread.IsBackground = true;
			thread.Start();
		}

		void Read(AuthenticateClass auth, string path, IStreamEvent iEvent)
		{
			Exception error = null;
			try
			{
				iEvent.OnStart(eStartType.Connecting);
				// The stream lives at the address the instance announces, ws(s) read as http(s).
				string baseUrl = "http" + auth.instance.urls.streaming_api.Substring(2);
				lock (this)
				{
					// Cancelled before the request existed: Cancel() had nothing to abort.
					if (canceled) return;
					request = (HttpWebRequest)WebRequest.Create($"{baseUrl.TrimEnd('/')}/{path}");
				}
				request.Headers.Add("Authorization", "Bearer " + auth.token);
				// The stream stays open with long gaps between events, so no timeout applies.
				request.Timeout = Timeout.Infinite;
				request.ReadWriteTimeout = Timeout.Infinite;
				// A group of its own, so that a held stream takes no connection from the other calls.
				request.ConnectionGroupName = "stream" + GetHashCode();
				using (var response = request.GetResponse())
				using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					iEvent.OnStart(eStartType.Connected);
					string eventName = null;
					string line;
					// ReadLine gives null when the server ends the stream, and OnClosed then gets
					// a null error. Blank lines and other lines are skipped, and an event name
					// holds until the next event: line.
					while ((line = reader.ReadLine()) != null)
					{
						if (line.StartsWith("event:"))
							eventName = line.Substring(6).Trim();
						else if (line.StartsWith("data:"))
							Dispatch(iEvent, eventName, line.Substring(5).Trim());
					}
				}
			}
			catch (Exception e)
			{
				error = e;
			}
			// Abort makes GetResponse or ReadLine throw; this check keeps that cancel from being
			// reported as a close.
			if (!canceled) iEvent.OnClosed(error);
		}

		static void Dispatch(IStreamEvent iEvent, string eventName, string data)
		{
			// Unknown or missing event names are ignored.
			switch (eventName)
			{
			case "update": iEvent.OnUpdate(JsonConvert.DeserializeObject<StatusClass>(data)); break;
			// A delete carries only the bare toot id.
			case "delete": iEvent.OnDeleted(long.Parse(data)); break;
			case "notification": iEvent.OnNotification(JsonConvert.DeserializeObject<NotificationClass>(data)); break;
			}
		}

		public void Cancel()
		{
			lock (this)
			{
				canceled = true;
				// Null when Read has not yet created the request; Read then sees the flag under
				// the lock and returns.
				request?.Abort();
			}
		}

		public void Dispose()
		{
			Cancel();
		}
	}
}
