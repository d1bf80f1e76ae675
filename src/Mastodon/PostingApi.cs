/*
 * Sends the write calls of the Mastodon REST API, each through a connection of its own built from
 * the AuthenticateClass. Each call returns the object the server answers with, or the fresh empty
 * object passed as the failure value. Media is uploaded first with MediaPost, and the returned ids
 * then go to Posting.
 */
using RestSharp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	/// <summary>The calls that change the server: toots, favourites, boosts, deletion and uploads.</summary>
	public static class PostingApi
	{
		/// <summary>
		/// The @ only escapes keywords, so ToString gives "public" and "private", the values the
		/// API expects.
		/// </summary>
		public enum ePostVisiblity
		{
			@public,
			unlisted,
			@private,
			direct,
		}

		public static StatusClass PostFavouriting(AuthenticateClass auth, long id) => PostAction(auth, id, "favourite");

		public static StatusClass PostUnfavouriting(AuthenticateClass auth, long id) => PostAction(auth, id, "unfavourite");

		public static StatusClass PostReblogging(AuthenticateClass auth, long id) => PostAction(auth, id, "reblog");

		public static StatusClass PostUnreblogging(AuthenticateClass auth, long id) => PostAction(auth, id, "unreblog");

		static StatusClass PostAction(AuthenticateClass auth, long id, string action)
			=> HttpConnectionClass.Execute(auth, new RestRequest($"api/v1/statuses/{id}/{action}", Method.POST), new StatusClass());

		public static void DeletePost(AuthenticateClass auth, long id)
		{
			HttpConnectionClass.Execute<object>(auth, new RestRequest($"api/v1/statuses/{id}", Method.DELETE), null);
		}

		/// <summary>Uploads a file to attach; its id goes with the toot.</summary>
		public static MediaAttachmentsClass MediaPost(AuthenticateClass auth, string fname)
			=> HttpConnectionClass.Execute(auth, new RestRequest("api/v1/media", Method.POST).AddFile("file", fname), new MediaAttachmentsClass());

		public static StatusClass Posting(AuthenticateClass auth, string status, long in_reply_to_id, ePostVisiblity visibility, long[] media_ids)
		{
			var request = new RestRequest("api/v1/statuses", Method.POST)
				.AddParameter("status", status)
				.AddParameter("visibility", visibility.ToString());
			// An id of zero or less means no reply, so the parameter is left out.
			if (in_reply_to_id > 0)
				request.AddParameter("in_reply_to_id", in_reply_to_id);
			// Null sends no media. Each id goes as a separate media_ids[] parameter, the array
			// form the server reads.
			foreach (long id in media_ids ?? new long[0])
				request.AddParameter("media_ids[]", id);
			return HttpConnectionClass.Execute(auth, request, new StatusClass());
		}
	}
}
