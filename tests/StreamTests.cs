/*
 * Follows toots, deletions and notifications as they arrive over the server's stream, and the
 * timeline choice of an instance tab. Each test first waits for the tab's ImageKey to show that
 * the stream is up. It then acts on the Stub server and polls App.Pump until the lists or labels
 * change. App.Pump returns false once its time runs out, so a missing update fails the Assert.True
 * around it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Lorronix.Mastodon;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>The server's streams, as the tabs show them.</summary>
	public class StreamTests
	{
		[Fact]
		public void NewTootsArriveAtTheTopDeletedOnesVanishAndTheSummaryCanBeLeftOut()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				// Alice follows bob, so his toots reach her home stream.
				stub.Follow(alice, bob);
				stub.Toot(bob, "old news");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
					string id = (string)stub.Toot(bob, "breaking")["id"];
					// The new toot joins "old news" and comes first both in the instance tab and
					// in the combined tab 0.
					Assert.True(App.Pump(5000, () => app.List(3).Items.Count == 2));
					Assert.Equal("breaking", ControlInstanceView.PlainString(App.Toots(app.List(3)).First().content));
					Assert.Equal("breaking", ControlInstanceView.PlainString(App.Toots(app.List(0)).First().content));

					// chkNoSummary sets the tab's icon to "mute" and keeps its later toots out of
					// tab 0: tab 3 grows to three records while tab 0 stays at two.
					App.Get<CheckBox>(app.Tab(3), "chkNoSummary").Checked = true;
					Assert.Equal("mute", app.main.tabCtrl.TabPages[3].ImageKey);
					stub.Toot(bob, "quietly");
					Assert.True(App.Pump(5000, () => app.List(3).Items.Count == 3));
					Assert.Equal(2, app.List(0).Items.Count);

					stub.Call(bob, "DELETE", $"/api/v1/statuses/{id}");
					// The deletion also arrives through the stream; the check waits until neither
					// list holds the id.
					Assert.True(App.Pump(5000, () => App.Toots(app.List(3)).Concat(App.Toots(app.List(0))).All(s => s.id != long.Parse(id))));
				}
			}
		}

		[Fact]
		public void NotificationsShowInTheStatusBarAndAPopupAndLeadToTheTootAndAccount()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob"), carol = stub.SignIn("carol");
				stub.Follow(alice, bob);
				string mine = (string)stub.Toot(alice, "anyone?")["id"];
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					var status = app.Get<ToolStripStatusLabel>("lblStatus");
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
					// Each action by another user must end the status bar text with its notice and
					// open a frmInfoWindow showing the same text before the next action runs.
					foreach (var (act, said) in new (System.Action, string)[] {
						(() => stub.Call(carol, "POST", $"/api/v1/statuses/{mine}/favourite"), "【Carol】さんが、お気に入りしました"),
						(() => stub.Call(carol, "POST", $"/api/v1/statuses/{mine}/reblog"), "【Carol】さんが、ブーストしました"),
						(() => stub.Call(carol, "POST", $"/api/v1/accounts/{stub.Id(alice)}/follow"), "【Carol】さんが、フォローしました"),
						(() => stub.Toot(bob, "@alice me", "in_reply_to_id", mine), "【Bob】さんが、返信しました") })
					{
						act();
						Assert.True(App.Pump(5000, () => status.Text.EndsWith(said) && Application.OpenForms.OfType<frmInfoWindow>().Any(f => f.lblText.Text == status.Text)), status.Text);
					}
					// Bob's reply also appears in alice's home list, beside her own toot.
					Assert.True(App.Pump(5000, () => app.List(3).Items.Count == 2));
					app.main.tabCtrl.SelectedIndex = 0;
					// Clicking the status label follows the last notification: it selects tab 3
					// and the reply, and opens bob's account window.
					status.PerformClick();
					Assert.Equal(3, app.main.tabCtrl.SelectedIndex);
					Assert.Equal("@alice me", ControlInstanceView.PlainString(App.Toots(app.List(3)).First().content));
					Assert.True(app.List(3).Items[0].Selected);
					Assert.Equal("@bob@127.0.0.1", Application.OpenForms.OfType<frmAccountView>().Single().Text);
				}
			}
		}

		[Fact]
		public void TimelineButtonsSwitchTheStreamAndAreSaved()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), carol = stub.SignIn("carol");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					var tab = app.main.tabCtrl.TabPages[3];
					Assert.True(App.Pump(5000, () => tab.ImageKey == "home"));
					stub.Toot(carol, "not followed");
					// With no condition given, this just waits the full half second for a toot
					// that must not arrive.
					App.Pump(500);
					Assert.Empty(app.List(3).Items);

					// Choosing local restarts the stream, as the icon and label show, and writes
					// the choice to the settings file while the program is still running.
					App.Get<RadioButton>(app.Tab(3), "optLocal").Checked = true;
					Assert.True(App.Pump(5000, () => tab.ImageKey == "local" && App.Get<Label>(app.Tab(3), "lblStatus").Text == "ｽﾄﾘｰﾑ中"));
					Assert.Contains("<streamType>Local</streamType>", File.ReadAllText(App.SettingsFile));
					stub.Toot(carol, "seen on the local timeline");
					Assert.True(App.Pump(5000, () => app.List(3).Items.Count == 1));

					// Federated also shows carol's toots, though alice does not follow her; the
					// newest is listed first.
					App.Get<RadioButton>(app.Tab(3), "optFederated").Checked = true;
					Assert.True(App.Pump(5000, () => tab.ImageKey == "federated"));
					stub.Toot(carol, "public again");
					Assert.True(App.Pump(5000, () => app.List(3).Items.Count == 2));
					Assert.Equal("public again", ControlInstanceView.PlainString(App.Toots(app.List(3)).First().content));
				}
			}
		}
	}
}
