using System.Windows.Forms;

namespace Lorronix
{
	public class TabControlEx : TabControl
	{
		public TabControlEx()
		{
			// The owner draws each tab through DrawItem.
			DrawMode = TabDrawMode.OwnerDrawFixed;
		}
	}
}
