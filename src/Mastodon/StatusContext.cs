namespace Lorronix.Mastodon
{
	/// <summary>The toots before and after one toot of a conversation.</summary>
	public class StatusContext
	{
		public StatusClass[] ancestors = new StatusClass[0];
		public StatusClass[] descendants = new StatusClass[0];
	}
}
