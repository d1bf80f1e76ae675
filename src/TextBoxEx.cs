using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorronix
{
	public class TextBoxEx : TextBox
	{
		private const int WM_PAINT = 0x000F;

		public delegate void OwnerDrawEventHandler(TextBoxEx sender, Graphics g, Rectangle bounds);
		public event OwnerDrawEventHandler OwnerDraw;

		public string Placeholder { get; set; }

		// What is drawn over the box may depend on the focus.
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// Drawn over the box once it has painted itself.
			if (m.Msg == WM_PAINT)
			{
				using (var g = CreateGraphics())
				{
					OwnerDraw?.Invoke(this, g, ClientRectangle);
				}
			}
		}
	}
}
