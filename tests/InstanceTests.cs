/*
 * Drives the main window against a local stub server. The first test adds an instance through the
 * sign-in dialog: an empty and a wrong password each leave a message and keep both the dialog and
 * the three base tabs, then a good password adds a tab that loads the home timeline and stores the
 * server encrypted. The second test opens the tab menu on the second instance, opens its web page,
 * and removes instances from that menu and from the settings menu.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Lorronix.Mastodon;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>Adding and removing instances.</summary>
	public class InstanceTests
	{
		/// <summary>
		/// Each call runs the whole OK handler, so one open dialog can take several tries in a row.
		/// </summary>
		static void SignIn(Form dialog, string server, string mail, string password)
		{
			App.Get<TextBox>(dialog, "txtServer").Text = server;
			App.Get<TextBox>(dialog, "txtMail").Text = mail;
			App.Get<TextBox>(dialog, "txtPassword").Text = password;
			App.Get<Button>(dialog, "cmdOK").PerformClick();
		}

		[Fact]
		public void SignInDialogAddsAnEncryptedInstanceOnlyWhenTheServerAcceptsIt()
		{
			using (var stub = new Stub())
			using (var app = new App())
			{
				bool stayed = false;
				App.OnDialog = dialog =>
				{
					// The empty password stops at the field check and the wrong one at the server;
					// neither closes the dialog.
					SignIn(dialog, stub.Url, "alice@example.com", "");
					SignIn(dialog, stub.Url, "alice@example.com", "wrong");
					stayed = dialog.Visible;
					dialog.Close();
				};
				app.Click("cmdNewInstance");
				Assert.True(stayed);
				Assert.Equal(new[] { "サーバ名、メールアドレス、パスワードを入力してください", $"{stub.Url} にサインインできませんでした\nサーバ名、メールアドレス、パスワードを確認してください" }, App.Messages);
				Assert.Equal(3, app.main.tabCtrl.TabCount);

				string alice = stub.SignIn("alice");
				stub.Toot(alice, "older");
				stub.Toot(alice, "newer");
				App.OnDialog = dialog => SignIn(dialog, stub.Url, "alice@example.com", "alicepass");
				app.Click("cmdNewInstance");
				Assert.Equal(stub.Url, app.main.tabCtrl.TabPages[3].Text);
				Assert.Equal(new[] { "newer", "older" }, App.Toots(app.List(0)).Select(s => ControlInstanceView.PlainString(s.content)));
				Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
				Assert.Equal(stub.Url, Crypto.Decrypt(app.Tab(3).paoInstance.pref.server_name));
				Assert.Equal("alice", app.Tab(3).myAccount.acct);
			}
		}

		[Fact]
		public void TabMenuOpensTheWebPageAndInstancesCanBeRemovedFromItOrTheSettingsMenu()
		{
			using (var stub = new Stub())
			using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice")), App.Instance(stub.Url, stub.SignIn("bob"))))
			{
				var tabs = app.main.tabCtrl;
				Rectangle rect = tabs.GetTabRect(4);
				// A right click just inside tab 4, the second instance, makes it the menu's
				// target; the menu is then closed, since only its commands are clicked.
				App.Call(app.main, "tabCtrl_MouseClick", tabs, new MouseEventArgs(MouseButtons.Right, 1, rect.X + 2, rect.Y + 2, 0));
				app.Get<ContextMenuStrip>("ctmTab").Close();
				app.Click("cmdOpenWeb");
				Assert.Equal(stub.Url, App.Opened());

				// The first removal is refused and keeps five tabs; the second goes ahead and
				// leaves alice's tab at index 3.
				App.Answers.Enqueue(DialogResult.No);
				app.Click("cmdRemoveInstanceHotMenu");
				Assert.Equal(5, tabs.TabCount);
				app.Click("cmdRemoveInstanceHotMenu");
				Assert.Equal($"インスタンス '{stub.Url}' を削除しますか？", App.Messages.Last());
				Assert.Equal(4, tabs.TabCount);
				Assert.Equal("alice", app.Tab(3).myAccount.acct);

				tabs.SelectedIndex = 3;
				app.Click("cmdRemoveInstance");
				Assert.Equal(3, tabs.TabCount);
				Assert.DoesNotContain("<PaoInstance>", File.ReadAllText(App.SettingsFile));
			}
		}
	}
}
