namespace Lorronix.Mastodon
{
	/// <summary>The app a toot was posted from.</summary>
	public class ApplicationClass
	{
		public string name;
		public string website;
	}
}
