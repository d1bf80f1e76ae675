/*
 * Checks small rules: emoji shortcodes, the display-name and remote-name fallbacks, relative
 * times, the search wait, a refused sign-in, and that a cancelled home stream reports nothing
 * more, even when it is cancelled at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Lorronix.Mastodon;

using StreamingClass;

using Xunit;

namespace Lorronix.Tests
{
	/// <summary>Emoji, account names, relative times, the search interval, a refused sign-in and a cancelled stream.</summary>
	public class RuleTests
	{
		[Fact]
		public void EmojiShortcodesBecomeCharactersAndOtherColonsStay()
		{
			// Only known shortcodes are replaced; the time's colons and an unknown code stay as
			// written.
			Assert.Equal("good 👍 at 12:30:45 :nosuch:", ControlInstanceView.ConvertEmoji("good :thumbsup: at 12:30:45 :nosuch:"));
		}

		[Fact]
		public void RemoteNamesKeepTheirHostAndDisplayNamesFallBackToTheUserName()
		{
			// An empty display name falls back to the username.
			Assert.Equal("bob", new AccountClass() { username = "bob", display_name = "" }.display_name_fix);
			Assert.Equal("carol@far.example", new MentionClass() { acct = "carol@far.example", url = "https://far.example/@carol" }.unique_acct);
		}

		[Fact]
		public void RelativeTimesCountSecondsMinutesHoursAndDays()
		{
			Func<TimeSpan, string> ago = span => new StatusClass() { created_at = DateTime.UtcNow - span }.CreateAtRelativeTime;
			// 59.5 s shows as 59 seconds, so each part is cut down, not rounded; likewise 23 h 59
			// min gives 23 hours and 49 h gives 2 days.
			Assert.Equal("59秒前", ago(TimeSpan.FromSeconds(59.5)));
			Assert.Equal("1分前", ago(TimeSpan.FromSeconds(61)));
			Assert.Equal("23時間前", ago(TimeSpan.FromMinutes(23 * 60 + 59)));
			Assert.Equal("2日前", ago(TimeSpan.FromHours(49)));
		}

		[Fact]
		public void SearchesMayRunAgainFiveSecondsAfterTheLastOne()
		{
			// The private static field is set by reflection to 5.5 seconds ago, past the
			// five-second wait, so RetryTimer reports false.
			typeof(Program).GetField("lastSearch", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, DateTime.Now.AddSeconds(-5.5));
			Assert.False(Program.RetryTimer());
		}

		[Fact]
		public void ARefusedSignInGivesAnAccountWithoutAName()
		{
			// The stub does not know the token "stranger"; verify then returns an account with a
			// null acct rather than failing.
			using (var stub = new Stub())
				Assert.Null(AccountClass.verify(new HttpConnectionClass(new AuthenticateClass() { server = stub.Url, token = "stranger" })).acct);
		}

		class Recorder : HttpStreamConnectionClass.IStreamEvent
		{
			public readonly List<string> events = new List<string>();
			/// <summary>
			/// Locked because the test reads the list while stream callbacks add to it.
			/// </summary>
			void Add(string e) { lock (events) events.Add(e); }
			public void OnStart(HttpStreamConnectionClass.eStartType type) => Add(type.ToString());
			public void OnClosed(Exception e) => Add("closed");
			public void OnNotification(NotificationClass n) => Add(n.type);
			public void OnDeleted(long id) => Add("deleted " + id);
			public void OnUpdate(StatusClass status) => Add("update " + status.id);
		}

		[Fact]
		public void NothingArrivesAfterCancelEvenWhenTheStreamWasCancelledBeforeItsRequestExisted()
		{
			var early = new Recorder();
			var late = new Recorder();
			var open = new Recorder();
			using (var stub = new Stub())
			{
				string token = stub.SignIn("alice");
				var auth = new AuthenticateClass() { server = stub.Url, token = token };
				auth.instance = InstanceClass.GetInstance(auth);
				var connection = new HttpConnectionClass(auth);
				var earlyStream = new HttpStreamConnectionClass();
				earlyStream.StreamingHome(connection, early);
				// Cancelled right after starting, so its request may not exist yet; only
				// Connecting may be recorded.
				earlyStream.Cancel();
				var lateStream = new HttpStreamConnectionClass();
				lateStream.StreamingHome(connection, late);
				new HttpStreamConnectionClass().StreamingHome(connection, open);
				Assert.True(App.Pump(5000, () => late.events.Count == 2 && open.events.Count == 2));
				lateStream.Cancel();
				// With late cancelled, the new toot reaches only open, as its third event.
				stub.Toot(token, "once");
				Assert.True(App.Pump(5000, () => open.events.Count == 3));
			}
			// Disposing the stub ends the open stream, which gives it a fourth event.
			Assert.True(App.Pump(5000, () => open.events.Count == 4));
			Assert.Equal(new[] { "Connecting" }, early.events);
			Assert.Equal(new[] { "Connecting", "Connected" }, late.events);
		}
	}
}
