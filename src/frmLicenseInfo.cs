/*
 * Shows license bytes as ASCII text, folding CRLF to LF first so that every line break, bare or
 * not, ends up as exactly one CRLF.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Lorronix
{
	public partial class frmLicenseInfo : Form
	{
		public frmLicenseInfo(byte[] text)
		{
			InitializeComponent();
			txtLicense.Text = Encoding.ASCII.GetString(text).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
