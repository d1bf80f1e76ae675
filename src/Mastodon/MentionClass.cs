/*
 * A mentioned account; unique_acct adds the url's host to a bare acct.
 */
namespace Lorronix.Mastodon
{
	public class MentionClass
	{
		public string acct;
		public string url;

		public string unique_acct => AccountClass.UniqueAcct(acct, url);
	}
}
