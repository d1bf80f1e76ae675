/*
 * Covers the window's own menus and checks that their settings survive a restart. Each test
 * changes things in one App, disposes it so the settings are written, then starts a second App
 * with fresh false to read them back. Font changes go through the font dialog inside App.OnDialog.
 * The avatar cache is checked against the files under Program.PathCache, and the help menu through
 * what App.Opened records.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Lorronix.Mastodon;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>The window's own menus and what it keeps across runs.</summary>
	public class WindowTests
	{
		[Fact]
		public void DisplayMenuChangesTheWindowAndIsSavedAtExit()
		{
			using (var stub = new Stub())
			{
				using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice"))))
				{
					app.main.tabCtrl.SelectedIndex = 3;
					// Each item toggles a setting that starts off, so one click turns all six on.
					foreach (var item in new[] { "cmdHideInfoPanel", "cmdHideTootPanel", "cmdTopMost", "chkMultilineInstance", "chkScrollStop", "chkShowRelative" })
						app.Click(item);
					Assert.True(app.Get<SplitContainer>("splitTop").Panel1Collapsed);
					Assert.True(app.Get<SplitContainer>("splitBottom").Panel2Collapsed);
					Assert.True(app.main.TopMost);
					Assert.True(app.main.tabCtrl.Multiline);
					Assert.True(app.main.GetAutoScroll());
					Assert.True(app.Tab(3).isRelativeTime);
					Assert.True(app.Get<Timer>("timTimeRefresh").Enabled);
				}
				using (var app = new App(false))
				{
					Assert.True(app.Get<SplitContainer>("splitTop").Panel1Collapsed);
					// After the restart the hidden toot panel is checked through its menu item's
					// check mark.
					Assert.True(app.Get<ToolStripMenuItem>("cmdHideTootPanel").Checked);
					Assert.True(app.main.TopMost);
					Assert.True(app.main.tabCtrl.Multiline);
					Assert.True(app.main.GetAutoScroll());
					Assert.True(app.Tab(3).isRelativeTime);
					Assert.True(app.Get<Timer>("timTimeRefresh").Enabled);
				}
			}
		}

		[Fact]
		public void FontsOfTheDetailPanelListAndTootBoxAreChangedAndSaved()
		{
			using (var stub = new Stub())
			{
				using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice"))))
				{
					foreach (var (item, size) in new[] { ("CmdChangeFontSize", "14"), ("CmdChangeListFontSize", "16"), ("CmdChangeTootFontSize", "18") })
					{
						// App clears OnDialog after one use, so it is set again before each menu
						// click.
						App.OnDialog = form =>
						{
							// The modal form holds its FontDialog in a field named owner; the size
							// is picked from its list and accepted.
							var dialog = App.Get<FontDialog>(form, "owner");
							App.Get<ListBox>(dialog, "fontsizeListBox").SelectedItem = size;
							App.Get<Button>(dialog, "okButton").PerformClick();
						};
						app.Click(item);
					}
					Assert.Equal(14, app.Get<ControlStatusView>("recInfo").TextFont.Size);
					// The list font applies to all four tabs.
					Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(16, app.Tab(i).ListFont.Size));
					Assert.Equal(18, app.Get<TextBox>("txtToot").Font.Size);
				}
				using (var app = new App(false))
				{
					Assert.Equal(14, app.Get<ControlStatusView>("recInfo").TextFont.Size);
					Assert.Equal(16, app.Tab(3).ListFont.Size);
					Assert.Equal(18, app.Get<TextBox>("txtToot").Font.Size);
				}
			}
		}

		[Fact]
		public void ImageCacheKeepsAvatarsInFilesUntilCleared()
		{
			using (var stub = new Stub())
			using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice"))))
			{
				// App writes the settings with avatar caching off, so no cache folder exists yet.
				Assert.False(Directory.Exists(Program.PathCache));
				app.main.chkCachedAvatarImage.PerformClick();
				string url = app.Tab(3).myAccount.avatar_static;
				Assert.Equal(new Size(32, 32), app.main.GetCachedImage(url).Size);
				// A URL that is not an image gives null, both times, and leaves no file: the
				// folder holds only the avatar.
				Assert.Null(app.main.GetCachedImage(stub.Url + "/api/v1/timelines/tag/x"));
				Assert.Null(app.main.GetCachedImage(stub.Url + "/api/v1/timelines/tag/x"));
				Assert.Single(Directory.GetFiles(Program.PathCache));
				// With the server gone, the avatar still loads from its cached file.
				stub.Dispose();
				Assert.Equal(new Size(32, 32), app.main.GetCachedImage(url).Size);

				// The first delete prompt is answered No and keeps the file; the second gets the
				// default Yes, after which the avatar can no longer be loaded.
				App.Answers.Enqueue(DialogResult.No);
				app.Click("cmdRemoveCachedAvatarImage");
				Assert.NotNull(app.main.GetCachedImage(url));
				app.Click("cmdRemoveCachedAvatarImage");
				Assert.Equal(new[] { "キャッシュファイルを削除しますか？", "キャッシュファイルを削除しますか？" }, App.Messages);
				Assert.Null(app.main.GetCachedImage(url));
			}
		}

		[Fact]
		public void HelpMenuOpensTheLinksAndTheLicenceWindow()
		{
			// With no instances given, no settings file is written.
			using (var app = new App())
			{
				app.Click("cmdShowMstdn");
				// Each link comes back through the xdg-open script that App put on PATH.
				Assert.Equal("https://contact.example/paopao", App.Opened());
				app.Click("cmdAmazon");
				Assert.StartsWith("https://www.amazon.co.jp/", App.Opened());
				string text = null;
				// The licence window is modal; its text is read and it is closed from inside the
				// callback.
				App.OnDialog = form =>
				{
					text = App.Get<TextBox>(form, "txtLicense").Text;
					App.Get<Button>(form, "cmdClose").PerformClick();
				};
				app.Click("cmdOpenLicense");
				Assert.Contains("RestSharp\r\n  Licensed under the Apache License", text);
				Assert.Contains("MIT", text);
			}
		}

		[Fact]
		public void WindowSplittersTabColumnsAndInstanceChoicesAreKeptAcrossRuns()
		{
			using (var stub = new Stub())
			{
				using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice"), tootCheck: true)))
				{
					app.main.tabCtrl.SelectedIndex = 3;
					App.Pump(100);
					// Only the size of these bounds is checked after the restart.
					app.main.Bounds = new Rectangle(40, 30, 600, 500);
					app.Get<SplitContainer>("splitTop").SplitterDistance = 70;
					app.Get<SplitContainer>("splitBottom").SplitterDistance = 200;
					app.List(3).Columns[0].Width = 90;
					app.List(3).Columns[3].Width = 150;
					// Direct visibility and tootCheck, here turned from true to false, are kept on
					// the instance; the mute and the stream type are kept on its tab.
					app.Click("chkDirect");
					app.Click("cmdTootlCheck");
					App.Get<CheckBox>(app.Tab(3), "chkNoSummary").Checked = true;
					App.Get<RadioButton>(app.Tab(3), "optFederated").Checked = true;
				}
				using (var app = new App(false))
				{
					Assert.Equal(new Size(600, 500), app.main.Size);
					Assert.Equal(70, app.Get<SplitContainer>("splitTop").SplitterDistance);
					Assert.Equal(200, app.Get<SplitContainer>("splitBottom").SplitterDistance);
					Assert.Equal(3, app.main.tabCtrl.SelectedIndex);
					Assert.Equal(new[] { 90, 0, 88, 150 }, app.List(3).Columns.Cast<ColumnHeader>().Select(c => c.Width));
					var instance = app.Tab(3).paoInstance;
					Assert.Equal(PostingApi.ePostVisiblity.direct, instance.postVisiblity);
					Assert.True(app.Get<ToolStripMenuItem>("chkDirect").Checked);
					Assert.False(instance.tootCheck);
					Assert.True(app.Tab(3).isPublicMuted);
					Assert.Equal(ControlInstanceView.eStreamingType.Federated, app.Tab(3).streamingType);
				}
			}
		}
	}
}
