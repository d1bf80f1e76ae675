/*
 * Holds one toot as the server's JSON gives it, and fetches lists of toots. The fields keep the
 * API's names so Newtonsoft.Json fills them directly; favorites_count is mapped by its attribute.
 * The arrays and strings start empty, so a toot missing them reads without null checks. The
 * timeline calls use the caller's connection and give an empty array on failure. GetTag opens its
 * own connection with no token.
 */
using System;
using System.Windows.Forms;

using Newtonsoft.Json;

using RestSharp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	public class StatusClass
	{
		public long id;
		public string uri;
		public string url;
		public AccountClass account;
		/// <summary>
		/// Null when the JSON gives no value, as for a toot that answers nothing.
		/// </summary>
		public long? in_reply_to_id;
		public long? in_reply_to_account_id;
		public StatusClass reblog;
		public string content = string.Empty;
		public DateTime created_at;
		public string reblogs_count;
		[JsonProperty("favourites_count")]
		public string favorites_count;
		/// <summary>
		/// Three states: null when the JSON gives no value.
		/// </summary>
		public bool? reblogged;
		public bool? favourited;
		public bool? sensitive;
		public string spoiler_text = string.Empty;
		public MediaAttachmentsClass[] media_attachments = new MediaAttachmentsClass[0];
		public MentionClass[] mentions = new MentionClass[0];
		public TagClass[] tags = new TagClass[0];
		public ApplicationClass application;

		/// <summary>What a failed call gives.</summary>
		public bool IsEmpty => uri == null;

		/// <summary>The boosted toot for a boost, else the toot itself.</summary>
		public StatusClass targetStatus => reblog ?? this;

		public string CreateAtRelativeTime
		{
			get
			{
				// Both times are in UTC before subtracting, and each unit is cut down by the int
				// cast. For example, 30 s gives 30秒前, 90 s gives 1分前 and 25 h gives 1日前.
				TimeSpan span = DateTime.UtcNow - created_at.ToUniversalTime();
				if (span.TotalMinutes < 1) return $"{(int)span.TotalSeconds}秒前";
				if (span.TotalHours < 1) return $"{(int)span.TotalMinutes}分前";
				if (span.TotalDays < 1) return $"{(int)span.TotalHours}時間前";
				return $"{(int)span.TotalDays}日前";
			}
		}

		/// <summary>Puts the toot's plain text and its URL on the clipboard.</summary>
		public static void ToClipboard(StatusClass status)
		{
			// CRLF puts the URL on its own line.
			Clipboard.SetText($"{ControlInstanceView.PlainStringMultiline(status.content)}\r\n{status.url}");
		}

		public static StatusClass[] GetTimeline(HttpConnectionClass connection)
			=> GetList(connection, new RestRequest("api/v1/timelines/home"));

		public static StatusClass[] GetPublicLocalTimeline(HttpConnectionClass connection)
			=> GetList(connection, new RestRequest("api/v1/timelines/public").AddParameter("local", "true"));

		public static StatusClass[] GetPublicTimeline(HttpConnectionClass connection)
			=> GetList(connection, new RestRequest("api/v1/timelines/public"));

		public static StatusClass[] GetFavourites(HttpConnectionClass connection)
			=> GetList(connection, new RestRequest("api/v1/favourites"));

		/// <summary>The tag's timeline, which the server shows without signing in.</summary>
		public static StatusClass[] GetTag(string server, string tag)
			=> HttpConnectionClass.Execute(new AuthenticateClass() { server = server }, new RestRequest("api/v1/timelines/tag/{tag}").AddUrlSegment("tag", tag), new StatusClass[0]);

		public static StatusContext GetStatusContext(HttpConnectionClass connection, long id)
			=> connection.Execute(new RestRequest($"api/v1/statuses/{id}/context"), new StatusContext());

		/// <summary>
		/// The empty array is the failure value, so a failed fetch reads as no toots.
		/// </summary>
		static StatusClass[] GetList(HttpConnectionClass connection, IRestRequest request)
			=> connection.Execute(request, new StatusClass[0]);
	}
}
