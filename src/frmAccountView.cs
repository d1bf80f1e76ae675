/*
 * Fills a read-only profile window from one account: an "@"-prefixed title and handle, the cached
 * avatar, a plain-text name and note, and three labelled counts.
 */
using System;
using System.Windows.Forms;
using Lorronix.Mastodon;

namespace Lorronix
{
	public partial class frmAccountView : Form
	{
		public frmAccountView(IImageAccess iAccess, AccountClass account, ControlInstanceView view, bool isMyAccount)
		{
			InitializeComponent();
			Text = "@" + account.unique_acct;
			picAvatar.Image = iAccess.GetCachedImage(account.avatar_static);
			lblName.Text = ControlInstanceView.PlainString(account.display_name_fix);
			lblAcct.Text = "@" + account.unique_acct;
			// The text box breaks lines only at CRLF, so the plain note's LF endings are widened.
			txtNote.Text = ControlInstanceView.PlainStringMultiline(account.note).Replace("\n", "\r\n");
			lblStatuses.Text = string.Format("トゥート {0}", account.statuses_count);
			lblFollowing.Text = string.Format("フォロー {0}", account.following_count);
			lblFollowers.Text = string.Format("フォロワー {0}", account.followers_count);
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
