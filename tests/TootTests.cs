/*
 * Exercises the toot box of the main window: posting with its checks and confirmation,
 * attachments, replies, copying and the detail panel. Two helpers call the window's private
 * handlers by reflection. Type sets the text and sends a key down, Ctrl+Return by default, and
 * Drop passes file paths as a drag and drop would. What reached the server is read back through
 * Stub.Call, and message boxes are collected in App.Messages and answered from App.Answers or with
 * the default.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Lorronix.Mastodon;

using Xunit;

namespace Lorronix.Tests
{
	public class TootTests
	{
		static void Type(App app, string text, Keys keys = Keys.Control | Keys.Return)
		{
			app.Get<TextBox>("txtToot").Text = text;
			App.Call(app.main, "txtToot_KeyDown", app.Get<TextBox>("txtToot"), new KeyEventArgs(keys));
		}

		/// <summary>
		/// Relative paths resolve against App.Folder, the working folder App sets.
		/// </summary>
		static void Drop(App app, params string[] files)
			=> App.Call(app.main, "frmPaopaoMain_DragDrop", app.main, new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

		[Fact]
		public void SelectedTootShowsInTheDetailPanelAndDoubleClickOpensIt()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice");
				var toot = stub.Toot(alice, "look at me");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					// Selects the first record of tab 0 and opens its menu; the detail panel then
					// shows that toot.
					app.Select(app.Tab(0), s => true);
					var detail = app.Get<ControlStatusView>("recInfo");
					Assert.Equal((string)toot["url"], detail.Status.url);
					App.Call(app.Tab(0), "lvwToots_DoubleClick", app.List(0), System.EventArgs.Empty);
					// The double-click opens the toot's URL; App.Opened reads what the xdg-open
					// script on PATH wrote down.
					Assert.Equal((string)toot["url"], App.Opened());

					int drawn = 0;
					// Counts OwnerDraw calls of the toot box; switching to the instance tab must
					// repaint it at least once.
					app.Get<TextBoxEx>("txtToot").OwnerDraw += (box, g, bounds) => drawn++;
					app.main.tabCtrl.SelectedIndex = 3;
					App.Pump(300);
					Assert.True(drawn > 0);
				}
			}
		}

		[Fact]
		public void PostGoesOutWithTheChosenVisibilityAfterTheConfirmation()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice");
				using (var app = new App(true, App.Instance(stub.Url, alice, tootCheck: true)))
				{
					app.main.tabCtrl.SelectedIndex = 3;
					app.Click("chkUnlisted");
					// tootCheck makes posting ask first; this No declines, so nothing reaches the
					// home timeline.
					App.Answers.Enqueue(DialogResult.No);
					Type(app, "not yet");
					Assert.Contains("から、パオりますか", App.Messages.Single());
					Assert.Empty(stub.Call(alice, "GET", "/api/v1/timelines/home"));

					// Left unanswered, the confirmation gets Yes. The toot goes out unlisted with
					// its tag, the box is emptied and the instance keeps the visibility.
					Type(app, "hello #paopao\n");
					var posted = stub.Call(alice, "GET", "/api/v1/timelines/home").Single();
					Assert.Equal("unlisted", (string)posted["visibility"]);
					Assert.Equal("paopao", (string)posted["tags"][0]["name"]);
					Assert.Equal("", app.Get<TextBox>("txtToot").Text);
					Assert.Equal(PostingApi.ePostVisiblity.unlisted, app.Tab(3).paoInstance.postVisiblity);

					// Turns tootCheck off, so the 501-character text meets only the length check,
					// which refuses it, and the count stays at one.
					app.Click("cmdTootlCheck");
					Assert.False(app.Tab(3).paoInstance.tootCheck);
					Type(app, new string('a', 501));
					Assert.Equal("文字数が 500を超えています", App.Messages.Last());
					Assert.Single(stub.Call(alice, "GET", "/api/v1/timelines/home"));
				}
			}
		}

		[Fact]
		public void AttachmentsAreCheckedAndTheImageReachesTheServer()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					app.main.tabCtrl.SelectedIndex = 3;
					// Five small PNG images in the working folder, one more than may be attached.
					var images = Enumerable.Range(0, 5).Select(i => Path.Combine(App.Folder, $"p{i}.png")).ToArray();
					foreach (var f in images)
						using (var bmp = new Bitmap(8, 8)) bmp.Save(f, System.Drawing.Imaging.ImageFormat.Png);
					File.WriteAllText("note.txt", "x");
					File.WriteAllBytes("big.png", new byte[5 * 1024 * 1024]);
					var label = app.Get<ToolStripStatusLabel>("lblAttach");

					// Of these four paths only the first p0.png is taken: the text file is of an
					// unsupported type, the 5 MB file is over the 4 MB limit, and the second
					// p0.png repeats the first.
					Drop(app, "note.txt", "big.png", images[0], images[0]);
					Assert.Equal(new[] { "未対応のファイルです\nnote.txt", "ファイルサイズは 4MB までです\nbig.png", "同じファイルが添付済みです\np0.png" }, App.Messages);
					Assert.StartsWith("1 個のファイル", label.Text);
					// Dropping all five: p0 is already attached, p1 to p3 bring the count to four,
					// and p4 is refused with the last message.
					Drop(app, images);
					Assert.Equal("添付できるファイルは４個までです", App.Messages.Last());
					Assert.StartsWith("4 個のファイル", label.Text);
					// Clicking the label drops every attachment.
					label.PerformClick();
					Assert.Equal("", label.Text);

					File.WriteAllBytes("small.mp4", new byte[1]);
					// A video is refused beside an image, so only p1.png is posted, and the label
					// is emptied after the post.
					Drop(app, images[1], "small.mp4");
					Assert.Equal("動画ファイルは１ファイルのみで添付ができます\nsmall.mp4", App.Messages.Last());
					Type(app, "a picture");
					var posted = stub.Call(alice, "GET", "/api/v1/timelines/home").Single();
					Assert.Equal("image", (string)posted["media_attachments"].Single()["type"]);
					Assert.Equal("", label.Text);
				}
			}
		}

		[Fact]
		public void ReplyFillsTheNamesAndGoesOutAsAReplyUntilTheNamesAreEdited()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice"), bob = stub.SignIn("bob");
				stub.Follow(alice, bob);
				string bobToot = (string)stub.Toot(bob, "lunch?")["id"];
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					// Replying from the combined tab fills the box with bob's full address and
					// moves to his instance's tab in reply mode.
					app.Select(app.Tab(0), s => s.account.acct == "bob");
					App.Click(app.Tab(0), "cmdReply");
					var box = app.Get<TextBox>("txtToot");
					Assert.Equal("@bob@127.0.0.1 ", box.Text);
					Assert.Equal(3, app.main.tabCtrl.SelectedIndex);
					Assert.Equal("返信先：bob@127.0.0.1", app.Get<ToolStripStatusLabel>("lblReplyMode").Text);
					Type(app, box.Text + "yes");
					// The post is read back from bob's toot's context as a reply to that toot.
					Assert.Equal(bobToot, (string)stub.Call(bob, "GET", $"/api/v1/statuses/{bobToot}/context")["descendants"].Single()["in_reply_to_id"]);

					app.Select(app.Tab(3), s => s.account.acct == "bob");
					App.Click(app.Tab(3), "cmdReply");
					// Replacing the names ends reply mode, so this post is not a reply and bob's
					// toot still has only one descendant.
					box.Text = "not a reply";
					Assert.Equal("", app.Get<ToolStripStatusLabel>("lblReplyMode").Text);
					Type(app, box.Text);
					Assert.Single(stub.Call(bob, "GET", $"/api/v1/statuses/{bobToot}/context")["descendants"]);
				}
			}
		}

		[Fact]
		public void CopyPutsTheTextAndTheAddressOnTheClipboard()
		{
			using (var stub = new Stub())
			{
				string alice = stub.SignIn("alice");
				var toot = stub.Toot(alice, "line one\nline & two");
				using (var app = new App(true, App.Instance(stub.Url, alice)))
				{
					app.Select(app.Tab(3), s => true);
					App.Click(app.Tab(3), "cmdClipCopy");
					// Copy gives the text as posted, then CRLF and the toot's URL.
					Assert.Equal($"line one\nline & two\r\n{toot["url"]}", Clipboard.GetText());
					Clipboard.Clear();
					// Ctrl+C in the list also copies the text.
					App.Call(app.Tab(3), "lvwToots_KeyDown", app.List(3), new KeyEventArgs(Keys.Control | Keys.C));
					Assert.StartsWith("line one", Clipboard.GetText());
				}
			}
		}
	}
}
