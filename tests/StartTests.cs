/*
 * Checks start-up: the fixed tabs plus one tab per saved instance, what a connected tab loads, and
 * recovery when a server cannot be reached. A tab's ImageKey reports its stream state ("home",
 * "local", "down"), so the tests poll it with App.Pump rather than waiting a fixed time. The
 * second App in a test is built with fresh false and reads the settings file the first one left at
 * exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using Lorronix.Mastodon;

using Xunit;

namespace Lorronix.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensTheFixedTabsAndConnectsEachSavedInstance()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice");
				stub.Toot(alice, "good morning");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					// The three fixed tabs come first; each instance's tab is titled with its
					// name, which App.Instance sets to the server URL.
					Assert.Equal(new[] { "総合", "お気に入り", "タグ検索", stub.Url }, app.main.tabCtrl.TabPages.Cast<TabPage>().Select(t => t.Text));
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
					Assert.Equal("alice", app.Tab(3).myAccount.acct);
					Assert.Equal("good morning", ControlInstanceView.PlainString(App.Toots(app.List(3)).Single().content));
					// Tab 0 gathers the toots of every instance tab, here the one toot.
					Assert.Single(App.Toots(app.List(0)));
				}
			}
		}

		[Fact]
		public void ConnectLoadsOwnAvatarTimelineAndFavourites()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				string id = (string)stub.Toot(bob, "worth keeping")["id"];
				stub.Call(alice, "POST", $"/api/v1/statuses/{id}/favourite");
				var instance = App.Instance(stub.Url, alice);
				// Only alice's instance, listed first and so shown on tab 3, streams the local
				// timeline, which holds bob's toot.
				instance.streamType = ControlInstanceView.eStreamingType.Local;
				using (var app = new App(true, instance, App.Instance(stub.Url, bob)))
				{
					Assert.Equal(new long[] { long.Parse(id) }, App.Toots(app.List(1)).Select(s => s.id));
					Assert.Equal(new long[] { long.Parse(id) }, App.Toots(app.List(3)).Select(s => s.id));
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "local"));
					// The selected tab is saved, so the next run shows tab 3's avatar in
					// picMyAvatar.
					app.main.tabCtrl.SelectedIndex = 3;
				}
				using (var app = new App(false))
				{
					Assert.Equal(new System.Drawing.Size(32, 32), app.Get<PictureBox>("picMyAvatar").Image.Size);
					Assert.Same(app.Tab(3).myAvatarImage, app.Get<PictureBox>("picMyAvatar").Image);
				}
			}
		}

		[Fact]
		public void AFailingServerOffersARetryAndTheStatusLabelReconnects()
		{
			// Binding to port 0 picks a free port; stopping the listener leaves nothing on it, so
			// the connection fails.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			using (var app = new App(true, App.Instance($"http://127.0.0.1:{port}", "unknown")))
			{
				// App answers this yes/no box with Yes by default, which starts the 30-second
				// reconnect timer.
				Assert.Equal($"インスタンス http://127.0.0.1:{port} の接続に失敗しました\n30秒後に再接続を試みますか？", App.Messages.Single());
				Assert.Equal("down", app.main.tabCtrl.TabPages[3].ImageKey);
				var timer = App.Get<Timer>(app.Tab(3), "timReconnect");
				Assert.True(timer.Enabled);
				Assert.Equal(30000, timer.Interval);

				// Stub takes the same port, so the saved instance now reaches a server.
				using (var stub = new Stub(port))
				{
					// The timer is stopped so only the label's double-click reconnects; the token
					// is then replaced, encrypted as the settings keep it, because "unknown" was
					// never a valid token.
					timer.Enabled = false;
					string alice = stub.SignIn("alice");
					app.Tab(3).paoInstance.pref.access_token = Crypto.Encrypt(alice);
					stub.Call(alice, "POST", $"/api/v1/statuses/{stub.Toot(alice, "older")["id"]}/favourite");
					stub.Toot(alice, "newer");
					var label = App.Get<Label>(app.Tab(3), "lblStatus");
					App.Call(app.Tab(3), "lblStatus_DoubleClick", label, EventArgs.Empty);
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
					Assert.Equal("ｽﾄﾘｰﾑ中", label.Text);

					// A stream that ends reconnects from the label too, and the reload lists no record twice.
					((StreamingClass.HttpStreamConnectionClass.IStreamEvent)app.Tab(3)).OnClosed(null);
					App.Call(app.Tab(3), "lblStatus_DoubleClick", label, EventArgs.Empty);
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
					foreach (int tab in new[] { 3, 0 })
						Assert.Equal(new[] { "newer", "older" }, App.Toots(app.List(tab)).Select(s => ControlInstanceView.PlainString(s.content)));
					// The favourites tab lists only the older toot.
					Assert.Single(App.Toots(app.List(1)));
				}
				// Disposing Stub kills the server, so the tab drops to "down" and the label
				// changes.
				Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "down"));
				Assert.Equal("切断", App.Get<Label>(app.Tab(3), "lblStatus").Text);
			}
		}
	}
}
