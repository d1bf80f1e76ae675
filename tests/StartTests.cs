using System.IO;
using System.Linq;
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
					Assert.Equal(new[] { "総合", "お気に入り", "タグ検索", stub.Url }, app.main.tabCtrl.TabPages.Cast<TabPage>().Select(t => t.Text));
					Assert.True(App.Pump(5000, () => app.main.tabCtrl.TabPages[3].ImageKey == "home"));
					Assert.Equal("alice", app.Tab(3).myAccount.acct);
					Assert.Equal("good morning", ControlInstanceView.PlaneString(App.Toots(app.List(3)).Single().content));
					Assert.Single(App.Toots(app.List(0)));
				}
			}
		}
	}
}
