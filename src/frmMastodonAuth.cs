/*
 * Signs in to a Mastodon server when OK is clicked: after checking that all three fields are
 * filled, it registers the program as an app, trades the e-mail and password for an access token
 * using that app's client id and secret, and writes server and token, encrypted, into the Pref
 * given to the constructor before closing with an OK result.
 */
using System;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;

using RestSharp;

using StreamingClass;

namespace Lorronix
{
	public partial class frmMastodonAuth : Form
	{
		/// <summary>The sign-in kept in the settings, both values encrypted.</summary>
		[Serializable]
		public class Pref
		{
			public string server_name;
			public string access_token;
		}

		/// <summary>
		/// The caller's object, written only after a token is obtained, so a cancelled or failed
		/// sign-in leaves it as it was.
		/// </summary>
		private Pref pref;

		public frmMastodonAuth(Pref pref)
		{
			InitializeComponent();
			this.pref = pref;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			string server = txtServer.Text.Trim();
			string mail = txtMail.Text.Trim();
			// Server and mail must be non-blank after trimming, while the password is checked and
			// sent exactly as typed.
			if (server.Length == 0 || mail.Length == 0 || txtPassword.Text.Length == 0)
			{
				MessageBox.Show(this, "サーバ名、メールアドレス、パスワードを入力してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			Cursor = Cursors.WaitCursor;
			string token;
			using (var connection = new HttpConnectionClass(new AuthenticateClass() { server = server }))
			{
				// The program registers itself, then signs in with the e-mail and password.
				var app = connection.Execute(new RestRequest("api/v1/apps", Method.POST)
					.AddParameter("client_name", Application.ProductName)
					.AddParameter("redirect_uris", "urn:ietf:wg:oauth:2.0:oob")
					.AddParameter("scopes", "read write follow"), new JObject());
				var answer = connection.Execute(new RestRequest("oauth/token", Method.POST)
					.AddParameter("grant_type", "password")
					.AddParameter("client_id", (string)app["client_id"])
					.AddParameter("client_secret", (string)app["client_secret"])
					.AddParameter("username", mail)
					.AddParameter("password", txtPassword.Text)
					.AddParameter("scope", "read write follow"), new JObject());
				token = (string)answer["access_token"];
			}
			Cursor = Cursors.Default;

			// A reply without access_token is how a refused sign-in shows here; the dialog stays
			// open with its fields kept for another try.
			if (token == null)
			{
				MessageBox.Show(this, $"{server} にサインインできませんでした\nサーバ名、メールアドレス、パスワードを確認してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			pref.server_name = Crypto.Encrypt(server);
			pref.access_token = Crypto.Encrypt(token);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
