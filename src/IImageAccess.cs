/*
 * Lets a view get a picture by its URL.
 */
using System.Drawing;

namespace Lorronix
{
	public interface IImageAccess
	{
		Image GetCachedImage(string url);
	}
}
