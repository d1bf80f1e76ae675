/*
 * UI tests for the per-toot menu in an instance's list, each seeding a stub server with accounts,
 * follows and toots before opening the app signed in as alice. They check the conversation window,
 * favourite and boost against the server's counts, deletion of own toots after a confirmation, the
 * count, app, link, image and tag entries, the follow, mute and block messages, and the account
 * window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Lorronix.Mastodon;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>The menu of a toot in a list.</summary>
	public class MenuTests
	{
		[Fact]
		public void ConversationWindowStacksTheTootsAfterAndBefore()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				stub.Follow(alice, bob);
				string a = (string)stub.Toot(bob, "first")["id"];
				string b = (string)stub.Toot(alice, "@bob second", "in_reply_to_id", a)["id"];
				stub.Toot(bob, "@alice third", "in_reply_to_id", b);
				stub.Call(bob, "POST", $"/api/v1/statuses/{b}/reblog");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					// The boost of b is selected rather than b itself, so the window must follow
					// the reblog to the toot it carries.
					app.Select(app.Tab(3), s => s.reblog?.id == long.Parse(b));
					App.Click(app.Tab(3), "cmdShowReply");
					var window = Application.OpenForms.OfType<frmReply>().Single();
					// Gives the window 200 ms of message pumping to fetch the chain and lay it
					// out.
					App.Pump(200);
					var views = App.Get<Panel>(window, "pnlToots").Controls.OfType<ControlStatusView>().OrderBy(v => v.Top).ToArray();
					// Ordered by Top: first the reply to b, then b, then the toot that b answers.
					Assert.Equal(new[] { "@alice third", "@bob second", "first" }, views.Select(v => ControlInstanceView.PlainString(v.Status.content)));
					Assert.True(views[1].Top >= views[0].Bottom && views[0].Height > 0);

					// Scrolled down, the records keep their places when the window is resized.
					var panel = App.Get<Panel>(window, "pnlToots");
					window.Height = views[0].Height * 2;
					panel.AutoScrollPosition = new Point(0, views[0].Height);
					window.Width += 20;
					// AutoScrollPosition.Y reads negative once scrolled, so with a record height
					// of 80 the expected tops are -80 and 0 after the width change.
					Assert.Equal(new[] { panel.AutoScrollPosition.Y, panel.AutoScrollPosition.Y + views[0].Height }, new[] { views[0].Top, views[1].Top });
				}
			}
		}

		[Fact]
		public void FavouriteAndBoostGoToTheServerAndTheFavouritesTabFollows()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				stub.Follow(alice, bob);
				string id = (string)stub.Toot(bob, "like me")["id"];
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					var view = app.Tab(3);
					// Counts are read as favourites/reblogs from bob's own home timeline, so each
					// check sees the server's state rather than the client's.
					Func<string> status = () => $"{stub.Call(bob, "GET", "/api/v1/timelines/home").Single(t => (string)t["id"] == id)["favourites_count"]}/{stub.Call(bob, "GET", "/api/v1/timelines/home").Single(t => (string)t["id"] == id)["reblogs_count"]}";

					// Selecting again before each click lets the menu text reflect the toot's
					// latest state.
					app.Select(view, s => s.id == long.Parse(id));
					Assert.Equal("お気に入り", App.Get<ToolStripItem>(view, "cmdFav").Text);
					App.Click(view, "cmdFav");
					Assert.Equal("1/0", status());
					// The favourites list, list 1, picks up the toot with no wait.
					Assert.True(App.Toots(app.List(1)).Single().favourited);
					app.Select(view, s => s.id == long.Parse(id));
					Assert.Equal("お気に入り解除", App.Get<ToolStripItem>(view, "cmdFav").Text);
					App.Click(view, "cmdFav");
					Assert.Equal("0/0", status());
					Assert.Empty(app.List(1).Items);

					app.Select(view, s => s.id == long.Parse(id));
					App.Click(view, "cmdBoost");
					Assert.Equal("0/1", status());
					// The boost shows in list 3 only after some delay, so the check pumps for up
					// to three seconds.
					Assert.True(App.Pump(3000, () => App.Toots(app.List(3)).Any(s => s.reblog != null)));
					app.Select(view, s => s.id == long.Parse(id));
					Assert.Equal("ブースト解除", App.Get<ToolStripItem>(view, "cmdBoost").Text);
					App.Click(view, "cmdBoost");
					Assert.Equal("0/0", status());
					// Unboosting removes the reblog and leaves only the original toot.
					Assert.True(App.Pump(3000, () => app.List(3).Items.Count == 1));
					app.Select(view, s => true);
					Assert.Equal("ブースト", App.Get<ToolStripItem>(view, "cmdBoost").Text);
					Assert.Equal("ブースト数:0", App.Get<ToolStripItem>(view, "mnuBoostCount").Text);
				}
			}
		}

		[Fact]
		public void DeleteIsOfferedForOwnTootsAndAsksFirst()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				stub.Follow(alice, bob);
				stub.Toot(bob, "not yours");
				stub.Toot(alice, "mine");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					var view = app.Tab(3);
					app.Select(view, s => s.account.acct == "bob");
					// Delete is enabled only for toots by the signed-in account.
					Assert.False(App.Get<ToolStripItem>(view, "cmdDelete").Enabled);
					app.Select(view, s => s.account.acct == "alice");
					Assert.True(App.Get<ToolStripItem>(view, "cmdDelete").Enabled);
					// The first confirmation is answered No and keeps both toots; the second
					// click, with no queued answer, deletes.
					App.Answers.Enqueue(DialogResult.No);
					App.Click(view, "cmdDelete");
					Assert.Equal(2, app.List(3).Items.Count);
					App.Click(view, "cmdDelete");
					Assert.Equal(new[] { "削除しますか？", "削除しますか？" }, App.Messages);
					Assert.Equal("bob", App.Toots(app.List(3)).Single().account.acct);
					// Only bob's toot is left on the server as well, not just in the list.
					Assert.Equal("not yours", ControlInstanceView.PlainString((string)stub.Call(alice, "GET", "/api/v1/timelines/home").Single()["content"]));
				}
			}
		}

		[Fact]
		public void MenuShowsCountsAppImagesLinksAndTags()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob"), carol = stub.SignIn("carol");
				stub.Follow(alice, bob);
				// The 20x10 size written here is the size the preview must show after the upload
				// and fetch.
				using (var bmp = new Bitmap(20, 10)) bmp.Save(Path.Combine(App.Folder, "pic.png"), System.Drawing.Imaging.ImageFormat.Png);
				string media = stub.Upload(bob, Path.Combine(App.Folder, "pic.png"));
				string id = (string)stub.Toot(bob, "see http://site.example/page #trains", "media_ids[]", media)["id"];
				// A favourite from a third account gives a count of 1, while the boost count stays
				// 0.
				stub.Call(carol, "POST", $"/api/v1/statuses/{id}/favourite");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					var view = app.Tab(3);
					app.Select(view, s => true);
					Assert.Equal("ファボ数:1", App.Get<ToolStripItem>(view, "mnuFavCount").Text);
					Assert.Equal("ブースト数:0", App.Get<ToolStripItem>(view, "mnuBoostCount").Text);
					var client = App.Get<ToolStripItem>(view, "cmdClientName");
					// The stub names the posting app "other", and clicking the entry opens that
					// app's website.
					Assert.Equal("アプリ：other", client.Text);
					client.PerformClick();
					Assert.Equal("http://other.example/", App.Opened());

					var links = App.Get<ToolStripMenuItem>(view, "mnuLinks").DropDownItems;
					Assert.Equal("http://site.example/page", links.Cast<ToolStripItem>().Single().Text);
					links[0].PerformClick();
					Assert.Equal("http://site.example/page", App.Opened());

					App.Get<ToolStripMenuItem>(view, "mnuImages").DropDownItems[0].PerformClick();
					Assert.Equal(new Size(20, 10), App.Get<PictureBox>(Application.OpenForms.OfType<frmImgPreview>().Single(), "picImage").Image.Size);
					app.main.chkCachedAvatarImage.PerformClick();
					// After the cache checkbox is toggled, a second preview opens and the cache
					// folder holds exactly one file.
					App.Get<ToolStripMenuItem>(view, "mnuImages").DropDownItems[0].PerformClick();
					Assert.Equal(2, Application.OpenForms.OfType<frmImgPreview>().Count());
					Assert.Single(Directory.GetFiles(Program.PathCache));

					App.Get<ToolStripMenuItem>(view, "mnuTags").DropDownItems[0].PerformClick();
					// The tag entry switches to the search tab and fills in the tag without its
					// "#".
					Assert.Equal(2, app.main.tabCtrl.SelectedIndex);
					Assert.Equal("trains", app.Tab(2).txtSearchValue.Text);
				}
			}
		}

		[Fact]
		public void UserActionsAreConfirmedAndReported()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				stub.Toot(bob, "hi all");
				var instance = App.Instance(stub.Url, alice);
				// The list is set to the local stream, since alice follows no one and bob's toot
				// must still be listed.
				instance.streamType = ControlInstanceView.eStreamingType.Local;
				using (var app = new App(true, instance))
				{
					var view = app.Tab(3);
					App.Answers.Enqueue(DialogResult.No);
					// Only the first question gets No; each later one goes ahead and adds a
					// report, so 1 + 4 x 2 = 9 messages.
					foreach (var item in new[] { "cmdFollow", "cmdFollow", "cmdUnfollow", "cmdMute", "cmdBlock" })
					{
						app.Select(view, s => true);
						App.Click(view, item);
					}
					Assert.Equal(new[] { "Bob さんをフォローしますか？", "Bob さんをフォローしますか？", "フォローしました", "Bob さんのフォローを解除しますか？", "フォロー解除しました", "Bob さんをミュートしますか？", "ミュートしました", "Bob さんをブロックしますか？", "ブロックしました" }, App.Messages);
				}
			}
		}

		[Fact]
		public void AccountWindowOpensFromTheMenuAndFromOwnAvatar()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				stub.Follow(alice, bob);
				stub.Toot(bob, "hello");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					app.Select(app.Tab(3), s => true);
					App.Click(app.Tab(3), "cmdShowAccountWindow");
					var window = Application.OpenForms.OfType<frmAccountView>().Single();
					// The title shows the account with the stub's host appended, even though the
					// account is local.
					Assert.Equal("@bob@127.0.0.1", window.Text);
					Assert.Equal("フォロワー 1", App.Get<Label>(window, "lblFollowers").Text);
					window.Close();

					// Clicking the own avatar opens the signed-in account's window, here with
					// alice's note and her one follow.
					App.Call(app.main, "picMyAvatar_Click", app.Get<PictureBox>("picMyAvatar"), EventArgs.Empty);
					window = Application.OpenForms.OfType<frmAccountView>().Single();
					Assert.Equal("Tea, trains and tiny robots.", App.Get<TextBox>(window, "txtNote").Text);
					Assert.Equal("フォロー 1", App.Get<Label>(window, "lblFollowing").Text);
				}
			}
		}
	}
}
