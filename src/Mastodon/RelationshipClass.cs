/*
 * Follows, unfollows, mutes or blocks an account, each by a POST to accounts/{id}/{action}; the
 * answer fills a RelationshipClass.
 */
using RestSharp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	/// <summary>How the signed-in account stands to another; a failed call leaves every flag false.</summary>
	public class RelationshipClass
	{
		public bool following;
		public bool muting;
		public bool blocking;

		public static RelationshipClass PostFollow(HttpConnectionClass connection, long id) => Post(connection, id, "follow");

		public static RelationshipClass PostUnfollow(HttpConnectionClass connection, long id) => Post(connection, id, "unfollow");

		public static RelationshipClass PostMute(HttpConnectionClass connection, long id) => Post(connection, id, "mute");

		public static RelationshipClass PostBlock(HttpConnectionClass connection, long id) => Post(connection, id, "block");

		/// <summary>
		/// Unlike PostingApi, these calls go through the caller's open connection and its token
		/// rather than opening one per call.
		/// </summary>
		static RelationshipClass Post(HttpConnectionClass connection, long id, string action)
			=> connection.Execute(new RestRequest($"api/v1/accounts/{id}/{action}", Method.POST), new RelationshipClass());
	}
}
