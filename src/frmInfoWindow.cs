/*
 * A borderless topmost notice set 8 pixels inside the main window's bottom-right corner; loading
 * starts a five-second timer that closes it, and any click on it closes it sooner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorronix
{
	public partial class frmInfoWindow : Form
	{
		public frmInfoWindow(frmPaopaoMain main, Image img)
		{
			InitializeComponent();
			picAvatar.Image = img;
			// Bottom-right corner of the main window.
			Location = new Point(main.Right - Width - 8, main.Bottom - Height - 8);
		}

		private void frmInfoWindow_Load(object sender, EventArgs e)
		{
			timClose.Start();
		}

		private void timClose_Tick(object sender, EventArgs e)
		{
			timClose.Stop();
			Close();
		}

		private void frmInfoWindow_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
