/*
 * Drives the tag search tab and the search dialog of the main window against Stub servers started
 * for each test. The tag test posts on two servers, checks that each instance answers, that an
 * immediate repeat is refused, and that clearing empties the list. The dialog test does its work
 * inside App.OnDialog, which runs once the modal dialog is shown. It then checks what the dialog
 * found and the preferences kept after it closes, and reopens the dialog to see them applied.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>The tag search tab and the search window.</summary>
	public class SearchTests
	{
		[Fact]
		public void TagSearchAsksEveryInstanceAndResultsCanBeCleared()
		{
			using (var stub = new Stub())
			using (var other = new Stub())
			{
				string bob = stub.SignIn("bob");
				stub.Toot(bob, "full steam #trains");
				other.Toot(other.SignIn("carol"), "late again #trains");
				// Alice is signed in on both servers, so the search runs once per instance, while
				// bob's and carol's toots sit on different servers.
				using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice")), App.Instance(other.Url, other.SignIn("alice"))))
				{
					var view = app.Tab(2);
					app.main.tabCtrl.SelectedIndex = 2;
					view.txtSearchValue.Text = "trains";
					App.Get<Button>(view, "cmdSearch").PerformClick();
					// Each server yields one row whose second column is that server's URL; both
					// sides are sorted, so the check does not depend on which answer is listed
					// first.
					Assert.Equal(new[] { other.Url, stub.Url }.OrderBy(s => s), app.List(2).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(s => s));
					App.Get<Button>(view, "cmdSearch").PerformClick();
					// The App constructor reset Program.lastSearch, so the first search went
					// through and only this second, immediate one is refused, with a single
					// message box.
					Assert.Equal("検索の間隔が短すぎます\nしばらく待ってから再度お試しください", App.Messages.Single());
					var clear = App.Get<Button>(view, "cmdListClear");
					clear.PerformClick();
					// Clearing empties the list and disables the clear button.
					Assert.Empty(app.List(2).Items);
					Assert.False(clear.Enabled);
				}
			}
		}

		[Fact]
		public void SearchWindowFindsAccountsTagsAndTootsAndRemembersItsLayout()
		{
			using (var stub = new Stub())
			{
				string bob = stub.SignIn("bob");
				stub.Toot(bob, "bound for #boston");
				using (var app = new App(true, App.Instance(stub.Url, stub.SignIn("alice"))))
				{
					string[] rows = null, texts = null;
					string status = null;
					int typeWidth = 0;
					bool couldSearchWithNone = true;
					// Runs once the search dialog is up. app.Click below returns only when the
					// dialog closes, and the tag row's double-click, the last step here, is what
					// closes it.
					App.OnDialog = dialog =>
					{
						var search = App.Get<Button>(dialog, "cmdSearch");
						App.Get<TextBox>(dialog, "txtQuery").Text = "bo";
						App.Get<Button>(dialog, "cmdAllUnselect").PerformClick();
						// With no instance selected the search button is disabled; this is
						// asserted after the dialog closes.
						couldSearchWithNone = search.Enabled;
						App.Get<Button>(dialog, "cmdAllSelect").PerformClick();
						App.Get<CheckBox>(dialog, "chkIsLocal").Checked = true;
						search.PerformClick();
						var result = App.Get<ListView>(dialog, "lvwResult");
						// Two clicks on the text column leave the rows in descending order, as
						// asserted below.
						App.Call(dialog, "lvwResult_ColumnClick", result, new ColumnClickEventArgs(2));
						App.Call(dialog, "lvwResult_ColumnClick", result, new ColumnClickEventArgs(2));
						rows = result.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
						texts = result.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();
						status = App.Get<ToolStripStatusLabel>(dialog, "lblStatus").Text;
						// The type column's width is kept to compare with the reopened dialog,
						// while the first column and the client size are changed so the saved
						// preferences can be checked.
						typeWidth = result.Columns[1].Width;
						result.Columns[0].Width = 77;
						dialog.ClientSize = new System.Drawing.Size(500, 400);

						result.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "アカウント").Selected = true;
						App.Call(dialog, "lvwResult_DoubleClick", result, EventArgs.Empty);
						Assert.Equal("@bob@127.0.0.1", Application.OpenForms.OfType<frmAccountView>().Single().Text);
						result.SelectedIndices.Clear();
						result.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "タグ").Selected = true;
						App.Call(dialog, "lvwResult_DoubleClick", result, EventArgs.Empty);
					};
					app.Click("cmdSearch");
					Assert.False(couldSearchWithNone);
					Assert.Equal(new[] { "Toot", "アカウント", "タグ" }, rows.OrderBy(r => r, StringComparer.Ordinal));
					Assert.Equal(texts.OrderByDescending(t => t, StringComparer.CurrentCulture), texts);
					Assert.Contains("Bob @bob@127.0.0.1", texts);
					Assert.Contains("bound for #boston", texts);
					Assert.Equal("1 件のアカウントと、1 件のタグが見つかりました", status);
					Assert.Equal(2, app.main.tabCtrl.SelectedIndex);
					Assert.Equal("boston", app.Tab(2).txtSearchValue.Text);

					// pref is a private field of the main window, read by reflection; it holds the
					// search dialog's choices after the dialog has closed.
					var pref = App.Get<frmPaopaoMain.PaoPref>(app.main, "pref").prefSearch;
					Assert.Equal(new System.Drawing.Size(500, 400), pref.size);
					Assert.Equal(77, pref.columnWidth[0]);
					Assert.True(pref.isLocal);
					System.Drawing.Size size = default;
					int reopenedTypeWidth = 0;
					App.OnDialog = dialog =>
					{
						size = dialog.ClientSize;
						reopenedTypeWidth = App.Get<ListView>(dialog, "lvwResult").Columns[1].Width;
						dialog.Close();
					};
					app.Click("cmdSearch");
					// The reopened dialog takes its size and column widths from those preferences,
					// and the untouched type column keeps its width.
					Assert.Equal(pref.size, size);
					Assert.Equal(typeWidth, reopenedTypeWidth);
				}
			}
		}
	}
}
