/*
 * Shows a timeline of Mastodon statuses in an owner-drawn list and lets the user act on the
 * selected one. An instance tab decrypts its credentials, loads the chosen timeline and
 * favourites, and then keeps a stream open; stream events are marshalled to the UI thread and pass
 * through AddRecord, which also forwards each record to the summary tab unless that is switched
 * off. Summary, favourites and tag-search tabs have no connection of their own: they go back
 * through IPrimary.FindInstance to the instance tab that owns a record for its connection, its
 * account and removals. The context menu's Opening handler sets the menu tags and texts that the
 * favourite and boost commands read later, so those commands depend on it having run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Paopao.Properties;

using RestSharp.Extensions.MonoHttp;

using StreamingClass;

namespace Lorronix.Mastodon
{
	public class ControlInstanceView : UserControl, HttpStreamConnectionClass.IStreamEvent
	{
		/// <summary>
		/// Callbacks into the hosting window: shared tabs, the image cache, preferences, the app
		/// title, the auto-scroll flag, and status and notification reporting.
		/// </summary>
		public interface IPrimary
		{
			Image GetCachedImage(string url);
			ControlInstanceView GetSummaryPage();
			ControlInstanceView FindInstance(PaoInstance instance);
			void OnSelectToot(PaoInstance instance, StatusClass status);
			bool PrefSave();
			void SetReplyStatus(PaoInstance instance, StatusClass status);
			ControlInstanceView GetFavInstanceView();
			IEnumerable<PaoInstance> GetInstances();
			void ChangeStreamMode(ControlInstanceView view);
			bool GetAutoScroll();
			void SetAutoScroll(bool isChecked);
			string GetAppTitle();
			void ChangeServerStatus(PaoInstance instance, eServerStatus stat);
			void NotifyEvent(ControlInstanceView page, NotificationClass n);
		}



		/// <summary>
		/// Instance tabs each own one server connection. Summary receives records forwarded from
		/// instance tabs, Fav gathers favourites, and TootResult holds tag-search results.
		/// </summary>
		public enum eTabType
		{
			Summary,
			Fav,
			TootResult,
			Instance,
		}


		[Serializable]
		public enum eStreamingType
		{
			Home,
			Local,
			Federated,
		}


		/// <summary>
		/// Reported to the primary through ChangeState. Down is set when account verification
		/// fails; Disconnected is set when the stream closes.
		/// </summary>
		public enum eServerStatus
		{
			Disconnected,
			Connecting,
			Streaming,
			Down,
		}

		/// <summary>
		/// Serializable per-server settings. The streaming type and the summary opt-out are written
		/// back into this object, so they persist whenever the primary saves preferences.
		/// </summary>
		[Serializable]
		public class PaoInstance
		{
			public int version;
			public string name;
			public frmMastodonAuth.Pref pref = new frmMastodonAuth.Pref();
			public bool tootCheck = true;
			public bool noSummary;
			public PostingApi.ePostVisiblity postVisiblity;
			public PrefCommon prefCommon = new PrefCommon();
			public List<long> follow = new List<long>();
			public List<long> mute = new List<long>();
			public List<long> block = new List<long>();
			public eStreamingType streamType;
		}

		[Serializable]
		public class PrefCommon
		{
			/// <summary>
			/// A value of -1 means no width has been stored yet. The constructor applies stored
			/// widths only when index 0 is at least 0.
			/// </summary>
			public int[] colWidths = new int[] { -1, -1, -1, -1 } ;
		}



		/// <summary>
		/// Attached to each list item as its Tag. linkImageIndex holds indexes into linkImages, and
		/// links holds the anchor URLs that are not media, tags or mentions.
		/// </summary>
		public class RecordInfo
		{
			public PaoInstance instance = null;
			public StatusClass status = null;
			public bool myAccount = false;
			public bool myReplyTo = false;
			public List<int> linkImageIndex = new List<int>();
			public List<string> links = new List<string>();
		}


		/// <summary>
		/// Shared with the caller, so column widths saved here go back into the caller's
		/// preferences object.
		/// </summary>
		private PrefCommon prefCommon;


		/// <summary>
		/// Captures the href value of each anchor tag in a status's HTML, lazily and
		/// case-insensitively, across line breaks.
		/// </summary>
		readonly Regex regLinkTag = new Regex(
			"<a +href=\"(?<url>.*?)\".*?>",
			  RegexOptions.IgnoreCase
			| RegexOptions.Singleline
			);


		/// <summary>
		/// Matches colon-delimited shortcodes. For example, in "hi :smile:" group 1 is "smile".
		/// Because the group is optional, "::" also matches with an empty name.
		/// </summary>
		private static readonly Regex emojiReg = new Regex(":([^:]+)?:");



		/// <summary>
		/// The last state reported to the primary. ChangeState compares against it so that repeated
		/// states are not re-sent, and the status label's double-click reconnects only from Down or
		/// Disconnected.
		/// </summary>
		eServerStatus connectStat = eServerStatus.Disconnected;

		public Font ListFont
		{
			get => lvwToots.Font;
			set => lvwToots.Font = value;
		}



		public readonly eTabType tabType;

		public PaoInstance paoInstance { get; private set; }

		public AccountClass myAccount { get; private set; }
		public Image myAvatarImage { get; private set; }

		public bool isPublicMuted { get => chkNoSummary.Checked; }

		/// <summary>
		/// Reads the primary's flag, which chkScrollStop sets. When it is true, AddRecord restores
		/// the top visible item after an insert so the view does not shift.
		/// </summary>
		bool isScrollStop { get => iPrimary.GetAutoScroll(); }

		/// <summary>
		/// Stored in paoInstance rather than in a field, so a change made with the radio buttons is
		/// saved along with the instance settings.
		/// </summary>
		public eStreamingType streamingType
		{
			get => paoInstance.streamType;
			private set => paoInstance.streamType = value;
		}

		/// <summary>
		/// Turns a three-column width array into the four-column layout by inserting -1 for the
		/// host column at index 1. For example, {50, 80, 200} becomes {50, -1, 80, 200}. Later code
		/// indexes up to 3, so this must run before the widths are read.
		/// </summary>
		void PrefMigrate()
		{
			if(prefCommon.colWidths.Length == 3){
				var a = prefCommon.colWidths;
				prefCommon.colWidths = new int[4];
				prefCommon.colWidths[0] = a[0];
				prefCommon.colWidths[1] = -1;
				prefCommon.colWidths[2] = a[1];
				prefCommon.colWidths[3] = a[2];
			}
		}


		IPrimary iPrimary;
		AuthenticateClass auth = new AuthenticateClass();
		IImageAccess iImageAccess;


		/// <summary>
		/// While true, records are appended in the order the API returns them. After the first
		/// Connect, records are inserted at the top, and the fetched arrays are reversed so that
		/// the newest ends up first.
		/// </summary>
		public bool isFirstLoad = true;

		public bool isRelativeTime;

		/// <summary>
		/// The unique account of the selected status's author. Rows by that same author get their
		/// own background in DrawSubItem.
		/// </summary>
		string selectUser;


		/// <summary>
		/// URL patterns paired with icons. Every match adds its index to a record's linkImageIndex
		/// and draws that icon in the row. The links menu uses only the first matching pattern, so
		/// the list order decides which icon appears there.
		/// </summary>
		readonly List<LinkImage> linkImages = new List<LinkImage>()
		{
			new LinkImage(){pattern = @"https?://www\.pixiv\.net/member_illust\.php\?mode=medium&illust_id=[0-9]+", icon = Resources.pixiv},

			new LinkImage(){pattern = @"https?://live[0-9]*\.nicovideo\.jp/watch/lv[0-9]+", icon = Resources.nico},
			new LinkImage(){pattern = @"https?://nico\.ms/lv[0-9]+", icon = Resources.nico},

			new LinkImage(){pattern = @"https?://www\.nicovideo\.jp/watch/sm[0-9]+", icon = Resources.nico},
			new LinkImage(){pattern = @"https?://nico\.ms/sm[0-9]+", icon = Resources.nico},

			new LinkImage(){pattern = @"https?://www\.youtube\.com/.+\?v=[0-9a-zA-Z]+", icon = Resources.youtube},
			new LinkImage(){pattern = @"https?://youtu\.be/[0-9a-zA-Z]+", icon = Resources.youtube},
		};

		class LinkImage
		{
			public string pattern;
			public Image icon;
		}

		/// <summary>
		/// Sorts newest first: y is compared to x by created_at. It assumes every item's Tag is a
		/// RecordInfo.
		/// </summary>
		class ListViewItemComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				var rx = (x as ListViewItem).Tag as RecordInfo;
				var ry = (y as ListViewItem).Tag as RecordInfo;
				return ry.status.created_at.CompareTo(rx.status.created_at);
			}
		}

		/// <summary>
		/// Row background brushes, used in DrawSubItem in priority order: own or reblogged, then
		/// reply to me, then the selected author, then the window colour.
		/// </summary>
		static readonly Brush lightBlue = new SolidBrush(Color.FromArgb(240, 240, 255));
		static readonly Brush brushMyAccount = new SolidBrush(Color.FromArgb(255, 230, 232));
		private static readonly Brush hilight = SystemBrushes.Highlight;
		private static readonly Brush control = SystemBrushes.Control;
		private static readonly Brush windowColor = SystemBrushes.Window;

		private static readonly Brush selectUserBrush = new SolidBrush(Color.FromArgb(255, 240, 255));



		private static readonly Color HilightText = SystemColors.HighlightText;
		private static readonly Color ControlText = SystemColors.ControlText;
		private static readonly Color Transparent = Color.Transparent;


		private static readonly Image imgFav = Resources.fav;
		private static readonly Image imgBoost = Resources.boost;
		private static readonly Image imgReply_rec = Resources.reply_rec;
		private static readonly Image imgPicture = Resources.picture;
		private static readonly Image imgLink = Resources.link;
		private static readonly Image imgTag = Resources.tag;
		private static readonly Image imgLock = Resources._lock;
		private static readonly Image imgSensitive = Resources.sensitive;
		private static readonly Image icoPixiv = Resources.pixiv;

		/// <summary>
		/// Instance tabs hide the search panel, TootResult hides the tool panel, and all other tabs
		/// hide both. optHome is checked before paoInstance is assigned, and ChangeStreamType
		/// returns early on a null paoInstance, so that first CheckedChanged does nothing. The
		/// later radio selection for instance tabs reaches ChangeStreamType while connection is
		/// still null, so it only calls ChangeStreamMode.
		/// </summary>
		public ControlInstanceView(IPrimary primary, IImageAccess iImageAccess, PaoInstance paoInstance, eTabType tabType, PrefCommon prefCommon)
		{
			InitializeComponent();

			this.tabType = tabType;
			switch (tabType) {
			case eTabType.Instance:
				pnlSearch.Visible = false;
				break;
			case eTabType.TootResult:
				pnlTools.Visible = false;
				break;
			default:
				pnlTools.Visible = false;
				pnlSearch.Visible = false;
				break;
			}
			lblStatus.Text = string.Empty;
			optHome.Checked = true;
			this.iPrimary = primary;
			this.iImageAccess = iImageAccess;
			this.paoInstance = paoInstance;
			this.prefCommon = prefCommon;

			PrefMigrate();
			if (prefCommon.colWidths[0] >= 0) {
				clmTime.Width = prefCommon.colWidths[0];
				// A stored host width of -1 falls back to 0 on instance tabs, which hides the
				// column because every row there comes from the same server. Other tabs fall back
				// to 60.
				clmHost.Width = prefCommon.colWidths[1] >= 0 ? prefCommon.colWidths[1] : (tabType == eTabType.Instance ? 0 : 60);
				clmAcct.Width = prefCommon.colWidths[2];
				clmText.Width = prefCommon.colWidths[3];
			}

			if(tabType != eTabType.Instance){
				optFederated.Visible = false;
				optHome.Visible = false;
				optLocal.Visible = false;
				chkNoSummary.Visible = false;
				lblStatus.Visible = false;
				pnlTools.Visible = false;
				this.Location = new Point(0, 0);
				this.Size = this.ClientSize;
				this.Dock = DockStyle.Fill;

			}
			else {
				switch(streamingType){
				case eStreamingType.Home: optHome.Checked = true; break;
				case eStreamingType.Local: optLocal.Checked = true; break;
				case eStreamingType.Federated: optFederated.Checked = true; break;
				}
				chkNoSummary.Checked = paoInstance.noSummary;
			}
		}

		public HttpConnectionClass connection { get; private set; }

		HttpStreamConnectionClass stream;


		/// <summary>
		/// Decrypts the server name and access token stored in the preferences into the shared auth
		/// object, which the connections created by Connect use.
		/// </summary>
		void MakeAuth()
		{
			auth.server = Crypto.Decrypt(paoInstance.pref.server_name);
			auth.token = Crypto.Decrypt(paoInstance.pref.access_token);
		}


		/// <summary>
		/// Returns true only when account verification fails or throws, in which case the tab is
		/// marked Down and a 30-second reconnect can be offered. Other tabs return false straight
		/// away. On success it fills the list and the favourites tab over a temporary connection,
		/// closes that connection, replaces the persistent connection and starts streaming. Records
		/// already listed are skipped by instance and id, so a reconnect adds only the ones that
		/// are new.
		/// </summary>
		public bool Connect()
		{
			if(tabType != eTabType.Instance) return false;

			ChangeState(eServerStatus.Connecting);
			MakeAuth();
			HttpConnectionClass httpConnection = new HttpConnectionClass(auth);
			try {
				myAccount = AccountClass.verify(httpConnection);
			}
			catch (Exception) {
				myAccount = new AccountClass();
			}
			// An exception is turned into an empty account, so a null acct covers both a failed
			// request and a refused token.
			if (myAccount.acct == null) {
				httpConnection.Close();
				if (MessageBox.Show(
					$"インスタンス {auth.server} の接続に失敗しました\n30秒後に再接続を試みますか？",
					iPrimary.GetAppTitle(),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question
					) == DialogResult.Yes) {
					timReconnect.Enabled = true;
				}
				ChangeState(eServerStatus.Down);
				return true;
			}

			myAvatarImage = iPrimary.GetCachedImage(myAccount.avatar_static);


			auth.instance = InstanceClass.GetInstance(auth);

			StatusClass[] allToots;
			switch (streamingType)
			{
			case eStreamingType.Home:
			default:
				allToots = StatusClass.GetTimeline(httpConnection);
				break;
			case eStreamingType.Local:
				allToots = StatusClass.GetPublicLocalTimeline(httpConnection);
				break;
			case eStreamingType.Federated:
				allToots = StatusClass.GetPublicTimeline(httpConnection);
				break;
			}
			// A reconnect inserts each record on top, so it adds the unlisted ones oldest first.
			if (!isFirstLoad) Array.Reverse(allToots);
			lvwToots.BeginUpdate();
			foreach (var i in allToots)
			{
				if (!IsListed(paoInstance, i.id)) AddRecord(paoInstance, i);
			}
			lvwToots.EndUpdate();

			// Favourites are added to the shared favourites tab, tagged with this instance so
			// IsListed there can tell servers apart.
			var fav = StatusClass.GetFavourites(httpConnection);
			var favView = iPrimary.GetFavInstanceView();
			if (!isFirstLoad) Array.Reverse(fav);
			foreach(var i in fav)
				if (!favView.IsListed(paoInstance, i.id)) favView.AddRecord(paoInstance, i);
			httpConnection.Close();
			isFirstLoad = false;

			// The old persistent connection is disposed before a new one is created with the same
			// auth; ConnectStream then disposes any previous stream.
			if (connection != null) connection.Dispose();
			connection = new HttpConnectionClass(auth);
			ConnectStream();

			return false;
		}


		/// <summary>
		/// The timer is switched off first so it fires once. If Connect fails again it asks the
		/// user before enabling the timer again.
		/// </summary>
		private void timReconnect_Tick(object sender, EventArgs e)
		{
			timReconnect.Enabled = false;
			Connect();
		}


		/// <summary>
		/// Starts the streaming endpoint that matches streamingType, passing this view as the event
		/// sink.
		/// </summary>
		void ConnectStream()
		{
			// The stream's events Invoke on this view; under Mono that runs on the stream's thread until the handle exists (a tab never shown has none).
			if (!IsHandleCreated) CreateHandle();
			if (stream != null) stream.Dispose();
			stream = new HttpStreamConnectionClass();
			switch (streamingType)
			{
			case eStreamingType.Home: stream.StreamingHome(connection, this); break;
			case eStreamingType.Local: stream.StreamingLocal(connection, this); break;
			case eStreamingType.Federated: stream.StreamingPublic(connection, this); break;
			}
		}


		/// <summary>改行を残してタグを除去</summary>
		public static string RemoveTagToMultiLine(string s)
		{
			return RemoveTag(s.Replace("<br />", "\n").Replace("<br>", "\n").Replace("</p>", "\n").Trim());
		}

		/// <summary>絵文字コードを変換</summary>
		public static string ConvertEmoji(string s)
		{
			MatchCollection m = emojiReg.Matches(s);
			foreach (Match i in m)
			{
				s = s.Replace(i.Value, Emoji.Name2Char(i.Groups[1].Value));
			}
			return s;
		}

		/// <summary>HTML用のデコードを行う</summary>
		public static string HtmlDecode(string html)
		{
			return HttpUtility.HtmlDecode(html).Replace("&apos;", "'");
		}



		/// <summary>プレーンテキストに変換(改行を残す)</summary>
		public static string PlainStringMultiline(string s)
		{
			return ConvertEmoji(HtmlDecode(RemoveTagToMultiLine(s)));
		}

		/// <summary>プレーンテキストに変換</summary>
		public static string PlainString(string s)
		{
			return ConvertEmoji(HtmlDecode(RemoveTag(s)));
		}

		/// <summary>タグを除去</summary>
		public static string RemoveTag(string s)
		{
			// A lazy match, so each tag is removed separately and the text between tags is kept.
			return Regex.Replace(s, "<.*?>", string.Empty);
		}


		/// <summary>
		/// Invoke moves the work to the UI thread. The stream-type radios are disabled while
		/// connecting and enabled again once streaming starts, and the label and the reported state
		/// follow.
		/// </summary>
		void HttpStreamConnectionClass.IStreamEvent.OnStart(HttpStreamConnectionClass.eStartType type)
		{
			Invoke((MethodInvoker)(() =>
			{
				if (type == HttpStreamConnectionClass.eStartType.Connecting){
					optHome.Enabled = false;
					optLocal.Enabled = false;
					optFederated.Enabled = false;
					lblStatus.Text = "接続中";
					lblStatus.ForeColor = Color.Purple;
					ChangeState(eServerStatus.Connecting);
				}
				else{
					optHome.Enabled = true;
					optLocal.Enabled = true;
					optFederated.Enabled = true;
					lblStatus.Text = "ｽﾄﾘｰﾑ中";
					lblStatus.ForeColor = Color.Green;
					ChangeState(eServerStatus.Streaming);
				}
			}));
		}

		/// <summary>
		/// Cancels the stream and marks the tab Disconnected. Nothing reconnects automatically
		/// here; a double-click on the status label calls Connect.
		/// </summary>
		void HttpStreamConnectionClass.IStreamEvent.OnClosed(Exception e)
		{
			Invoke((MethodInvoker)(() =>
			{
				stream.Cancel();
				lblStatus.Text = "切断";
				lblStatus.ForeColor = Color.Red;
				ChangeState(eServerStatus.Disconnected);
			}));
		}

		void HttpStreamConnectionClass.IStreamEvent.OnNotification(NotificationClass n)
		{
			Invoke((MethodInvoker)(() =>
			{
				iPrimary.NotifyEvent(this, n);
			}));
		}

		/// <summary>
		/// A deletion is removed from this tab and from the summary tab, since AddRecord may have
		/// forwarded the record there.
		/// </summary>
		void HttpStreamConnectionClass.IStreamEvent.OnDeleted(long id)
		{
			Invoke((MethodInvoker)(() =>
			{
				RemoveRecord(id);
				iPrimary.GetSummaryPage().RemoveRecord(id);
			}));
		}


		/// <summary>
		/// Matches on the outer status id only, without checking the instance, and stops after the
		/// first item it removes.
		/// </summary>
		void RemoveRecord(long id)
		{
			foreach (ListViewItem i in lvwToots.Items)
			{
				RecordInfo info = i.Tag as RecordInfo;
				if (info.status.id == id)
				{
					lvwToots.Items.Remove(i);
					lvwToots.Invalidate();
					break;
				}
			}
		}


		void RemoveRecord(StatusClass status)
		{
			RemoveRecord(status.id);
		}


		/// <summary>
		/// Compares the instance by reference and the outer status id, so the same id from two
		/// servers counts as two records.
		/// </summary>
		bool IsListed(PaoInstance instance, long id)
		{
			foreach (ListViewItem i in lvwToots.Items)
			{
				RecordInfo info = i.Tag as RecordInfo;
				if (info.instance == instance && info.status.id == id) return true;
			}
			return false;
		}


		/// <summary>
		/// Matches on the inner (boosted or own) status id and updates every matching item. A boost
		/// wrapper keeps its outer status and gets the new inner one; a plain record has its status
		/// replaced.
		/// </summary>
		void UpdateRecord(StatusClass status)
		{
			foreach (ListViewItem i in lvwToots.Items)
			{
				RecordInfo info = i.Tag as RecordInfo;
				if (info.status.targetStatus.id == status.id)
				{
					if (info.status.reblog != null) info.status.reblog = status;
					else info.status = status;
					i.Tag = info;
					lvwToots.Invalidate();
				}
			}
		}


		/// <summary>
		/// The sub-items are added in column order: time, host, account, text. A status whose
		/// content is blank or whitespace returns before being added. The time column shows the
		/// full date only on the favourites tab, and " B" marks a boost.
		/// </summary>
		void AddRecord(RecordInfo rec)
		{
			ListViewItem item = new ListViewItem();
			item.Tag = rec;

			StatusClass status = rec.status;
			StatusClass oStatus = status.targetStatus;
			if (oStatus.media_attachments.Length != 0)
				item.ImageIndex = 0;
			string s = oStatus.content;

			if (s.TrimEnd().Length == 0) return;

			if(oStatus.targetStatus.spoiler_text.Length > 0){
				s = $"{oStatus.spoiler_text} {s}";
			}

			item.Text = oStatus.created_at.ToLocalTime().ToString(tabType == eTabType.Fav ? "yyyy/MM/dd HH:mm:ss" : "HH:mm:ss")
				+ (status.reblog != null ? " B" : string.Empty);
			item.SubItems.Add(rec.instance.name);
			item.SubItems.Add(PlainString(oStatus.account.display_name_fix));
			item.SubItems.Add(PlainString(s));

			item.ToolTipText = PlainString(RemoveTagToMultiLine(s));

			var topItem = lvwToots.TopItem;

			if (isFirstLoad)
				lvwToots.Items.Add(item);
			else
				lvwToots.Items.Insert(0, item);

			if (isScrollStop) lvwToots.TopItem = topItem;

			// Caps the list at 10000 items by dropping from the end, which holds the oldest
			// entries once inserts go to the top.
			while (lvwToots.Items.Count > 10000)
			{
				lvwToots.Items.RemoveAt(lvwToots.Items.Count - 1);
			}

		}


		/// <summary>
		/// Builds the RecordInfo, adds it here, and forwards the same object to the summary tab
		/// unless the opt-out box is checked. Ownership and reply flags compare against the account
		/// of the instance tab that FindInstance returns, so that tab must already have connected.
		/// </summary>
		void AddRecord(PaoInstance instance, StatusClass status)
		{
			RecordInfo rec = new RecordInfo() {
				instance = instance,
				status = status,
			};
			var instanceView = iPrimary.FindInstance(instance);
			rec.myAccount = (status.account.id == instanceView.myAccount.id);

			// The content is URL-decoded and &amp; is restored, so the link patterns see plain
			// URLs. The later link scan uses the raw content.
			string decodeContent = HttpUtility.UrlDecode(status.targetStatus.content).Replace("&amp;", "&");

			for (int i = 0; i < linkImages.Count; i++)
			{
				if (Regex.IsMatch(decodeContent, linkImages[i].pattern))
					rec.linkImageIndex.Add(i);
			}

			// A null reply account becomes -1 and so never equals a real account id.
			if ((status.in_reply_to_account_id ?? -1) == instanceView.myAccount.id)
				rec.myReplyTo = true;

			string url;
			// Anchors that point at a media attachment, a tag or a mention are skipped; only the
			// remaining hrefs become links for the menu and the link icon.
			foreach (Match i in regLinkTag.Matches(status.targetStatus.content))
			{
				bool matched;
				url = i.Groups[1].Value;
				matched = false;
				foreach (var ii in status.targetStatus.media_attachments){
					if (ii.text_url == url){
						matched = true;
						break;
					}
				}
				if (matched) continue;
				
				matched = false;
				foreach(var ii in status.targetStatus.tags){
					if(ii.url == url){
						matched = true;
						break;
					}
				}
				if (matched) continue;
				
				matched = false;
				foreach(var ii in status.targetStatus.mentions){
					if(ii.url == url){
						matched = true;
						break;
					}
				}
				if (matched) continue;

				rec.links.Add(url);
			}
			AddRecord(rec);

			if (!chkNoSummary.Checked && paoInstance != null && iPrimary != null)
				iPrimary.GetSummaryPage().AddRecord(rec);
		}

		/// <summary>
		/// Stream callbacks arrive off the UI thread, so the record is added through Invoke.
		/// </summary>
		void HttpStreamConnectionClass.IStreamEvent.OnUpdate(StatusClass status)
		{
			Invoke((MethodInvoker)(() =>
			{
				AddRecord(paoInstance, status);
			}));
		}


		void OnUpdatePublic(StatusClass status)
		{
			Invoke((MethodInvoker)(() =>
			{
				AddRecord(paoInstance, status);
			}));
		}

		/// <summary>
		/// Selecting a row tells the primary and stores the author, then invalidates the list so
		/// other rows by that author are repainted with the selected-author background.
		/// </summary>
		private void lvwToots_SelectedIndexChanged(object sender, EventArgs e)
		{
			var info = SelectedItem;
			if (info == null) return;

			iPrimary.OnSelectToot(info.instance, info.status);

			selectUser = info.status.account.unique_acct;
			lvwToots.Invalidate();
		}

        private void lvwToots_DoubleClick(object sender, EventArgs e)
		{
			var info = SelectedItem;
			if (info == null) return;
			// Only URLs that begin with "http" are opened.
			if (info.status.targetStatus.url.IndexOf("http") == 0)
				Program.OpenUrl(info.status.targetStatus.url);
		}

		/// <summary>
		/// Null unless exactly one item is selected, so the commands do nothing when several items
		/// or none are selected.
		/// </summary>
		RecordInfo SelectedItem
		{
			get
			{
				if (lvwToots.SelectedItems.Count != 1) return null;
				return lvwToots.SelectedItems[0].Tag as RecordInfo;
			}
		}





		/// <summary>
		/// The three radio buttons share this handler, so one switch can raise it more than once.
		/// The stream is restarted, and preferences saved, only when the type actually changed and
		/// a connection exists. The primary is told in every case.
		/// </summary>
		private void ChangeStreamType(object sender, EventArgs e)
		{
			if (tabType != eTabType.Instance) return;
			if (paoInstance == null) return;

			var oldStreamingType = streamingType;
			if (optFederated.Checked) streamingType = eStreamingType.Federated;
			else if (optLocal.Checked) streamingType = eStreamingType.Local;
			else streamingType = eStreamingType.Home;

			if(connection != null){
				if(oldStreamingType != streamingType){
					iPrimary.PrefSave();
					if (stream != null) stream.Cancel();
					connection.Reopen();

					ConnectStream();
				}
			}

			iPrimary.ChangeStreamMode(this);
		}

		/// <summary>
		/// The Tag was set while the menu opened: true means favourite, false means unfavourite.
		/// The request runs on the owning instance tab's connection, and a non-empty result
		/// refreshes the rows here and adds the status to, or removes it from, the favourites tab.
		/// </summary>
		private void cmdFav_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;
			var si = iPrimary.FindInstance(record.instance);
			if (si == null) return;
			if ((bool)cmdFav.Tag)
			{
				var s = PostingApi.PostFavouriting(si.connection.auth, record.status.targetStatus.id);
				if(!s.IsEmpty){
					UpdateRecord(s);
					iPrimary.GetFavInstanceView().AddRecord(si.paoInstance, s);
				}
			}
			else
			{
				var s = PostingApi.PostUnfavouriting(si.connection.auth, record.status.targetStatus.id);
				if (!s.IsEmpty){
					UpdateRecord(s);
					iPrimary.GetFavInstanceView().RemoveRecord(s);
				}
			}
		}



		/// <summary>
		/// Cancels the menu when there is no single selection. Otherwise it rebuilds the texts,
		/// tags and submenus from the selected record's inner status. Null counts show as "0", and
		/// the client entry is enabled only when the application has a website.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			var record = SelectedItem;
			if (record == null){
				e.Cancel = true;
				return;
			}

			var status = record.status.targetStatus;
			if (status.favourited == null || status.favourited == false){
				cmdFav.Text = "お気に入り";
				cmdFav.Tag = true;
			}
			else{
				cmdFav.Text = "お気に入り解除";
				cmdFav.Tag = false;
			}
			if(status.reblogged ?? false){
				cmdBoost.Text = "ブースト解除";
				cmdBoost.Tag = false;
			}
			else{
				cmdBoost.Text = "ブースト";
				cmdBoost.Tag = true;
			}
			cmdShowReply.Enabled = true;
			cmdDelete.Enabled = record.myAccount;
			mnuFavCount.Text = $"ファボ数:{status.favorites_count ?? "0"}";
			mnuBoostCount.Text = $"ブースト数:{status.reblogs_count ?? "0"}";

			if (status.application == null) cmdClientName.Visible = false;
			else
			{
				cmdClientName.Visible = true;
				cmdClientName.Text = $"アプリ：{status.application.name}";
				cmdClientName.Enabled = status.application.website != null;
				cmdClientName.Tag = status.application;
			}

			if (status.media_attachments.Length != 0)
			{
				mnuImages.Visible = true;
				mnuImages.DropDownItems.Clear();
				foreach (var m in status.media_attachments)
				{

					var item = AddSubmenu(mnuImages, m.url);
					if (status.sensitive ?? false) item.Image = imgSensitive;

					item.Tag = m;
					item.Click += delegate (object sms, EventArgs sme)
					{
						OpenImage((sms as ToolStripMenuItem).Tag as MediaAttachmentsClass);
					};
				}
				// The "open all" entry is added only when there are two or more attachments. It
				// reads the array back from its own Tag.
				if (status.media_attachments.Length > 1)
				{
					var sm = AddSubmenu(mnuImages, "すべて開く");
					sm.Tag = status.media_attachments;
					sm.Click += delegate(object sms, EventArgs sme){
						foreach(MediaAttachmentsClass i in sm.Tag as MediaAttachmentsClass[]){
							OpenImage(i);
						}
					};
				}
			}
			else mnuImages.Visible = false;



			if(record.links.Count > 0){
				mnuLinks.DropDownItems.Clear();
				foreach(var i in record.links){
					string s = HttpUtility.UrlDecode(i).Replace("&amp;", "&");
					var item = AddSubmenu(mnuLinks, s);

					// Only the first matching pattern's icon is shown on the menu entry.
					for(int ic=0; ic<linkImages.Count; ic++)
					{
						if (Regex.IsMatch(s, linkImages[ic].pattern)) {
							item.Image = linkImages[ic].icon;
							break;
						}
					}

					item.Tag = i;
					item.Click += delegate(object sms, EventArgs sme){
						var t = sms as ToolStripMenuItem;
						if(t.Text.IndexOf("http") == 0)
							Program.OpenUrl(t.Text);
					};
				}
				mnuLinks.Visible = true;
			}
			else mnuLinks.Visible = false;


			if(status.tags.Length != 0){
				mnuTags.DropDownItems.Clear();
				foreach(var i in status.tags){
					var sm = AddSubmenu(mnuTags, $"#{i.name}");
					// The handler reads sm.Tag when it is clicked, which is after the assignment
					// below. On a tag-search tab the name goes into the search box; on other tabs
					// the main window opens a tag search.
					sm.Click += delegate(object sms, EventArgs sme){
						var t = sm.Tag as TagClass;
						if (tabType == eTabType.TootResult)
						{
							txtSearchValue.Text = t.name;
						}
						else
						{
							Program.main.ActiveTagSearchView(t.name);
						}
					};
					sm.Tag = i;
				}
				mnuTags.Visible = true;
			}
			else mnuTags.Visible = false;

			chkScrollStop.Checked = isScrollStop;
		}

		/// <summary>
		/// Non-image media, and images when the URL does not begin with "http", are handled
		/// differently: non-image types open externally, and URLs without "http" are ignored. With
		/// caching on, an image is read from its cache file when present, or else downloaded and
		/// written there. Download failures are shown in a message box, and the preview form
		/// disposes itself when closed.
		/// </summary>
		void OpenImage(MediaAttachmentsClass media)
		{
			if (media.url.IndexOf("http") == 0)
			{
				if(media.type != "image"){
					Program.OpenUrl(media.url);
				}
				else {
					Image img = null;
					if(Program.main.chkCachedAvatarImage.Checked){
						string cacheFilename = Extentions.CachePath(media.url, "image");
						if (File.Exists(cacheFilename)) img = Image.FromStream(new MemoryStream(File.ReadAllBytes(cacheFilename)));
						else {
							try {
								using(var wc = new WebClient()){
									byte[] img_bin = wc.DownloadData(media.url);
									img = Image.FromStream(new MemoryStream(img_bin));
									using(var fs = new FileStream(cacheFilename, FileMode.Create)) fs.Write(img_bin, 0, img_bin.Length);
								}
							}
							catch(Exception ex){ MessageBox.Show(ex.Message, iPrimary.GetAppTitle()); }
						}
					}
					else {
						try {
							using(var wc = new WebClient())
								img = Image.FromStream(new MemoryStream(wc.DownloadData(media.url)));
						}
						catch(Exception ex){ MessageBox.Show(ex.Message, iPrimary.GetAppTitle()); }
					}
					if (img != null){
						var frm = new frmImgPreview(img);
						frm.Owner = Program.main;
						frm.FormClosed += (fo, fe) => frm.Dispose();
						frm.Show(this);
					}
				}
			}
		}


		/// <summary>
		/// Adds a menu item with the given text to the parent's drop-down and returns it.
		/// </summary>
		ToolStripMenuItem AddSubmenu(ToolStripMenuItem parentMenu, string text)
		{
			if (text == "-")
			{
				var sep = new ToolStripSeparator();
				sep.Size = new Size(203, 6);
				return null;
			}

			var item = new ToolStripMenuItem();
			item.Text = text;
			parentMenu.DropDownItems.Add(item);
			return item;
		}



		/// <summary>
		/// Boosting sends the outer status id and refreshes with the response's inner reblog, which
		/// UpdateRecord matches against the rows' inner ids. Unboosting sends the inner id and
		/// refreshes with the response itself.
		/// </summary>
		private void cmdBoost_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;
			var si = iPrimary.FindInstance(record.instance);
			if (si == null) return;

			if ((bool)cmdBoost.Tag)
			{
				var s = PostingApi.PostReblogging(si.connection.auth, record.status.id);
				if(!s.IsEmpty)
					UpdateRecord(s.reblog);
			}
			else
			{
				var s = PostingApi.PostUnreblogging(si.connection.auth, record.status.targetStatus.id);
				if (!s.IsEmpty)
					UpdateRecord(s);
			}

		}

		/// <summary>
		/// The confirmation defaults to No. Off an instance tab, the record is also removed from
		/// the owning instance tab.
		/// </summary>
		private void cmdDelete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("削除しますか？", Program.main.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			var record = SelectedItem;
			if (record == null) return;
			var si = iPrimary.FindInstance(record.instance);
			if (si == null) return;

			PostingApi.DeletePost(si.connection.auth, record.status.id);
			RemoveRecord(record.status);
			if (tabType != eTabType.Instance) si.RemoveRecord(record.status);
		}
		

		private void cmdClientName_Click(object sender, EventArgs e)
		{
			var app = cmdClientName.Tag as ApplicationClass;
			if (app.website.IndexOf("http") == 0)
				Program.OpenUrl(app.website);
		}

		private void cmdReply_Click(object sender, EventArgs e)
		{
			var info = SelectedItem;
			if (info == null) return;
			// Off an instance tab, the record is first selected in the owning instance tab before
			// the reply target is set.
			if(tabType != eTabType.Instance) iPrimary.FindInstance(info.instance).SelectedRecord(info.status.targetStatus);
			iPrimary.SetReplyStatus(info.instance, info.status.targetStatus);
		}

		/// <summary>
		/// Clears the selection, scrolls the first item with the same outer id to the top, then
		/// selects and focuses it. Returns false when no item matches.
		/// </summary>
		public bool SelectedRecord(StatusClass s)
		{
			foreach (ListViewItem i in lvwToots.Items)
			{
				RecordInfo r = i.Tag as RecordInfo;
				if (r.status.id == s.id)
				{
					lvwToots.SelectedIndices.Clear();
					lvwToots.TopItem = i;
					i.Selected = true;
					i.Focused = true;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The opt-out is saved into the instance settings, and AddRecord checks the box itself for
		/// every later record.
		/// </summary>
		private void chkNoSummary_CheckedChanged(object sender, EventArgs e)
		{
			paoInstance.noSummary = chkNoSummary.Checked;
			iPrimary.ChangeStreamMode(this);
		}



		private void cmdShowAccountWindow_Click(object sender, EventArgs e)
		{
			var info = SelectedItem;
			if (info == null) return;

			var frm = new frmAccountView(iImageAccess, info.status.targetStatus.account, this, info.myAccount);
			frm.Icon = Resources.mainIcon;
			frm.Owner = Program.main;
			frm.FormClosed += (fs, fe) => frm.Dispose();
			frm.Show(this);
		}

		private void chkScrollStop_Click(object sender, EventArgs e)
		{
			iPrimary.SetAutoScroll(chkScrollStop.Checked);
		}

		public void RefreshList()
		{
			lvwToots.Invalidate();
		}

		/// <summary>
		/// The comparer is set only for this sort and then cleared, so later inserts stay where
		/// AddRecord puts them.
		/// </summary>
		public void ItemSort()
		{
			lvwToots.ListViewItemSorter = new ListViewItemComparer();
			lvwToots.Sort();
			lvwToots.ListViewItemSorter = null;
		}

        void lvwToots_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
			e.DrawDefault = true;
        }


        /// <summary>
        /// Because the list is owner-drawn, every cell is painted here. A focused row takes the
        /// highlight; otherwise the background brush is picked by priority. Columns 0 and 1 draw
        /// text only. Columns 2 and 3 first draw square icons left to right, then the text in the
        /// width that remains.
        /// </summary>
        void lvwToots_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			RecordInfo record = e.Item.Tag as RecordInfo;
			Graphics g = e.Graphics;
			StatusClass status = record.status.targetStatus;
			bool focused = e.Item.Focused;

			if (focused)
				e.Graphics.FillRectangle(hilight, e.Bounds);
			else{
				if(record.myAccount || (status.reblogged ?? false))
					e.Graphics.FillRectangle(brushMyAccount, e.Bounds);
				else if (record.myReplyTo)
					e.Graphics.FillRectangle(lightBlue, e.Bounds);
				else if(selectUser == record.status.account.unique_acct)
					e.Graphics.FillRectangle(selectUserBrush, e.Bounds);
				else
					e.Graphics.FillRectangle(windowColor, e.Bounds);
			}

			switch (e.ColumnIndex)
			{
			case 0:
				if (isRelativeTime){
					TextRenderer.DrawText(
						g, record.status.CreateAtRelativeTime, lvwToots.Font, e.Bounds,
						focused ? HilightText : ControlText,
						Transparent,
						TextFormatFlags.Right | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix
					);
				}
				else{
					TextRenderer.DrawText(
						g, e.SubItem.Text, lvwToots.Font, e.Bounds,
						focused ? HilightText : ControlText,
						Transparent,
						TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix
					);
				}
				return;
			case 1:
				TextRenderer.DrawText(
					g, e.SubItem.Text, lvwToots.Font, e.Bounds,
					focused ? HilightText : ControlText,
					Transparent,
					TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix
				);
				return;
			}


			// The icon side is the cell height minus 2. For example, with an 18-pixel cell the
			// icons are 16 by 16, and after a lock icon and a boost icon the text starts 32 pixels
			// in.
			Rectangle r = e.Bounds;
			r.Width = r.Height - 2;
			r.Height = r.Width;
			r.X = e.Bounds.Left;
			int w = r.Width;

			switch (e.ColumnIndex)
			{
			case 2: //Acct
				if (status.account.locked)
				{
					g.DrawImage(imgLock, r);
					r.X += w;
				}
				if (record.status.reblog != null){
					g.DrawImage(imgBoost, r);
					r.X += w;
				}
				break;
			case 3: //text
				if ((status.in_reply_to_id ?? 0) > 0){
					g.DrawImage(imgReply_rec, r);
					r.X += w;
				}
				if (status.reblogged ?? false){
					g.DrawImage(imgBoost, r);
					r.X += w;
				}
				if (status.sensitive ?? false){
					g.DrawImage(imgSensitive, r);
					r.X += w;
				}
				for (int i = 0; i < status.media_attachments.Length; i++){
					g.DrawImage(imgPicture, r);
					r.X += w;
				}
				foreach (int i in record.linkImageIndex){
					g.DrawImage(linkImages[i].icon, r);
					r.X += w;
				}
				if (status.favourited ?? false){
					g.DrawImage(imgFav, r);
					r.X += w;
				}
				if (record.links.Count > 0){
					g.DrawImage(imgLink, r);
					r.X += w;
				}
				if (status.tags.Length != 0){
					g.DrawImage(imgTag, r);
					r.X += w;
				}
				break;
			}

			// The remaining width is the cell's right edge minus the current x. With a 200-pixel
			// cell and two 16-pixel icons, this leaves 168 pixels for text.
			r.Width = e.Bounds.Width - r.Left + e.Bounds.Left;
			TextRenderer.DrawText(
				g, e.SubItem.Text, lvwToots.Font, r,
				focused ? HilightText : ControlText,
				Transparent,
				TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix
			);
		}

		/// <summary>
		/// Saves every column's width except the host column, which is saved only when the user
		/// resizes that column itself. The 0 width used on instance tabs therefore stays unsaved
		/// until then.
		/// </summary>
		void lvwToots_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			foreach (ColumnHeader c in lvwToots.Columns)
				if (c.Index != 1 || e.ColumnIndex == 1) prefCommon.colWidths[c.Index] = c.Width;
		}

		private void lblStatus_DoubleClick(object sender, EventArgs e)
		{
			if (connectStat == eServerStatus.Down || connectStat == eServerStatus.Disconnected)
				Connect();
		}


		/// <summary>
		/// The primary is notified only on a real change, so repeated Connecting events from the
		/// stream are not re-sent.
		/// </summary>
		void ChangeState(eServerStatus newStat)
		{
			if (connectStat == newStat) return;
			connectStat = newStat;
			iPrimary.ChangeServerStatus(paoInstance, newStat);
		}

		/// <summary>
		/// Fetches the thread context and adds descendants from last to first, then the selected
		/// status, then ancestors from last to first. It returns early when the owning tab has no
		/// connection.
		/// </summary>
		private void cmdShowReply_Click(object sender, EventArgs e)
		{
			var info = SelectedItem;
			if (info == null) return;
			var conn = iPrimary.FindInstance(info.instance).connection;
			if (conn == null) return;

			var frmShow = new frmReply(iImageAccess);
			frmShow.Owner = Program.main;
			frmShow.FormClosed += (s2, e2) => frmShow.Dispose();
			StatusContext s = StatusClass.GetStatusContext(conn, info.status.targetStatus.id);
			for (int i = s.descendants.Length - 1; i >= 0; i--)
			{
				frmShow.AddRecord(s.descendants[i], false);
			}
			frmShow.AddRecord(info.status.targetStatus, false);
			for (int i = s.ancestors.Length - 1; i >= 0; i--)
			{
				frmShow.AddRecord(s.ancestors[i], false);
			}
			frmShow.Show(this);
		}

		/// <summary>
		/// Returns the outer status, which can be a boost wrapper, of the first item whose id
		/// matches. Returns null for a null id or no match.
		/// </summary>
		public StatusClass FindCachedStatus(long? id)
		{
			if(!(id is null))
				foreach(ListViewItem record in lvwToots.Items)
				{
					var status = (record.Tag as RecordInfo).status;
					if (status.id == id) return status;
				}

			return null;
		}

		private void cmdClipCopy_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;
			StatusClass.ToClipboard(record.status.targetStatus);
		}

		private void lvwToots_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C) cmdClipCopy_Click(null, null);
		}

		/// <summary>
		/// The follow, unfollow, mute and block commands share one pattern: they confirm with No as
		/// the default, call the owning tab's connection, and report success only when the returned
		/// relationship shows the expected flag.
		/// </summary>
		private void cmdFollow_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;

			var pao = iPrimary.FindInstance(record.instance);
			if (pao == null) return;

			if (MessageBox.Show(
				$"{record.status.targetStatus.account.display_name_fix} さんをフォローしますか？",
				Program.main.Text,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			var rel = RelationshipClass.PostFollow(pao.connection, record.status.targetStatus.account.id);
			if (rel.following){
				MessageBox.Show("フォローしました", Program.main.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void cmdUnfollow_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;

			var pao = iPrimary.FindInstance(record.instance);
			if (pao == null) return;

			if (MessageBox.Show(
				$"{record.status.targetStatus.account.display_name_fix} さんのフォローを解除しますか？",
				Program.main.Text,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			var rel = RelationshipClass.PostUnfollow(pao.connection, record.status.targetStatus.account.id);
			if (rel.following == false){
				MessageBox.Show("フォロー解除しました", Program.main.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void cmdMuteRT_Click(object sender, EventArgs e)
		{
		}

		private void cmdMute_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;

			var pao = iPrimary.FindInstance(record.instance);
			if (pao == null) return;

			if (MessageBox.Show(
				$"{record.status.targetStatus.account.display_name_fix} さんをミュートしますか？",
				Program.main.Text,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			var rel = RelationshipClass.PostMute(pao.connection, record.status.targetStatus.account.id);
			if (rel.muting){
				MessageBox.Show("ミュートしました", Program.main.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void cmdBlock_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;

			var pao = iPrimary.FindInstance(record.instance);
			if (pao == null) return;

			if (MessageBox.Show(
				$"{record.status.targetStatus.account.display_name_fix} さんをブロックしますか？",
				Program.main.Text,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			var rel = RelationshipClass.PostBlock(pao.connection, record.status.targetStatus.account.id);
			if (rel.blocking){
				MessageBox.Show("ブロックしました", Program.main.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		private void cmdReport_Click(object sender, EventArgs e)
		{
			var record = SelectedItem;
			if (record == null) return;

			var pao = iPrimary.FindInstance(record.instance);

		}

		/// <summary>
		/// Returns at once when the text is empty or Program.RetryTimer reports true. Otherwise it
		/// clears the list and adds each instance's tag results, so duplicates across servers stay
		/// as separate rows.
		/// </summary>
		private void cmdSearch_Click(object sender, EventArgs e)
		{
			var tag = txtSearchValue.Text.Trim();
			if (tag.Length == 0) return;

			if (Program.RetryTimer()) return;

			Cursor = Cursors.WaitCursor;
			lvwToots.BeginUpdate();
			lvwToots.Items.Clear();

			foreach (var server in iPrimary.GetInstances())
			{
				var list = StatusClass.GetTag(server.name, tag);
				foreach (var l in list)
					AddRecord(server, l);
			}

			lvwToots.EndUpdate();
			cmdListClear.Enabled = lvwToots.Items.Count > 0;
			Cursor = Cursors.Default;
		}

		private void txtSearchValue_TextChanged(object sender, EventArgs e)
		{
			cmdSearch.Enabled = txtSearchValue.Text.Trim().Length > 0;
		}

		/// <summary>
		/// Enter runs the search, and suppressing the key press keeps the Enter from reaching the
		/// text box.
		/// </summary>
		private void txtSearchValue_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return){
				cmdSearch_Click(null, null);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Only a tag-search tab is actually cleared. The button's state is then recomputed from
		/// whatever remains.
		/// </summary>
		private void cmdListClear_Click(object sender, EventArgs e)
		{
			if (tabType == eTabType.TootResult) lvwToots.Items.Clear();
			cmdListClear.Enabled = lvwToots.Items.Count > 0;
			txtSearchValue.Focus();
			txtSearchValue.SelectAll();
		}

		/// <summary>
		/// The connection and the stream are released only on the disposing path, and only when
		/// components exists.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)){
				components.Dispose();

				if (connection != null){
					connection.Dispose();
					connection = null;
				}
				if (stream != null)
				{
					stream.Dispose();
					stream = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The columns are added in the order time, host, account, text, which matches both the
		/// sub-item order in AddRecord and the column indexes in DrawSubItem. The reconnect timer's
		/// interval of 30000 ms matches the 30-second prompt in Connect.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.lvwToots = new ListViewBuffed();
			this.clmTime = new ColumnHeader();
			this.clmHost = new ColumnHeader();
			this.clmAcct = new ColumnHeader();
			this.clmText = new ColumnHeader();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.cmdReply = new ToolStripMenuItem();
			this.cmdClipCopy = new ToolStripMenuItem();
			this.cmdShowReply = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.cmdFav = new ToolStripMenuItem();
			this.cmdBoost = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.cmdDelete = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.mnuFavCount = new ToolStripMenuItem();
			this.mnuBoostCount = new ToolStripMenuItem();
			this.cmdClientName = new ToolStripMenuItem();
			this.mnuImages = new ToolStripMenuItem();
			this.mnuLinks = new ToolStripMenuItem();
			this.mnuTags = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.cmdAcct = new ToolStripMenuItem();
			this.cmdFollow = new ToolStripMenuItem();
			this.cmdUnfollow = new ToolStripMenuItem();
			this.toolStripMenuItem6 = new ToolStripSeparator();
			this.cmdMuteRT = new ToolStripMenuItem();
			this.cmdMute = new ToolStripMenuItem();
			this.cmdBlock = new ToolStripMenuItem();
			this.cmdReport = new ToolStripMenuItem();
			this.cmdShowAccountWindow = new ToolStripMenuItem();
			this.toolStripMenuItem5 = new ToolStripSeparator();
			this.chkScrollStop = new ToolStripMenuItem();
			this.optHome = new RadioButton();
			this.optLocal = new RadioButton();
			this.optFederated = new RadioButton();
			this.lblStatus = new Label();
			this.toolTip1 = new ToolTip(this.components);
			this.chkNoSummary = new CheckBox();
			this.txtSearchValue = new TextBox();
			this.cmdSearch = new Button();
			this.cmdListClear = new Button();
			this.pnlTools = new Panel();
			this.timReconnect = new System.Windows.Forms.Timer(this.components);
			this.pnlSearch = new Panel();
			this.label1 = new Label();
			this.pnlList = new Panel();
			this.contextMenuStrip1.SuspendLayout();
			this.pnlTools.SuspendLayout();
			this.pnlSearch.SuspendLayout();
			this.pnlList.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwToots
			// 
			this.lvwToots.BorderStyle = BorderStyle.None;
			this.lvwToots.Columns.AddRange(new ColumnHeader[] {
				this.clmTime,
				this.clmHost,
				this.clmAcct,
				this.clmText});
			this.lvwToots.ContextMenuStrip = this.contextMenuStrip1;
			this.lvwToots.Dock = DockStyle.Fill;
			this.lvwToots.FullRowSelect = true;
			this.lvwToots.GridLines = true;
			this.lvwToots.Location = new Point(0, 0);
			this.lvwToots.Margin = new Padding(0);
			this.lvwToots.Name = "lvwToots";
			this.lvwToots.OwnerDraw = true;
			this.lvwToots.ShowItemToolTips = true;
			this.lvwToots.Size = new Size(391, 215);
			this.lvwToots.TabIndex = 0;
			this.lvwToots.UseCompatibleStateImageBehavior = false;
			this.lvwToots.View = View.Details;
			this.lvwToots.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.lvwToots_ColumnWidthChanged);
			this.lvwToots.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.lvwToots_DrawColumnHeader);
			this.lvwToots.DrawSubItem += new DrawListViewSubItemEventHandler(this.lvwToots_DrawSubItem);
			this.lvwToots.SelectedIndexChanged += new EventHandler(this.lvwToots_SelectedIndexChanged);
			this.lvwToots.DoubleClick += new EventHandler(this.lvwToots_DoubleClick);
			this.lvwToots.KeyDown += new KeyEventHandler(this.lvwToots_KeyDown);
			// 
			// clmTime
			// 
			this.clmTime.Text = "時間";
			// 
			// clmHost
			// 
			this.clmHost.Text = "ホスト";
			// 
			// clmAcct
			// 
			this.clmAcct.Text = "名前";
			this.clmAcct.Width = 88;
			// 
			// clmText
			// 
			this.clmText.Text = "パオーン";
			this.clmText.Width = 236;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.cmdReply,
				this.cmdClipCopy,
				this.cmdShowReply,
				this.toolStripMenuItem3,
				this.cmdFav,
				this.cmdBoost,
				this.toolStripMenuItem1,
				this.cmdDelete,
				this.toolStripMenuItem2,
				this.mnuFavCount,
				this.mnuBoostCount,
				this.cmdClientName,
				this.mnuImages,
				this.mnuLinks,
				this.mnuTags,
				this.toolStripMenuItem4,
				this.cmdAcct,
				this.cmdShowAccountWindow,
				this.toolStripMenuItem5,
				this.chkScrollStop});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(174, 364);
			this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// cmdReply
			// 
			this.cmdReply.Image = Resources.reply;
			this.cmdReply.Name = "cmdReply";
			this.cmdReply.Size = new Size(173, 22);
			this.cmdReply.Text = "返信";
			this.cmdReply.Click += new EventHandler(this.cmdReply_Click);
			// 
			// cmdClipCopy
			// 
			this.cmdClipCopy.Image = Resources.clipCopy;
			this.cmdClipCopy.Name = "cmdClipCopy";
			this.cmdClipCopy.Size = new Size(173, 22);
			this.cmdClipCopy.Text = "クリップボードにコピー";
			this.cmdClipCopy.Click += new EventHandler(this.cmdClipCopy_Click);
			// 
			// cmdShowReply
			// 
			this.cmdShowReply.Image = Resources.tootTree;
			this.cmdShowReply.Name = "cmdShowReply";
			this.cmdShowReply.Size = new Size(173, 22);
			this.cmdShowReply.Text = "会話をたどる...";
			this.cmdShowReply.Click += new EventHandler(this.cmdShowReply_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new Size(170, 6);
			// 
			// cmdFav
			// 
			this.cmdFav.Image = Resources.fav;
			this.cmdFav.Name = "cmdFav";
			this.cmdFav.Size = new Size(173, 22);
			this.cmdFav.Text = "お気に入り";
			this.cmdFav.Click += new EventHandler(this.cmdFav_Click);
			// 
			// cmdBoost
			// 
			this.cmdBoost.Image = Resources.boost;
			this.cmdBoost.Name = "cmdBoost";
			this.cmdBoost.Size = new Size(173, 22);
			this.cmdBoost.Text = "ブースト";
			this.cmdBoost.Click += new EventHandler(this.cmdBoost_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(170, 6);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Image = Resources.remove;
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new Size(173, 22);
			this.cmdDelete.Text = "削除...";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(170, 6);
			// 
			// mnuFavCount
			// 
			this.mnuFavCount.Enabled = false;
			this.mnuFavCount.Image = Resources.fav;
			this.mnuFavCount.Name = "mnuFavCount";
			this.mnuFavCount.Size = new Size(173, 22);
			this.mnuFavCount.Text = "favcount";
			// 
			// mnuBoostCount
			// 
			this.mnuBoostCount.Enabled = false;
			this.mnuBoostCount.Image = Resources.boost;
			this.mnuBoostCount.Name = "mnuBoostCount";
			this.mnuBoostCount.Size = new Size(173, 22);
			this.mnuBoostCount.Text = "boostcount";
			// 
			// cmdClientName
			// 
			this.cmdClientName.Enabled = false;
			this.cmdClientName.Image = Resources.apps;
			this.cmdClientName.Name = "cmdClientName";
			this.cmdClientName.Size = new Size(173, 22);
			this.cmdClientName.Text = "クライアント名";
			this.cmdClientName.Click += new EventHandler(this.cmdClientName_Click);
			// 
			// mnuImages
			// 
			this.mnuImages.Image = Resources.picture;
			this.mnuImages.Name = "mnuImages";
			this.mnuImages.Size = new Size(173, 22);
			this.mnuImages.Text = "画像";
			// 
			// mnuLinks
			// 
			this.mnuLinks.Image = Resources.link;
			this.mnuLinks.Name = "mnuLinks";
			this.mnuLinks.Size = new Size(173, 22);
			this.mnuLinks.Text = "リンク";
			// 
			// mnuTags
			// 
			this.mnuTags.Image = Resources.tag;
			this.mnuTags.Name = "mnuTags";
			this.mnuTags.Size = new Size(173, 22);
			this.mnuTags.Text = "タグ";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new Size(170, 6);
			// 
			// cmdAcct
			// 
			this.cmdAcct.DropDownItems.AddRange(new ToolStripItem[] {
				this.cmdFollow,
				this.cmdUnfollow,
				this.toolStripMenuItem6,
				this.cmdMuteRT,
				this.cmdMute,
				this.cmdBlock,
				this.cmdReport});
			this.cmdAcct.Image = Resources.acct_action;
			this.cmdAcct.Name = "cmdAcct";
			this.cmdAcct.Size = new Size(173, 22);
			this.cmdAcct.Text = "ユーザ操作";
			// 
			// cmdFollow
			// 
			this.cmdFollow.Image = Resources.plus;
			this.cmdFollow.Name = "cmdFollow";
			this.cmdFollow.Size = new Size(148, 22);
			this.cmdFollow.Text = "フォロー";
			this.cmdFollow.Click += new EventHandler(this.cmdFollow_Click);
			// 
			// cmdUnfollow
			// 
			this.cmdUnfollow.Image = Resources.minus;
			this.cmdUnfollow.Name = "cmdUnfollow";
			this.cmdUnfollow.Size = new Size(148, 22);
			this.cmdUnfollow.Text = "フォロー解除";
			this.cmdUnfollow.Click += new EventHandler(this.cmdUnfollow_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new Size(145, 6);
			// 
			// cmdMuteRT
			// 
			this.cmdMuteRT.Image = Resources.boost_mute;
			this.cmdMuteRT.Name = "cmdMuteRT";
			this.cmdMuteRT.Size = new Size(148, 22);
			this.cmdMuteRT.Text = "ブーストをミュート";
			this.cmdMuteRT.Visible = false;
			this.cmdMuteRT.Click += new EventHandler(this.cmdMuteRT_Click);
			// 
			// cmdMute
			// 
			this.cmdMute.Image = Resources.acct_mute;
			this.cmdMute.Name = "cmdMute";
			this.cmdMute.Size = new Size(148, 22);
			this.cmdMute.Text = "ミュート";
			this.cmdMute.Click += new EventHandler(this.cmdMute_Click);
			// 
			// cmdBlock
			// 
			this.cmdBlock.Image = Resources.acct_block;
			this.cmdBlock.Name = "cmdBlock";
			this.cmdBlock.Size = new Size(148, 22);
			this.cmdBlock.Text = "ブロック";
			this.cmdBlock.Click += new EventHandler(this.cmdBlock_Click);
			// 
			// cmdReport
			// 
			this.cmdReport.BackColor = SystemColors.Control;
			this.cmdReport.Image = Resources.report;
			this.cmdReport.Name = "cmdReport";
			this.cmdReport.Size = new Size(148, 22);
			this.cmdReport.Text = "通報...";
			this.cmdReport.Visible = false;
			this.cmdReport.Click += new EventHandler(this.cmdReport_Click);
			// 
			// cmdShowAccountWindow
			// 
			this.cmdShowAccountWindow.Image = Resources.accountinfo;
			this.cmdShowAccountWindow.Name = "cmdShowAccountWindow";
			this.cmdShowAccountWindow.Size = new Size(173, 22);
			this.cmdShowAccountWindow.Text = "ユーザの詳細を開く...";
			this.cmdShowAccountWindow.Click += new EventHandler(this.cmdShowAccountWindow_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new Size(170, 6);
			// 
			// chkScrollStop
			// 
			this.chkScrollStop.CheckOnClick = true;
			this.chkScrollStop.Image = Resources.stopscroll;
			this.chkScrollStop.Name = "chkScrollStop";
			this.chkScrollStop.Size = new Size(173, 22);
			this.chkScrollStop.Text = "スクロールを停止";
			this.chkScrollStop.Click += new EventHandler(this.chkScrollStop_Click);
			// 
			// optHome
			// 
			this.optHome.AutoSize = true;
			this.optHome.Location = new Point(0, 3);
			this.optHome.Name = "optHome";
			this.optHome.Size = new Size(53, 16);
			this.optHome.TabIndex = 0;
			this.optHome.TabStop = true;
			this.optHome.Text = "ホーム";
			this.toolTip1.SetToolTip(this.optHome, "ホームタイムラインを表示します");
			this.optHome.UseVisualStyleBackColor = true;
			this.optHome.CheckedChanged += new EventHandler(this.ChangeStreamType);
			// 
			// optLocal
			// 
			this.optLocal.AutoSize = true;
			this.optLocal.Location = new Point(59, 3);
			this.optLocal.Name = "optLocal";
			this.optLocal.Size = new Size(61, 16);
			this.optLocal.TabIndex = 1;
			this.optLocal.TabStop = true;
			this.optLocal.Text = "ローカル";
			this.toolTip1.SetToolTip(this.optLocal, "ローカルタイムラインを表示します");
			this.optLocal.UseVisualStyleBackColor = true;
			this.optLocal.CheckedChanged += new EventHandler(this.ChangeStreamType);
			// 
			// optFederated
			// 
			this.optFederated.AutoSize = true;
			this.optFederated.Location = new Point(126, 3);
			this.optFederated.Name = "optFederated";
			this.optFederated.Size = new Size(47, 16);
			this.optFederated.TabIndex = 2;
			this.optFederated.TabStop = true;
			this.optFederated.Text = "連合";
			this.toolTip1.SetToolTip(this.optFederated, "連合タイムラインを表示します");
			this.optFederated.UseVisualStyleBackColor = true;
			this.optFederated.CheckedChanged += new EventHandler(this.ChangeStreamType);
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblStatus.Location = new Point(278, 1);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(113, 16);
			this.lblStatus.TabIndex = 4;
			this.lblStatus.Text = "#";
			this.lblStatus.TextAlign = ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.lblStatus, "現在の接続状態");
			this.lblStatus.DoubleClick += new EventHandler(this.lblStatus_DoubleClick);
			// 
			// chkNoSummary
			// 
			this.chkNoSummary.AutoSize = true;
			this.chkNoSummary.Location = new Point(179, 4);
			this.chkNoSummary.Name = "chkNoSummary";
			this.chkNoSummary.Size = new Size(101, 16);
			this.chkNoSummary.TabIndex = 3;
			this.chkNoSummary.Text = "統合タブ非表示";
			this.toolTip1.SetToolTip(this.chkNoSummary, "チェックをつけると総合タブに追加分が表示されなくなります");
			this.chkNoSummary.UseVisualStyleBackColor = true;
			this.chkNoSummary.CheckedChanged += new EventHandler(this.chkNoSummary_CheckedChanged);
			// 
			// txtSearchValue
			// 
			this.txtSearchValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtSearchValue.Location = new Point(57, 2);
			this.txtSearchValue.Name = "txtSearchValue";
			this.txtSearchValue.Size = new Size(169, 19);
			this.txtSearchValue.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtSearchValue, "検索するタグを入力します\r\n先頭の # は不要です");
			this.txtSearchValue.TextChanged += new EventHandler(this.txtSearchValue_TextChanged);
			this.txtSearchValue.KeyDown += new KeyEventHandler(this.txtSearchValue_KeyDown);
			// 
			// cmdSearch
			// 
			this.cmdSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdSearch.Location = new Point(313, 2);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Size = new Size(75, 19);
			this.cmdSearch.TabIndex = 2;
			this.cmdSearch.Text = "検索";
			this.toolTip1.SetToolTip(this.cmdSearch, "入力したタグを検索します");
			this.cmdSearch.UseVisualStyleBackColor = true;
			this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
			// 
			// cmdListClear
			// 
			this.cmdListClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdListClear.Enabled = false;
			this.cmdListClear.Location = new Point(232, 2);
			this.cmdListClear.Name = "cmdListClear";
			this.cmdListClear.Size = new Size(75, 19);
			this.cmdListClear.TabIndex = 3;
			this.cmdListClear.Text = "結果を削除";
			this.toolTip1.SetToolTip(this.cmdListClear, "検索結果を削除します");
			this.cmdListClear.UseVisualStyleBackColor = true;
			this.cmdListClear.Click += new EventHandler(this.cmdListClear_Click);
			// 
			// pnlTools
			// 
			this.pnlTools.Controls.Add(this.optHome);
			this.pnlTools.Controls.Add(this.optLocal);
			this.pnlTools.Controls.Add(this.chkNoSummary);
			this.pnlTools.Controls.Add(this.optFederated);
			this.pnlTools.Controls.Add(this.lblStatus);
			this.pnlTools.Dock = DockStyle.Top;
			this.pnlTools.Location = new Point(0, 0);
			this.pnlTools.Margin = new Padding(0);
			this.pnlTools.Name = "pnlTools";
			this.pnlTools.Size = new Size(391, 22);
			this.pnlTools.TabIndex = 6;
			// 
			// timReconnect
			// 
			this.timReconnect.Interval = 30000;
			this.timReconnect.Tick += new EventHandler(this.timReconnect_Tick);
			// 
			// pnlSearch
			// 
			this.pnlSearch.Controls.Add(this.cmdListClear);
			this.pnlSearch.Controls.Add(this.txtSearchValue);
			this.pnlSearch.Controls.Add(this.label1);
			this.pnlSearch.Controls.Add(this.cmdSearch);
			this.pnlSearch.Dock = DockStyle.Top;
			this.pnlSearch.Location = new Point(0, 22);
			this.pnlSearch.Margin = new Padding(0);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new Size(391, 22);
			this.pnlSearch.TabIndex = 7;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new Size(48, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "検索タグ:";
			// 
			// pnlList
			// 
			this.pnlList.Controls.Add(this.lvwToots);
			this.pnlList.Dock = DockStyle.Fill;
			this.pnlList.Location = new Point(0, 44);
			this.pnlList.Margin = new Padding(0);
			this.pnlList.Name = "pnlList";
			this.pnlList.Size = new Size(391, 215);
			this.pnlList.TabIndex = 8;
			// 
			// ControlInstanceView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlList);
			this.Controls.Add(this.pnlSearch);
			this.Controls.Add(this.pnlTools);
			this.Name = "ControlInstanceView";
			this.Size = new Size(391, 259);
			this.contextMenuStrip1.ResumeLayout(false);
			this.pnlTools.ResumeLayout(false);
			this.pnlTools.PerformLayout();
			this.pnlSearch.ResumeLayout(false);
			this.pnlSearch.PerformLayout();
			this.pnlList.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components;
		private ColumnHeader clmTime;
		private ColumnHeader clmAcct;
		private ColumnHeader clmText;
		private RadioButton optHome;
		private RadioButton optLocal;
		private RadioButton optFederated;
		private Label lblStatus;
		private ToolTip toolTip1;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem cmdFav;
		private ToolStripMenuItem cmdBoost;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem cmdDelete;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem cmdClientName;
		private ToolStripMenuItem cmdReply;
		private ToolStripSeparator toolStripMenuItem3;
		private CheckBox chkNoSummary;
		private ToolStripMenuItem mnuImages;
		private ToolStripMenuItem mnuLinks;
		private ToolStripMenuItem mnuTags;
		private ToolStripMenuItem mnuFavCount;
		private ToolStripMenuItem mnuBoostCount;
		private ListViewBuffed lvwToots;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem cmdShowAccountWindow;
		private ToolStripMenuItem chkScrollStop;
		private Panel pnlTools;
		private ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.Timer timReconnect;
		private ToolStripMenuItem cmdShowReply;
		private ToolStripMenuItem cmdClipCopy;
		private ToolStripMenuItem cmdAcct;
		private ToolStripMenuItem cmdMuteRT;
		private ToolStripMenuItem cmdMute;
		private ToolStripMenuItem cmdBlock;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem cmdFollow;
		private ToolStripMenuItem cmdUnfollow;
		private ColumnHeader clmHost;
		private Panel pnlSearch;
		private Label label1;
		private Button cmdSearch;
		private Panel pnlList;
		public TextBox txtSearchValue;
		private ToolStripMenuItem cmdReport;
		private Button cmdListClear;
	}
}
