using System;
using System.Collections.Generic;
using System.Reflection;

using Lorronix.Mastodon;

using StreamingClass;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>The rules that the jobs rest on.</summary>
	public class RuleTests
	{
		[Fact]
		public void EmojiShortcodesBecomeCharactersAndOtherColonsStay()
		{
			Assert.Equal("good 👍 at 12:30:45 :nosuch:", ControlInstanceView.ConvertEmoji("good :thumbsup: at 12:30:45 :nosuch:"));
		}

		[Fact]
		public void AccountNamesCarryTheirHostAndDisplayNamesFallBackToTheUserName()
		{
			var local = new AccountClass() { acct = "bob", username = "bob", display_name = "", url = "http://127.0.0.1:3000/@bob" };
			Assert.Equal("bob@127.0.0.1", local.unique_acct);
			Assert.Equal("bob", local.display_name_fix);
			Assert.Equal("carol@far.example", new MentionClass() { acct = "carol@far.example", url = "https://far.example/@carol" }.unique_acct);
		}

		[Fact]
		public void RelativeTimesCountSecondsMinutesHoursAndDays()
		{
			Func<TimeSpan, string> ago = span => new StatusClass() { created_at = DateTime.UtcNow - span }.CreateAtRelativeTime;
			Assert.Equal("59秒前", ago(TimeSpan.FromSeconds(59.5)));
			Assert.Equal("1分前", ago(TimeSpan.FromSeconds(61)));
			Assert.Equal("23時間前", ago(TimeSpan.FromMinutes(23 * 60 + 59)));
			Assert.Equal("2日前", ago(TimeSpan.FromHours(49)));
		}

		[Fact]
		public void SearchesWaitFiveSecondsAfterTheLastOneThatRan()
		{
			var last = typeof(Program).GetField("lastSearch", BindingFlags.Static | BindingFlags.NonPublic);
			last.SetValue(null, DateTime.Now.AddSeconds(-5.5));
			Assert.False(Program.RetryTimer());
			using (var app = new App())
			{
				last.SetValue(null, DateTime.Now.AddSeconds(-4.5));
				Assert.True(Program.RetryTimer());
			}
			Assert.Single(App.Messages);
		}

		[Fact]
		public void ServerAddressesTakeHttpsUnlessTheNameHasAScheme()
		{
			Assert.Equal("https://mastodon.example", new AuthenticateClass() { server = "mastodon.example" }.BaseUrl);
			Assert.Equal("http://127.0.0.1:3000", new AuthenticateClass() { server = "http://127.0.0.1:3000" }.BaseUrl);
		}

		[Fact]
		public void RefusedCallsGiveEmptyAnswers()
		{
			using (var stub = new Stub())
			{
				var stranger = new HttpConnectionClass(new AuthenticateClass() { server = stub.Url, token = "stranger" });
				Assert.Null(AccountClass.verify(stranger).acct);
				Assert.Empty(StatusClass.GetTimeline(stranger));
				Assert.False(RelationshipClass.PostFollow(stranger, 1).following);
				var alice = new AuthenticateClass() { server = stub.Url, token = stub.SignIn("alice") };
				Assert.True(PostingApi.PostFavouriting(alice, 424242).IsEmpty);
				Assert.Empty(ResultsClass.GetSearch(new HttpConnectionClass(alice), "nobody", true).accounts);
			}
		}

		class Recorder : HttpStreamConnectionClass.IStreamEvent
		{
			public readonly List<string> events = new List<string>();
			void Add(string e) { lock (events) events.Add(e); }
			public void OnStart(HttpStreamConnectionClass.eStartType type) => Add(type.ToString());
			public void OnClosed(Exception e) => Add("closed");
			public void OnNotification(NotificationClass n) => Add(n.type);
			public void OnDeleted(long id) => Add("deleted " + id);
			public void OnUpdate(StatusClass status) => Add("update " + status.id);
		}

		[Fact]
		public void StreamReportsItsEventsAndItsEndButNothingAfterCancel()
		{
			var canceled = new Recorder();
			var open = new Recorder();
			string id;
			using (var stub = new Stub())
			{
				string token = stub.SignIn("alice");
				var auth = new AuthenticateClass() { server = stub.Url, token = token };
				auth.instance = InstanceClass.GetInstance(auth);
				var connection = new HttpConnectionClass(auth);
				var stream = new HttpStreamConnectionClass();
				stream.StreamingHome(connection, canceled);
				new HttpStreamConnectionClass().StreamingLocal(connection, open);
				Assert.True(App.Pump(5000, () => canceled.events.Count == 2 && open.events.Count == 2));
				stream.Cancel();
				id = (string)stub.Toot(token, "once")["id"];
				stub.Call(token, "DELETE", $"/api/v1/statuses/{id}");
				Assert.True(App.Pump(5000, () => open.events.Count == 4));
			}
			Assert.True(App.Pump(5000, () => open.events.Count == 5));
			Assert.Equal(new[] { "Connecting", "Connected", "update " + id, "deleted " + id, "closed" }, open.events);
			Assert.Equal(new[] { "Connecting", "Connected" }, canceled.events);
		}
	}
}
