/*
 * An uploaded file; MediaPost returns it, and Posting sends its id.
 */
namespace Lorronix.Mastodon
{
	public class MediaAttachmentsClass
	{
		public long id;
		public string type;
		public string url;
		public string text_url;
	}
}
