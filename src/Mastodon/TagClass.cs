/*
 * Holds a tag's name and url as two plain public fields.
 */
namespace Lorronix.Mastodon
{
	public class TagClass
	{
		public string name;
		public string url;
	}
}
