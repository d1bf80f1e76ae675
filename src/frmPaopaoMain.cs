/*
 * Main window of a Mastodon client. On Load it reads a PaoPref tree from an XML file named after
 * the executable and builds the fixed summary, favourites and tag-search tabs; on Shown it adds
 * one connected ControlInstanceView tab per saved instance. Each tab page keeps its view in Tag,
 * and CurrentTab, the Find helpers and the icon updaters all reach views through that link. The
 * bottom panel holds a draft, reply target, visibility and attachments in form fields until
 * cmdToot_Click uploads media and posts through PostingApi on the current instance's connection.
 * Views call back through the IPrimary and IImageAccess members, and FormClosing writes window and
 * menu state into pref before saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Paopao.Properties;
using Lorronix.Mastodon;
using System.Diagnostics;

namespace Lorronix
{
    public partial class frmPaopaoMain : Form, ControlInstanceView.IPrimary, IImageAccess
    {
        // Tootの最大長
        private const int MAX_TOOT_LENGTH = 500;
        /// <summary>
        /// Tab index of the tag-search tab. Load adds summary at 0, favourites at 1 and tag search
        /// at 2, and ActiveTagSearchView and the civTagSearch lookup rely on that order.
        /// </summary>
        public const int IndexTagSearch = 2;
        private static readonly Color grayColor = SystemColors.GrayText;
        /// <summary>
        /// Counter colour used by OnTextDraw once fewer than 30 characters remain.
        /// </summary>
        private static readonly Color alertColor = Color.FromArgb(255, 255, 100, 100);

        /// <summary>
        /// Whole preference tree. LoadPref replaces this object with the deserialized one, so
        /// references to its parts taken before LoadPref would point at the discarded defaults.
        /// </summary>
        private PaoPref pref = new PaoPref();

        /// <summary>
        /// Root of the settings file. XmlSerializer writes its public fields, so the instance list,
        /// selected tab, fonts, window state, search settings and the shared column settings of the
        /// instance-less tabs all persist together.
        /// </summary>
        [Serializable]
        public class PaoPref
        {
            /// <summary>
            /// Set to 1 by PrefSave just before each write.
            /// </summary>
            public int version;

            /// <summary>
            /// Saved instances in tab order. Shown adds one tab per entry, and the add and remove
            /// commands change this list and save at once. Per-instance settings such as
            /// postVisiblity and tootCheck live on these objects, so they are saved with it.
            /// </summary>
            public List<ControlInstanceView.PaoInstance> paoInstances = new List<ControlInstanceView.PaoInstance>();
            /// <summary>
            /// Selected tab index, stored on close and restored in Shown once the instance tabs
            /// exist. It counts every tab, so 3 means the first instance tab.
            /// </summary>
            public int activeInstanceIndex;
            
            public FontInfo InfoFont;
            public FontInfo ListFont;
            public FontInfo TootFont;
            /// <summary>
            /// Fills any font that is still null from the given font's name, size and style. A
            /// missing file, or a file without these elements, still yields usable fonts, and fonts
            /// already loaded are left alone.
            /// </summary>
            public void InitFont(Font font)
            {
                if (InfoFont == null) InfoFont = new FontInfo() { name = font.Name, size = font.Size, isItalic = font.Italic, isBold = font.Bold };
                if (ListFont == null) ListFont = new FontInfo() { name = font.Name, size = font.Size, isItalic = font.Italic, isBold = font.Bold };
                if (TootFont == null) TootFont = new FontInfo() { name = font.Name, size = font.Size, isItalic = font.Italic, isBold = font.Bold };
            }

            public PrefMainWindow prefMainWindow = new PrefMainWindow();
            public frmSearch.PrefSearch prefSearch = new frmSearch.PrefSearch();

            /// <summary>
            /// Column settings for the tabs with no instance. Load passes summaryPrefCommon and
            /// favouritingPrefCommon to AddInstanceTab, and AddTootResultTab uses
            /// tootResultPrefCommon.
            /// </summary>
            public ControlInstanceView.PrefCommon summaryPrefCommon = new ControlInstanceView.PrefCommon();
            public ControlInstanceView.PrefCommon favouritingPrefCommon = new ControlInstanceView.PrefCommon();
            public ControlInstanceView.PrefCommon tootResultPrefCommon = new ControlInstanceView.PrefCommon();
        }

        /// <summary>
        /// Serializable description of a font, stored instead of a Font object. CreateFont builds a
        /// new Font on each call.
        /// </summary>
        [Serializable]
        public class FontInfo
        {
            public string name;
            public float size;
            public bool isItalic;
            public bool isBold;
            public Font CreateFont()
            {
                // Regular is the zero flag, so OR-ing the two choices gives Regular, Bold, Italic
                // or Bold|Italic. For example, isBold and isItalic both true yield Bold|Italic.
                return new Font(name, size,
                    (isBold ? FontStyle.Bold : FontStyle.Regular) | (isItalic ? FontStyle.Italic : FontStyle.Regular)
                    );

            }
        }

        /// <summary>
        /// Window geometry and View-menu toggles, saved in FormClosing and applied in
        /// frmPaopaoMain_Load.
        /// </summary>
        [Serializable]
        public class PrefMainWindow
        {
            public Size size;
            public Point location;
            /// <summary>
            /// Zero means no window state has been saved yet. Load treats that as the first run and
            /// skips restoring size, location and both splitters.
            /// </summary>
            public int bottomSplitterLocation;
            public int topSplitterLocation;
            public bool HideInfoPanel;
            public bool HideTootPanel;
            public bool windowTopMost;
            public bool multilineTab;
            public bool isScrollStop;
            public bool isRelativeTime;
            /// <summary>
            /// Defaults to on. Unlike the other flags it is written by chkCachedAvatarImage_Click
            /// when toggled, not in FormClosing.
            /// </summary>
            public bool isCacheAvatarImage = true;
        }

        /// <summary>
        /// Views of the three fixed tabs, captured in Load from tab indexes 0, 1 and
        /// IndexTagSearch.
        /// </summary>
        private ControlInstanceView civSummary;
        private ControlInstanceView civFav;
        private ControlInstanceView civTagSearch;

        /// <summary>
        /// Pages created by AddInstanceTab: summary and favourites first, then one per instance.
        /// Result tabs from AddTootResultTab, including tag search, are not added. So
        /// instanceViews[2] is the first instance tab, and the timer and relative-time toggle reach
        /// only these pages.
        /// </summary>
        List<TabPage> instanceViews = new List<TabPage>();
        List<ControlInstanceView> civResults = new List<ControlInstanceView>();

        private readonly Padding zeroPad = new Padding(0, 0, 0, 0);

        // モード・ステータスラベル
        long replyToID = 0;
        /// <summary>
        /// Reply target: the status id and the author's unique account. lblReplyMode_Click sets the
        /// id to -1 to mean no reply, and txtToot_TextChanged checks for that value before looking
        /// for the account in the text.
        /// </summary>
        string replyToAcct;
        List<ControlInstanceView> retryConnect = new List<ControlInstanceView>();

        // 添付ファイル用
        private enum eAttachType
        {
            None,
            Image,
            Video,
        };
        /// <summary>
        /// One pending attachment: the full path, used for upload and duplicate checks, and for
        /// images a Bitmap loaded from it. Videos keep image null, and lblAttach_Click disposes the
        /// bitmaps.
        /// </summary>
        private class AttachFile
        {
            public string fname { get; set; }
            public Bitmap image { get; set; }
        }

        /// <summary>
        /// Fixed by the first accepted file. AppendAttachFile resets it to None only when the list
        /// is empty at the start of a call.
        /// </summary>
        private eAttachType attachType = eAttachType.None;
        private List<AttachFile> attachFiles = new List<AttachFile>();

        private readonly Brush lightPink = Brushes.LightPink;

        /// <summary>
        /// Result of LoadPref. SuccessNotExists means there is no settings file yet; ReadError
        /// means reading or deserializing threw.
        /// </summary>
        public enum eStorageResult {
            Success,
            SuccessNotExists,
            ReadError,
            WriteError,
        };

        private readonly Brush hilight = SystemBrushes.Highlight;
        private readonly Color HilightText = SystemColors.HighlightText;
        private readonly Color ControlText = SystemColors.ControlText;
        private readonly Color Transparent = Color.Transparent;

        /// <summary>
        /// Links the info panel back to this form and hooks the text box's owner draw, so the
        /// placeholder and remaining-character count get painted.
        /// </summary>
        public frmPaopaoMain()
        {
            InitializeComponent();

            recInfo.iPrimary = this;
            txtToot.OwnerDraw += OnTextDraw;
        }

        /// <summary>
        /// Runs the authentication dialog on a fresh PaoInstance whose pref the dialog fills. On OK
        /// the instance name is decrypted from the stored server name. The instance is then saved
        /// before its tab is created and connected, and the summary list is re-sorted. Cancelling
        /// leaves pref unchanged.
        /// </summary>
        private void cmdNewInstance_Click(object sender, EventArgs e)
        {
            ControlInstanceView.PaoInstance paoInstance = new ControlInstanceView.PaoInstance();

            using (frmMastodonAuth frm = new frmMastodonAuth(paoInstance.pref))
            {
                frm.Icon = this.Icon;
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                paoInstance.name = Crypto.Decrypt(paoInstance.pref.server_name);
            }
            pref.paoInstances.Add(paoInstance);
            PrefSave();
            this.AddInstanceTab(paoInstance);
            civSummary.ItemSort();
        }

        /// <summary>
        /// Creates a tab page holding a ControlInstanceView that fills it. With an instance, the
        /// title and column settings come from the instance; with null they come from tabName and
        /// prefCommon, as Load does for summary and favourites. The page joins instanceViews and
        /// starts with the connecting icon. Only Instance tabs call Connect, and when Connect
        /// returns false, ChangeStreamMode sets the streaming icon at once.
        /// </summary>
        TabPage AddInstanceTab(
            ControlInstanceView.PaoInstance instance,
            string tabName = null, 
            ControlInstanceView.eTabType tabType = ControlInstanceView.eTabType.Instance,
            ControlInstanceView.PrefCommon prefCommon = null
            )
        {
            TabPage tab = new TabPage(instance == null ? tabName : instance.name);
            tab.Margin = zeroPad;

            ControlInstanceView view = new ControlInstanceView(
                primary: this, iImageAccess: this, paoInstance: instance, tabType: tabType,
                prefCommon: instance == null ? prefCommon : instance.prefCommon)
            {
                Parent = tab,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ClientSize = tab.ClientSize
            };
            // The page-to-view link that CurrentTab, the Find helpers, tab drawing and the timer
            // all read.
            tab.Tag = view;

            this.tabCtrl.TabPages.Add(tab);
            view.isRelativeTime = chkShowRelative.Checked;
            view.ListFont = pref.ListFont.CreateFont();
            instanceViews.Add(tab);

            // Summary and favourites get this key too, but Load overrides it by setting ImageIndex
            // on the returned page.
            tab.ImageKey = "conecting";
            if (view.tabType == ControlInstanceView.eTabType.Instance)
            {
                if (!view.Connect())
                {
                    this.ChangeStreamMode(view);
                }
            }
            return tab;
        }

        /// <summary>
        /// Like AddInstanceTab, but for a result view with no instance. The page is not added to
        /// instanceViews, nothing connects, and all such tabs share tootResultPrefCommon.
        /// </summary>
        TabPage AddTootResultTab(string tabName)
        {
            TabPage tab = new TabPage(tabName);
            tab.Margin = zeroPad;

            ControlInstanceView view = new ControlInstanceView(
                primary: this, iImageAccess: this, paoInstance: null, tabType: ControlInstanceView.eTabType.TootResult,
                prefCommon: this.pref.tootResultPrefCommon)
            {
                Parent = tab,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ClientSize = tab.ClientSize
            };
            tab.Tag = view;
            // 8 is the ninth image Load registers, the tabSearch icon. Load adds the images before
            // it calls AddTagSearchTab.
            tab.ImageIndex = 8;

            this.tabCtrl.TabPages.Add(tab);
            view.isRelativeTime = chkShowRelative.Checked;
            view.ListFont = pref.ListFont.CreateFont();

            return tab;
        }

        eStorageResult LoadPref()
        {
            try
            {
                // The name is relative, so it resolves against the current directory; for example,
                // app.exe gives app.xml. PrefSave builds the same name.
                var fname = string.Format("{0}.xml", Path.GetFileNameWithoutExtension(Application.ExecutablePath));
                // A missing file returns SuccessNotExists and keeps the default pref.
                if (!File.Exists(fname))
                {
                    // 設定ファイルが読めなかった（初回起動時など）
                    return eStorageResult.SuccessNotExists;
                }
                using (var fs = new FileStream(fname, FileMode.Open))
                {
                    pref = (PaoPref)new XmlSerializer(typeof(PaoPref)).Deserialize(fs);
                    // Deserialized files may lack font elements, so missing fonts are filled from
                    // the form font.
                    this.pref.InitFont(this.Font);
                    fs.Close();
                }
            } catch(Exception ex)
            {
                // Any read or parse error is shown with a 002 prefix and reported as ReadError,
                // leaving pref as it was.
                MessageBox.Show("002:" + ex.Message, this.Text);
                return eStorageResult.ReadError;
            }
            return eStorageResult.Success;
        }

        public bool PrefSave()
        {
            // Serializes the whole tree over the file LoadPref reads. FileMode.Create truncates
            // old content, and errors are shown in a message box instead of being rethrown.
            pref.version = 1;

            try
            {
                using (var fs = new FileStream(string.Format("{0}.xml", Path.GetFileNameWithoutExtension(Application.ExecutablePath)), FileMode.Create))
                {
                    new XmlSerializer(typeof(PaoPref)).Serialize(fs, pref);
                    fs.Close();
                }
            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }

            return false;
        }

        private ControlInstanceView CurrentTab
        {
            get
            {
                // Every page created in this form stores its view in Tag, so this yields the
                // selected tab's view.
                TabPage tab = tabCtrl.SelectedTab;
                return tab.Tag as ControlInstanceView;
            }
        }

        // テキストボックスのオーナーワードローイング
        private void OnTextDraw(TextBoxEx ctl, Graphics g, Rectangle bounds)
        {
            // The placeholder appears only when the box is empty and editable: a key hint when
            // focused, a drop hint otherwise.
            if (ctl.TextLength == 0 && !ctl.ReadOnly && ctl.Enabled)
            {
                TextRenderer.DrawText(g,
                    ctl.Focused ? "Enterで改行\nCtrl+Enterでパオ" : "ここに写真をドロップ",
                    ctl.Font, new Point(3, 1), grayColor, Color.Transparent);
            }
            // Remaining count against MAX_TOOT_LENGTH, drawn bottom-right. For example, 480
            // characters leave 20, which is below 30, so the alert colour is used. It counts
            // untrimmed text and goes negative past 500.
            int rest = MAX_TOOT_LENGTH - ctl.TextLength;
            TextRenderer.DrawText(g, rest.ToString(), ctl.Font, bounds, rest < 30 ? alertColor : grayColor, Color.Transparent, TextFormatFlags.Bottom | TextFormatFlags.Right);
        }

        /// <summary>
        /// 画像リサイズ演算 
        /// </summary>
        /// <param name="canvasSize">リサイズ演算Rect</param>
        /// <param name="w">画像の幅</param>
        /// <param name="h">画像の高さ</param>
        /// <returns>リサイズ演算Rect</returns>
        private static Size FitResize(Size canvasSize, int w, int h)
        {
            // Fits w×h inside canvasSize keeping the aspect ratio: match the height first, then
            // match the width if the result is too wide. Canvas 100×50 with image 400×100: height
            // 50 gives width 200, which exceeds 100, so width becomes 100 and height 100*100/400 =
            // 25. Integer division truncates, and h and w must be non-zero.
            Size rsz = new Size();
            rsz.Height = canvasSize.Height;
            rsz.Width = w * rsz.Height / h;
            if (rsz.Width > canvasSize.Width)
            {
                rsz.Width = canvasSize.Width;
                rsz.Height = h * rsz.Width / w;
            }
            return rsz;
        }

        private void frmPaopaoMain_Load(object sender, EventArgs e)
        {
            // LoadPref returns without loading when there is no file, so InitFont runs again here
            // for that case. It leaves loaded fonts alone.
            LoadPref();
            pref.InitFont(this.Font);

            // Registration order fixes the indexes used elsewhere: summary 0, fav 1, tabSearch 8
            // in AddTootResultTab. The other keys are set by name from ChangeStreamMode,
            // ChangeServerStatus and AddInstanceTab, so the names must match those spellings.
            tabImageList.Images.Add("summary", Resources.storage);
            tabImageList.Images.Add("fav", Resources.fav);
            tabImageList.Images.Add("home", Resources.home);
            tabImageList.Images.Add("local", Resources.local);
            tabImageList.Images.Add("federated", Resources.Federated);
            tabImageList.Images.Add("mute", Resources.mute);
            tabImageList.Images.Add("down", Resources.down);
            tabImageList.Images.Add("conecting", Resources.conecting);
            tabImageList.Images.Add("tabSearch", Resources.tabSearch);
            
            // Fonts are built from pref only here, after LoadPref and InitFont have ensured all
            // three exist.
            recInfo.TextFont = pref.InfoFont.CreateFont();
            txtToot.Font = pref.TootFont.CreateFont();

            PrefMainWindow pm = pref.prefMainWindow;
            // 初回でない場合は復元する
            if (pm.bottomSplitterLocation != 0)
            {
                // Size and location are not restored when the current X is -32000. The splitters
                // below are restored either way, after the size, so their distances apply to the
                // restored window.
                Point p = Location;
                if (p.X != -32000)
                {
                    this.Size = pm.size;
                    this.Location = pm.location;
                }
                // サイズ復元により、スプリットのサイズも変わるためここに配置する
                splitTop.SplitterDistance = pref.prefMainWindow.topSplitterLocation;      // 水平分割スプリッタ
                splitBottom.SplitterDistance = pref.prefMainWindow.bottomSplitterLocation;// 垂直分割
            }

            // 詳細表示
            splitTop.Panel1Collapsed = pm.HideInfoPanel;
            // トゥート欄
            splitBottom.Panel2Collapsed = pm.HideTootPanel;
            // Only the toot-panel item gets its check here. The info-panel check is synced by
            // UpdateMenu below from the actual collapsed state.
            cmdHideTootPanel.Checked = pm.HideTootPanel;
            // 常に前面に表示
            cmdTopMost.Checked = pm.windowTopMost;
            // マルチラインタブ
            if (chkMultilineInstance.Checked = pm.multilineTab)
            {
                // Reached when the saved flag, just assigned to the menu check inside the
                // condition, is true. A false flag keeps the control's default.
                tabCtrl.Multiline = true;
            }
            // スクロールを常に停止
            chkScrollStop.Checked = pm.isScrollStop;
            // 相対時間表示
            timTimeRefresh.Enabled = chkShowRelative.Checked = pm.isRelativeTime;
            // Same pattern: it restores the check and, when caching is on, runs the click handler
            // to write the flag back and create the cache folders.
            if (chkCachedAvatarImage.Checked = pm.isCacheAvatarImage)
            {
                chkCachedAvatarImage_Click(null, null);
            }

            // The fixed tabs are added in the order summary, favourites, tag search, so they take
            // indexes 0 to 2 before any instance tab. AddTagSearchTab also selects its own tab, so
            // index 1 is selected again afterwards.
            AddInstanceTab(null, "総合", ControlInstanceView.eTabType.Summary, pref.summaryPrefCommon).ImageIndex = 0;
            civSummary = tabCtrl.TabPages[0].Tag as ControlInstanceView;
            AddInstanceTab(null, "お気に入り", ControlInstanceView.eTabType.Fav, pref.favouritingPrefCommon).ImageIndex = 1;
            civFav = tabCtrl.TabPages[1].Tag as ControlInstanceView;
            AddTagSearchTab();
            civTagSearch = tabCtrl.TabPages[IndexTagSearch].Tag as ControlInstanceView;
            tabCtrl.SelectedIndex = 1;
            UpdateMenu();

            // Called directly so the toot panel, its menu item and the composer controls match the
            // selected tab.
            tabCtrl_SelectedIndexChanged(null, null);
        }

        private void frmPaopaoMain_Shown(object sender, EventArgs e)
        {
            // Instance tabs are built here, after the window is visible, and each connects as it
            // is added. The wait cursor is shown and tab layout is suspended meanwhile.
            this.Cursor = Cursors.WaitCursor;

            if (cmdTopMost.Checked)
            {
                this.TopMost = true;
            }
            tabCtrl.SuspendLayout();

            // 先にインスタンスタブを生成する
            foreach (var instance in pref.paoInstances)
            {
                AddInstanceTab(instance);
            }
            // Restores the tab saved in FormClosing; the index counts the three fixed tabs too.
            tabCtrl.SelectedIndex = pref.activeInstanceIndex;
            tabCtrl.ResumeLayout();
            // Once all instances exist, clears isFirstLoad on every view in instanceViews, then
            // sorts the merged summary and favourites lists.
            foreach( var t in instanceViews)
            {
                (t.Tag as ControlInstanceView).isFirstLoad = false;
            }
            civSummary.ItemSort();
            civFav.ItemSort();
            // instanceViews holds summary and favourites first, so a count above 2 means at least
            // one instance, and [2] is the first one. Its avatar becomes the composer picture.
            if (instanceViews.Count>2)
            {
                civSummary.isFirstLoad = false;
                picMyAvatar.Image = (instanceViews[2].Tag as ControlInstanceView).myAvatarImage;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checks only the menu item that matches visiblity and puts the matching icon on the post
        /// button. A value outside the four leaves the button image as it was.
        /// </summary>
        private void UpdatePostVisiblity(PostingApi.ePostVisiblity visiblity)
        {
            chkPublic.Checked = visiblity == PostingApi.ePostVisiblity.@public;
            chkUnlisted.Checked = visiblity == PostingApi.ePostVisiblity.unlisted;
            chkPrivate.Checked = visiblity == PostingApi.ePostVisiblity.@private;
            chkDirect.Checked = visiblity == PostingApi.ePostVisiblity.direct;

            switch (visiblity)
            {
                case PostingApi.ePostVisiblity.@public:
                    cmdToot.BackgroundImage = Resources._public;
                    cmdToot.BackgroundImageLayout = ImageLayout.Zoom;
                    break;
                case PostingApi.ePostVisiblity.unlisted:
                    cmdToot.BackgroundImage = Resources.unlinked;
                    cmdToot.BackgroundImageLayout = ImageLayout.Zoom;
                    break;
                case PostingApi.ePostVisiblity.@private:
                    cmdToot.BackgroundImage = Resources._private;
                    cmdToot.BackgroundImageLayout = ImageLayout.Zoom;
                    break;
                case PostingApi.ePostVisiblity.direct:
                    cmdToot.BackgroundImage = Resources.direct;
                    cmdToot.BackgroundImageLayout = ImageLayout.Zoom;
                    break;
            }
        }

        public void OnSelectToot(ControlInstanceView.PaoInstance instance, StatusClass status)
        {
            // Called when a view selects a status; shows its targetStatus in the info panel. On
            // tabs without an instance, the status bar names the account that actions will use.
            // That account comes from the instance's own view, found through FindInstance.
            if (tabCtrl.SelectedIndex < 0) return;

            GC.Collect();
            recInfo.Status = status.targetStatus;

            var selectedInstance = FindInstance(instance);
            var tabType = CurrentTab.tabType;
            if (tabType != ControlInstanceView.eTabType.Instance)
            {
                lblReplyMode.Text = string.Format("アクセスは {0}@{1} アカウントにて行われます", selectedInstance.myAccount.acct, instance.name);
            }
        }

        public void OnChangeTab()
        {
            // Enables the composer only on tabs bound to an instance, loading that instance's
            // account, avatar, visibility and confirmation setting into the controls. Other tabs
            // clear the avatar's Tag, so picMyAvatar_Click does nothing, and disable instance
            // removal.
            var enabled = CurrentTab.paoInstance != null;
            txtToot.Enabled = enabled;
            cmdToot.Enabled = enabled;
            picMyAvatar.Visible = enabled;
            if (enabled)
            {
                picMyAvatar.Tag = CurrentTab.myAccount;
                picMyAvatar.Image = CurrentTab.myAvatarImage;
                UpdatePostVisiblity(CurrentTab.paoInstance.postVisiblity);
                cmdTootlCheck.Checked = CurrentTab.paoInstance.tootCheck;
                cmdRemoveInstance.Enabled = true;
                AllowDrop = true;
            }
            else
            {
                picMyAvatar.Tag = null;
                cmdRemoveInstance.Enabled = false;
                AllowDrop = true;
            }
        }

        public Image GetCachedImage(string url)
        {
            // Two caches, chosen by the menu flag. With file caching, a file under the avatar
            // cache path is read, or the URL is downloaded, decoded and written there. Without it,
            // a static in-memory map shared by all views is used. Only URLs starting with http are
            // fetched on that path. Any download or decode failure returns null.
            if (chkCachedAvatarImage.Checked)
            {
                var fname = Extentions.CachePath(url, "avatar");
                if (File.Exists(fname))
                {
                    // The bytes are copied into a MemoryStream first, so the cache file is not
                    // held open by the returned Image.
                    return Image.FromStream(new MemoryStream(File.ReadAllBytes(fname)));
                }
                using (WebClient wc = new WebClient())
                {
                    byte[] data;
                    try
                    {
                        // Decoding runs before the write, so data that is not an image lands in
                        // the catch and never enters the file cache.
                        data = wc.DownloadData(url);
                        // 画像を読み込む
                        var image = Image.FromStream(new MemoryStream(data));
                        // キャッシュファイルに書き込む
                        using (var fs = new FileStream(fname, FileMode.Create))
                        {
                            fs.Write(data, 0, data.Length);
                            fs.Close();
                        }
                        return image;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            else
            {
                Image image;
                if (!avatarImages.TryGetValue(url, out image))
                {
                    // A URL that does not start with http returns null without a download attempt.
                    if (url.IndexOf("http") != 0) return null;

                    using (WebClient wc = new WebClient())
                    {
                        try
                        {
                            image = Image.FromStream(new MemoryStream(wc.DownloadData(url)));
                        }
                        catch (Exception)
                        {
                            // A failed download is not stored, so the next call for the same URL
                            // tries again.
                            return null;
                        }
                    }
                    avatarImages.Add(url, image);
                }
                return image;
            }
        }

        /// <summary>
        /// Process-wide map from URL to image for the non-file mode. Nothing here removes entries,
        /// not even the cache-clearing command.
        /// </summary>
        private static Dictionary<string, Image> avatarImages = new Dictionary<string, Image>();

        private void cmdToot_Click(object sender, EventArgs e)
        {
            // Posts the draft from the current instance tab. Trailing whitespace is trimmed first;
            // empty text does nothing and more than 500 characters is refused. When the instance
            // asks for confirmation, the dialog defaults to No. Each attachment is uploaded, then
            // the post goes out with replyToID. A non-null uri counts as success and clears the
            // text, reply mode and attachments. Otherwise an error box appears and everything is
            // kept for a retry.
            var tab = CurrentTab;

            // 検索およびホームがクリックされていたら
            if (tab.tabType != ControlInstanceView.eTabType.Instance) return;

            // テキストボックスのあまり空行を削除する
            var tootText = txtToot.Text.TrimEnd();
            if (tootText.Length == 0) return;

            if (tootText.Length > MAX_TOOT_LENGTH)
            {
                MessageBox.Show(this, string.Format("文字数が {0}を超えています", MAX_TOOT_LENGTH),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if(tab.paoInstance.tootCheck
                && MessageBox.Show(this,
                string.Format("アカウント【{0}】から、パオりますか？\n※パオりボタンを右クリックすることでこの確認をいつでも切ることができます", tab.myAccount.unique_acct), this.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // Private is the fallback, which also covers the case where chkPrivate is the checked
            // item.
            PostingApi.ePostVisiblity ePostVisiblity = PostingApi.ePostVisiblity.@private;
            if (chkPublic.Checked)
            {
                ePostVisiblity = PostingApi.ePostVisiblity.@public;
            }
            else if (chkUnlisted.Checked)
            {
                ePostVisiblity = PostingApi.ePostVisiblity.unlisted;
            }
            else if (chkDirect.Checked)
            {
                ePostVisiblity = PostingApi.ePostVisiblity.direct;
            }
            // Stays null when nothing is attached. Uploads run one after another inside this
            // handler, and the ids keep attachment order: two images give mediaIds[0] and [1] in
            // the order they were added.
            long[] mediaIds = null;
            if (attachFiles.Count > 0)
            {
                mediaIds = new long[attachFiles.Count];
                for (var i = 0; i < attachFiles.Count; i++)
                {
                    var media = PostingApi.MediaPost(tab.connection.auth, attachFiles[i].fname);
                    mediaIds[i] = media.id;
                }
            }

            var postingResult = PostingApi.Posting(tab.connection.auth,
                tootText, replyToID, ePostVisiblity,
                mediaIds
                );
            if (postingResult.uri != null)
            {
                txtToot.Text = string.Empty;
                lblReplyMode_Click(null, null);
                lblAttach_Click(null, null);
            }
            else
            {
                MessageBox.Show("パオエラー",
                    this.Text,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            }

        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtToot_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations are handled, so plain Enter still inserts a newline.
            // SuppressKeyPress stops Ctrl+Enter from also adding a line break, and Ctrl+A is done
            // by hand.
            if (!e.Control) return;
            switch(e.KeyCode)
            {
                // Ctrl+Return でトゥートする
                case Keys.Return:
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    cmdToot_Click(txtToot, null);
                    break;
                // Ctrl-A ですべて選択
                case Keys.A:
                    txtToot.SelectAll();
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    break;
            }
        }

        private void txtToot_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void cmdShowMstdn_Click(object sender, EventArgs e)
        {
            Program.OpenUrl("https://contact.example/paopao");
        }

        private void tabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing tabs always drops reply mode. The toot panel is collapsed on non-instance
            // tabs whatever the user setting, and its menu item is disabled there. That way
            // UpdateMenu does not copy the forced collapse into the user's check.
            lblReplyMode_Click(null, null);

            bool isInstance = CurrentTab.tabType == ControlInstanceView.eTabType.Instance;

            splitBottom.Panel2Collapsed = !isInstance || cmdHideTootPanel.Checked;
            cmdHideTootPanel.Enabled = isInstance;

            // UI反映を行わせる
            OnChangeTab();
        }

        private void chkTootVisibility(object sender, EventArgs e)
        {
            // Shared handler for the four visibility items; it checks only the clicked one. On an
            // instance tab the choice is stored on that PaoInstance, so each instance keeps its
            // own visibility, saved with the instance list. On other tabs only the checks change.
            var mic = sender as ToolStripMenuItem;

            // ぱぶりっく・あんりすと・ぷらいべーと・だいれくと 排他的
            chkPublic.Checked = mic == chkPublic;
            chkUnlisted.Checked = mic == chkUnlisted;
            chkPrivate.Checked = mic == chkPrivate;
            chkDirect.Checked = mic == chkDirect;

            // 現在のタブがインスタンスの場合のみ更新できる
            var instance = CurrentTab.paoInstance;
            if (instance == null) return;

            if (chkPublic.Checked)
            {
                instance.postVisiblity = PostingApi.ePostVisiblity.@public;
            }
            else if (chkUnlisted.Checked)
            {
                instance.postVisiblity = PostingApi.ePostVisiblity.unlisted;
            }
            else if (chkPrivate.Checked)
            {
                instance.postVisiblity = PostingApi.ePostVisiblity.@private;
            }
            else
            {
                instance.postVisiblity = PostingApi.ePostVisiblity.direct;
            }
            UpdatePostVisiblity(instance.postVisiblity);

        }

        public void SetReplyStatus(ControlInstanceView.PaoInstance instance, StatusClass status)
        {
            // タブを変える
            if (instance != CurrentTab.paoInstance)
            {
                // Changing SelectedIndex fires SelectedIndexChanged, which clears reply state, so
                // the reply fields must be set after this line.
                tabCtrl.SelectedIndex = FindTabIndexFromInstance(instance);
            }

            // リプライ元のunque acct User@Instance
            replyToAcct = status.account.unique_acct;

            // 自分のアカウントを得る
            AccountClass my = this.CurrentTab.myAccount;

            // リプライするユーザー一覧（先頭がリプライ元ユーザー
            List<string> acctList = new List<string>();
            acctList.Add(replyToAcct);

            // mentionsを付加する
            foreach (MentionClass u in status.mentions)
            {
                var acct = u.unique_acct;
                if (acct == replyToAcct) continue;
                if (acct == my.unique_acct) continue;
                acctList.Add(acct);
            }

            // リプライIDを記録する
            replyToID = status.id;
            // リプライ先ユーザーを文字列にする
            var mentions = "@" + string.Join(" @", acctList);
            // そつなく動くように@hoge を先頭で作成する
            txtToot.Text = mentions + " " + txtToot.Text;
            txtToot.Focus();
            txtToot.Select(txtToot.Text.Length, 0);

            lblReplyMode.Text = string.Format("返信先：{0}", replyToAcct);
        }

        private void lblReplyMode_Click(object sender, EventArgs e)
        {
            // -1 is the no-reply value that txtToot_TextChanged checks for. Besides the label
            // click, this runs on tab changes and after a successful post.
            replyToID = -1;
            lblReplyMode.Text = string.Empty;
        }

        private void frmPaopaoMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Copies window state and View-menu flags into pref, then saves. Size and location are
            // taken only in the Normal state, so closing while maximized or minimized keeps the
            // last normal bounds. The selected tab index is stored for Shown.
            PrefMainWindow pm = pref.prefMainWindow;
            if (WindowState == FormWindowState.Normal)
            { 
                // ウィンドウサイズ
                StoreWindowPosition();
            }

            pm.topSplitterLocation = this.splitTop.SplitterDistance;
            pm.bottomSplitterLocation = this.splitBottom.SplitterDistance;
            
            pm.HideInfoPanel = cmdHideInfoPanel.Checked;
            pm.HideTootPanel = cmdHideTootPanel.Checked;
            pm.windowTopMost = cmdTopMost.Checked;
            pm.multilineTab = chkMultilineInstance.Checked;
            pm.isScrollStop = chkScrollStop.Checked;
            pm.isRelativeTime = chkShowRelative.Checked;

            pref.activeInstanceIndex = tabCtrl.SelectedIndex;

            PrefSave();
        }

        void StoreWindowPosition()
        {
            pref.prefMainWindow.size = this.Size;
            pref.prefMainWindow.location = this.Location;
        }

        private void cmdAddFile_Click(object sender, EventArgs e)
        {
            string[] fnames;
            // ファイルを開く
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The filter lists the supported extensions but also allows all files;
                // AppendAttachFile applies the real checks.
                dlg.Filter = "画像および動画 (*.png *.gif *.jpg *.jpeg *.mp4)|*.png;*.gif;*.jpg;*.jpeg;*.mp4|すべてのファイル (*.*)|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fnames = dlg.FileNames;
            }

            // 複数の選択が可能なので、ファイルリストに追加する
            AppendAttachFile(fnames);
        }

        private void AppendAttachFile(string[] fnames)
        {
            // ファイルタイプチェック
            if (attachFiles.Count==0)
            {
                // 最初の添付ファイルで種類が決定する
                attachType = eAttachType.None;
            }
            bool isOverSize = false;
            bool isIngoredFileType = false;
            bool isFileCountOver = false;
            bool isSameFileExists = false;

            // 引数のファイルを添付ファイルリストに追加する
            foreach (var fname in fnames)
            {
                var info = new FileInfo(fname);
                var fileName = Path.GetFileName(fname);
                var ext = Path.GetExtension(fname).ToLower();
                switch( ext)
                {
                    case ".png":
                    case ".gif":
                    case ".jpg":
                    case ".jpeg":
                        if (attachType == eAttachType.Video)
                        {
                            MessageBox.Show(string.Format("すでに動画が添付されています\n{0}", fileName), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // Returning here skips the label update at the end, while files
                            // accepted earlier in this call stay in the list.
                            return;
                        }
                        // 4 * 1024 * 1024 = 4,194,304 bytes. The isOverSize flag is shared with
                        // the video limit, so a call shows at most one size warning.
                        if (info.Length > 4 * 1024 * 1024)
                        {
                            if (isOverSize) continue;
                            isOverSize = true;
                            MessageBox.Show(string.Format("ファイルサイズは 4MB までです\n{0}", fileName), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            continue;
                        }
                        attachType = eAttachType.Image;
                        break;
                    case ".mp4":
                        // A video needs an empty list. mp4s are added as soon as they pass, so a
                        // second mp4 in the same drop also ends up here.
                        if (attachFiles.Count != 0)
                        {
                            MessageBox.Show(string.Format("動画ファイルは１ファイルのみで添付ができます\n{0}", fileName),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // 8 * 1024 * 1024 = 8,388,608 bytes.
                        if (info.Length > 8 * 1024 * 1024)
                        {
                            if (isOverSize) continue;
                            isOverSize = true;
                            MessageBox.Show(string.Format("ファイルサイズは 8MB までです\n{0}", fileName), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            continue;
                        }
                        attachType = eAttachType.Video;
                        break;
                    default:
                        if (isIngoredFileType) continue;
                        isIngoredFileType = true;
                        MessageBox.Show(string.Format("未対応のファイルです\n{0}", fileName), this.Text, 
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        continue;
                }

                // 画像ファイルの数
                if (attachFiles.Count >= 4)
                {
                    // The cap of four counts the whole list, including files from earlier calls.
                    if (isFileCountOver) continue;
                    isFileCountOver = true;
                    MessageBox.Show("添付できるファイルは４個までです", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    continue;
                }
                // 同じファイルは添付できない
                bool isSameFile = false;
                foreach( var attached in this.attachFiles)
                {
                    // Paths are compared as whole strings with CompareTo.
                    if (attached.fname.CompareTo(fname) == 0)
                    {
                        if (!isSameFileExists)
                        {
                            isSameFileExists = true;
                            MessageBox.Show(string.Format("同じファイルが添付済みです\n{0}", fileName), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        isSameFile = true;
                        break;
                    }
                }
                if (isSameFile) continue;
                // Images are loaded into a Bitmap now, and it stays alive until lblAttach_Click
                // disposes it; videos store only the path.
                var afile = new AttachFile()
                {
                    fname = fname,
                    image = attachType == eAttachType.Video ? null : new Bitmap(fname),
                };
                attachFiles.Add(afile);
                this.txtToot.Invalidate();
            }
            // Updated even when nothing was added, so it can read 0. Clicking the label runs
            // lblAttach_Click and discards the list.
            this.lblAttach.Text = string.Format("{0} 個のファイルを掲載します ※ここをクリックで破棄", this.attachFiles.Count);
        }
        private void AppendAttachFile(string fname)
        {
            var fnames = new string[] { fname };
            AppendAttachFile(fnames);
        }

        private void frmPaopaoMain_DragDrop(object sender, DragEventArgs e)
        {
            // FileDrop data is the dropped paths as a string array.
            AppendAttachFile((string[])e.Data.GetData(DataFormats.FileDrop, false));
        }

        private void frmPaopaoMain_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are accepted only on instance tabs and only for file lists. Copy sets the copy
            // cursor and lets DragDrop fire.
            if (CurrentTab.tabType != ControlInstanceView.eTabType.Instance)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void cmdRemoveInstance_Click(object sender, EventArgs e)
        {
            // Shared by the main menu and the tab context menu. From the context menu, the
            // right-clicked tab is selected first; tabCtrl_MouseClick stored its index in the
            // item's Tag. After confirmation the view is disposed, the page leaves instanceViews
            // and the tab control, the instance leaves pref, and pref is saved. OnChangeTab
            // disables the main-menu item on tabs without an instance.
            if( sender == cmdRemoveInstanceHotMenu)
            {
                tabCtrl.SelectedIndex = (int)((ToolStripMenuItem)sender).Tag;
            }
            var view = this.CurrentTab;
            var instanceName = view.paoInstance.name;
            if (MessageBox.Show(string.Format("インスタンス '{0}' を削除しますか？", instanceName), this.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            var tab = tabCtrl.TabPages[tabCtrl.SelectedIndex];
            (tab.Tag as ControlInstanceView).Dispose();
            instanceViews.Remove(tab);
            this.tabCtrl.TabPages.Remove(tab);
            // Index 0 is the summary tab, which Load creates first.
            tabCtrl.SelectedIndex = 0;
            pref.paoInstances.Remove(view.paoInstance);
            this.PrefSave();

        }

        private void cmdOpenLicense_Click(object sender, EventArgs e)
        {
            // The license text resource is handed to the dialog as ASCII bytes.
            var bytes = Encoding.ASCII.GetBytes(Resources.LicenseInfo);
            using (var frm = new frmLicenseInfo(bytes))
            {
                frm.ShowDialog(this);
            }
        }

        private void cmdHideInfoPanel_Click(object sender, EventArgs e)
        {
            // The item toggles its own check and the panel follows it; UpdateMenu then re-syncs
            // both checks.
            splitTop.Panel1Collapsed = cmdHideInfoPanel.Checked;
            UpdateMenu();
        }

        private void cmdHideTootPanel_Click(object sender, EventArgs e)
        {
            splitBottom.Panel2Collapsed = cmdHideTootPanel.Checked;
            UpdateMenu();
        }

        private void UpdateMenu()
        {
            // Makes the menu checks match the actual collapsed panels. The toot item is synced
            // only while enabled, that is, on instance tabs, where the collapse reflects the
            // user's choice and not the forced state.
            if (cmdHideTootPanel.Enabled)
            {
                cmdHideTootPanel.Checked = splitBottom.Panel2Collapsed;
            }
            cmdHideInfoPanel.Checked = splitTop.Panel1Collapsed;
        }

        private void cmdTopMost_Click(object sender, EventArgs e)
        {
            this.TopMost = cmdTopMost.Checked;
        }

        private void chkMultilineInstance_Click(object sender, EventArgs e)
        {
            tabCtrl.Multiline = chkMultilineInstance.Checked;
        }

        // インスタンスから Instance タブを検索する
        public ControlInstanceView FindInstance(ControlInstanceView.PaoInstance instance)
        {
            // Searches only instanceViews, by reference, so result tabs never match; returns null
            // when nothing matches.
            foreach( TabPage tab in instanceViews)
            {
                ControlInstanceView view = tab.Tag as ControlInstanceView;

                // 参照同士の比較
                if (view.paoInstance == instance)
                    return view;
            }
            return null;
        }

        // インスタンスからタブインデックスを検索する
        private int FindTabIndexFromInstance(ControlInstanceView.PaoInstance instance)
        {
            // Scans every tab page by reference, result tabs included; returns -1 when none
            // matches.
            for( int i=0; i<tabCtrl.TabPages.Count; i++)
            {
                var view = tabCtrl.TabPages[i].Tag as ControlInstanceView;

                // 参照同士の比較
                if (view.paoInstance == instance)
                    return i;
            }
            return -1;
        }

        // タグからタブインデックスを検索する
        int FindTabIndexFromTag(ControlInstanceView view)
        {
            // Finds a page by its view reference; AddTagSearchTab uses it to select a newly
            // created result tab.
            for (int i = 0; i < tabCtrl.TabPages.Count; i++)
            {
                if (tabCtrl.TabPages[i].Tag == view)
                    return i;
            }
            return -1;
        }

        public ControlInstanceView GetSummaryPage()
        {
            return this.civSummary;
        }
        public ControlInstanceView GetFavInstanceView()
        {
            return this.civFav;
        }

        public ControlInstanceView GetTagSearchView()
        {
            return civTagSearch;
        }

        public void ActiveTagSearchView(string q)
        {
            // Puts q in the fixed tag-search tab's box and selects that tab, relying on its
            // position at IndexTagSearch.
            var txtQ = GetTagSearchView().txtSearchValue;
            txtQ.Text = q;
            tabCtrl.SelectedIndex = IndexTagSearch;
            txtQ.Focus();
        }

        public void ChangeStreamMode(ControlInstanceView view)
        {
            // Sets an instance tab's icon from the view state. Mute overrides the streaming type;
            // otherwise the icon is home, local or federated. Non-instance views and instances
            // without a tab are ignored, and other streaming types leave the icon unchanged.
            if (view.tabType != ControlInstanceView.eTabType.Instance) return;

            var index = this.FindTabIndexFromInstance(view.paoInstance);
            if (index < 0) return;
            TabPage tab = tabCtrl.TabPages[index];

            // 現在の指定に合わせてアイコンを変更する
            if (view.isPublicMuted)
            {
                tab.ImageKey = "mute";
                return;
            }
            switch (view.streamingType)
            {
                case ControlInstanceView.eStreamingType.Home:
                    tab.ImageKey = "home";
                    break;
                case ControlInstanceView.eStreamingType.Local:
                    tab.ImageKey = "local";
                    break;
                case ControlInstanceView.eStreamingType.Federated:
                    tab.ImageKey = "federated";
                    break;
            }
        }

        private void lblAttach_Click(object sender, EventArgs e)
        {
            // Discards all attachments, disposing the loaded bitmaps; cmdToot_Click also calls
            // this after a successful post.
            lblAttach.Text = string.Empty;
            foreach(var file in attachFiles)
            {
                if (file.image != null) file.image.Dispose();
            }
            attachFiles.Clear();
            this.txtToot.Invalidate();
        }

        // タブにアイコンをつける
        private void tabCtrl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner drawing: a square icon as tall as the tab, then the title in the remaining
            // width. Example: bounds left 100, width 80, height 16 put the icon at 100 to 116.
            // rcIcon.X becomes 116 and its width 80 - 116 + 100 = 64. Without an image, the text
            // starts at 100 with width 80. The focused tab uses the highlight text colour.
            var g = e.Graphics;
            var ctl = sender as TabControl;
            var pg  = ctl.TabPages[e.Index];
            int s = e.Bounds.Height;
            Rectangle rcIcon = new Rectangle(e.Bounds.Left, e.Bounds.Top, s, s);
            if (pg.ImageIndex >= 0)
            {
                g.DrawImage(ctl.ImageList.Images[pg.ImageIndex], rcIcon);
                rcIcon.X += s;
            }

            bool focused = (e.State & DrawItemState.Focus) != 0;
            rcIcon.Width = e.Bounds.Width - rcIcon.Left + e.Bounds.Left;
            TextRenderer.DrawText(g, pg.Text, ctl.Font, rcIcon, 
                focused ? HilightText : ControlText, 
                Transparent, 
                TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);

        }

        public bool GetAutoScroll()
        {
            // Gives the views the state of the scroll-stop menu check.
            return chkScrollStop.Checked;
        }
        public void SetAutoScroll(bool isChecked)
        {
            chkScrollStop.Checked = isChecked;
        }

        public string GetAppTitle()
        {
            return this.Text;
        }

        public void ChangeServerStatus(ControlInstanceView.PaoInstance instance, ControlInstanceView.eServerStatus stat)
        {
            // Maps a server state to the instance tab's icon. Down and Disconnected both show the
            // down icon, and Connecting shows the connecting icon. Any other state goes to
            // ChangeStreamMode, which shows mute or the streaming type.
            switch (stat)
            {
                case ControlInstanceView.eServerStatus.Down:
                    this.tabCtrl.TabPages[this.FindTabIndexFromInstance(instance)].ImageKey = "down";
                    break;
                case ControlInstanceView.eServerStatus.Connecting:
                    this.tabCtrl.TabPages[this.FindTabIndexFromInstance(instance)].ImageKey = "conecting";
                    break;
                case ControlInstanceView.eServerStatus.Disconnected:
                    this.tabCtrl.TabPages[this.FindTabIndexFromInstance(instance)].ImageKey = "down";
                    break;
                default:
                    this.ChangeStreamMode(FindInstance(instance));
                    break;
            }
        }

        // 相対時間表示が有効になっていたら、表示を更新する
        private void timTimeRefresh_Tick(object sender, EventArgs e)
        {
            // Fires every 10 seconds while relative time is on and refreshes each view in
            // instanceViews, so the relative times advance.
            foreach (TabPage tab in instanceViews)
            {
                var civ = tab.Tag as ControlInstanceView;
                civ.RefreshList();
            }
        }

        private void picMyAvatar_Click(object sender, EventArgs e)
        {
            // Opens a modeless window for the account that OnChangeTab stored in the picture's
            // Tag; the window disposes itself when closed. On tabs without an instance the Tag is
            // null, so nothing happens.
            var picbox = sender as PictureBox;
            if (picbox == null) return;
            var acct = picbox.Tag as AccountClass;
            if(acct == null) return;

            var frm = new frmAccountView(this, acct, this.CurrentTab, true);
            frm.Icon = Resources.mainIcon;
            frm.FormClosed += (fs, fe) => frm.Dispose();
            frm.Show(this);
        }

        private void txtToot_TextChanged(object sender, EventArgs e)
        {
            // Repaints for the counter, then ends reply mode unless the reply account still starts
            // at index 1, just after a leading @. Example: with target a@x, '@a@x hi' keeps reply
            // mode; deleting the first @ moves the match to index 0 and clears it.
            txtToot.Invalidate();

            // リプライ表示がなければ、何もすることはない
            if (this.replyToID == -1) return;
            // カーソル位置から文字列をみて、先頭の@ユーザーを見つける
            // それがリプライ先と同じならば、リプライ表示を維持し
            // 異なる指定であれば、リプライ指定を解除する
            if (txtToot.Text.IndexOf(replyToAcct) == 1)
            {
                // リプライ先の指定があるので、何もしない
                return;
            }
            lblReplyMode_Click(null, null);
        }

        private void chkShowRelative_Click(object sender, EventArgs e)
        {
            // Switches the refresh timer with the option and refreshes each view in instanceViews
            // with the new time format.
            timTimeRefresh.Enabled = chkShowRelative.Checked;
            foreach (TabPage tab in instanceViews)
            {
                var civ = tab.Tag as ControlInstanceView;
                civ.isRelativeTime = chkShowRelative.Checked;
                civ.RefreshList();
            }
        }

        public void NotifyEvent(ControlInstanceView page, NotificationClass n)
        {
            // Called by a view for an incoming notification. The four known types get labels, and
            // other types pass through as they are. The text, with the local short time and the
            // sender's display name after emoji conversion, goes to the status bar and to a
            // modeless popup with the sender's avatar. That avatar may be null if loading failed.
            string typeStr;
            switch (n.type)
            {
                case "mention": typeStr = "返信"; break;
                case "reblog": typeStr = "ブースト"; break;
                case "favourite": typeStr = "お気に入り"; break;
                case "follow": typeStr = "フォロー"; break;
                default: typeStr = n.type; break;
            }
            var text = string.Format("{0}【{1}】さんが、{2}しました", 
                n.created_at.ToLocalTime().ToShortTimeString(), 
                ControlInstanceView.ConvertEmoji(n.account.display_name_fix), typeStr);
            lblStatus.Text = text;
            // Keeps the source view and notification so that lblStatus_Click can act on the latest
            // one.
            lblStatus.Tag = new NotificationEvent()
            {
                page = page,
                n = n,
            };
            var image = this.GetCachedImage(n.account.avatar_static);
            var frm = new frmInfoWindow(this, image);
            frm.FormClosed += (s, e) => frm.Dispose();
            frm.lblText.Text = text;
            frm.Show();
        }
        /// <summary>
        /// Carries a notification and the view it came from, from NotifyEvent to lblStatus_Click.
        /// </summary>
        class NotificationEvent
        {
            public ControlInstanceView page;
            public NotificationClass n;
        }

        private void lblStatus_Click(object sender, EventArgs e)
        {
            // Acts on the last notification. If it has a status and the source view can select it,
            // that view's instance tab is shown. Then, if it has an account, that account opens in
            // a modeless window.
            var ne = lblStatus.Tag as NotificationEvent;
            if (ne == null) return;

            if (ne.n.status != null && ne.page.SelectedRecord(ne.n.status))
            {
                tabCtrl.SelectedIndex = FindTabIndexFromInstance(ne.page.paoInstance);
            }
            if (ne.n.account != null)
            {
                var frm = new frmAccountView(this, ne.n.account, this.CurrentTab, false);
                frm.Icon = Resources.mainIcon;
                frm.FormClosed += (s, e1) => frm.Dispose();
                frm.Show(this);
            }
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // Modal search dialog; it receives this form, the persisted search settings and the
            // tab control.
            using (frmSearch frm = new frmSearch(this, this.pref.prefSearch, this.tabCtrl))
            {
                frm.Icon = this.Icon;
                frm.ShowDialog(this);
            }
        }

        private void cmdTootlCheck_Click(object sender, EventArgs e)
        {
            // Stores the confirm-before-post option on the current instance. OnChangeTab loads it
            // back into the check when the tab is shown.
            var tab = this.CurrentTab;
            // 検索・ホームでは受け付けない
            if (tab.tabType != ControlInstanceView.eTabType.Instance) return;
            tab.paoInstance.tootCheck = cmdTootlCheck.Checked;
        }

        private void chkCachedAvatarImage_Click(object sender, EventArgs e)
        {
            // The assignment inside the condition records the option in pref. When the option is
            // on, the avatar and image folders are created under the cache path; CreateDirectory
            // does not fail when they already exist.
            if (pref.prefMainWindow.isCacheAvatarImage = chkCachedAvatarImage.Checked)
            {
                Directory.CreateDirectory(string.Format("{0}/avatar", Program.PathCache));
                Directory.CreateDirectory(string.Format("{0}/image", Program.PathCache));
            }
        }

        private void cmdAmazon_Click(object sender, EventArgs e)
        {
            Program.OpenUrl("https://www.amazon.co.jp/?&tag=YOUR_ASSOCIATE_TAG");
        }

        private void tabCtrl_MouseClick(object sender, MouseEventArgs e)
        {
            // Right-clicks are hit-tested against every tab rectangle, and only instance tabs get
            // the context menu. The view and index go into the items' Tags, which cmdOpenWeb_Click
            // and cmdRemoveInstance_Click read. Show does not block, so the Tags are set before
            // any item can be clicked.
            if (e.Button != MouseButtons.Right) return;

            int index = -1;
            for (int i=0; i<tabCtrl.TabCount; i++)
            {
                var rc = this.tabCtrl.GetTabRect(i);
                if(rc.Contains(e.Location))
                {
                    index = i;
                    break;
                }
            }
            if (index < 0) return;
            var view = tabCtrl.TabPages[index].Tag as ControlInstanceView;
            if (view.tabType != ControlInstanceView.eTabType.Instance) return;

            ctmTab.Show(tabCtrl, e.Location);
            this.cmdOpenWeb.Tag = view;
            this.cmdRemoveInstanceHotMenu.Tag = index;
        }

        private void cmdOpenWeb_Click(object sender, EventArgs e)
        {
            // Opens the base URL that StreamingClass.AuthenticateClass derives from the instance
            // name.
            var view = this.cmdOpenWeb.Tag as ControlInstanceView;
            if (view == null) return;

            Program.OpenUrl(new StreamingClass.AuthenticateClass() { server = view.paoInstance.name }.BaseUrl);
        }

        private void cmdRemoveCachedAvatarImage_Click(object sender, EventArgs e)
        {
            // Deletes the whole cache folder recursively after a confirmation that defaults to No,
            // and shows any error. If caching is still on, the subfolders are then recreated. The
            // in-memory avatar map is left untouched.
            if (MessageBox.Show("キャッシュファイルを削除しますか？", this.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                Directory.Delete(Program.PathCache, true);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
            if (chkCachedAvatarImage.Checked)
            {
                chkCachedAvatarImage_Click(null, null);
            }
        }

        private void CmdChangeFontSize_Click(object sender, EventArgs e)
        {
            // Applies the chosen font to the info panel and copies its name, size and style into
            // pref.InfoFont, so it is saved on close. Cancel changes nothing.
            using (var frm = new FontDialog())
            {
                frm.ShowColor = false;
                frm.ShowEffects = false;
                frm.Font = this.recInfo.TextFont;
                if (frm.ShowDialog() != DialogResult.OK) return;
                this.recInfo.TextFont = frm.Font;
                this.pref.InfoFont.name = frm.Font.Name;
                this.pref.InfoFont.size = frm.Font.Size;
                this.pref.InfoFont.isItalic = frm.Font.Italic;
                this.pref.InfoFont.isBold = frm.Font.Bold;
            }
        }

        private void CmdChangeListFontSize_Click(object sender, EventArgs e)
        {
            // Starts from the summary view's font, applies the chosen one to every tab's view and
            // records it in pref.ListFont. Tabs created later get it through CreateFont in
            // AddInstanceTab or AddTootResultTab.
            using (var frm = new FontDialog())
            {
                frm.ShowColor = false;
                frm.ShowEffects = false;
                frm.Font = this.civSummary.ListFont;
                if (frm.ShowDialog() != DialogResult.OK) return;
                for (var i=0; i<this.tabCtrl.TabCount; i++)
                {
                    (this.tabCtrl.TabPages[i].Tag as ControlInstanceView).ListFont = frm.Font;
                    this.pref.ListFont.name = frm.Font.Name;
                    this.pref.ListFont.size = frm.Font.Size;
                    this.pref.ListFont.isItalic = frm.Font.Italic;
                    this.pref.ListFont.isBold = frm.Font.Bold;
                }
            }
        }

        private void CmdChangeTootFontSize_Click(object sender, EventArgs e)
        {
            // Same as the other font commands, for the composer box, stored in pref.TootFont.
            using (var frm = new FontDialog())
            {
                frm.ShowColor = false;
                frm.ShowEffects = false;
                frm.Font = txtToot.Font;
                if (frm.ShowDialog() != DialogResult.OK) return;
                this.txtToot.Font = frm.Font;
                this.pref.TootFont.name = frm.Font.Name;
                this.pref.TootFont.size = frm.Font.Size;
                this.pref.TootFont.isItalic = frm.Font.Italic;
                this.pref.TootFont.isBold = frm.Font.Bold;
            }
        }

        public TabPage AddTagSearchTab(string q=null)
        {
            // Creates a result tab and selects it. A q that is non-blank after trimming fills the
            // search box and takes focus; null or blank leaves the box empty. Load calls this
            // without q to make the fixed tab at IndexTagSearch.
            var tab = AddTootResultTab("タグ検索");
            var view = tab.Tag as ControlInstanceView;
            tabCtrl.SelectedIndex = this.FindTabIndexFromTag(view);
            if (q != null)
            {
                q = q.Trim();
                if (q.Length > 0)
                {
                    var txtTagSearch = view.txtSearchValue;
                    txtTagSearch.Text = q;
                    txtTagSearch.Focus();
                }
            }
            return tab;
        }

        #region インスタンスリストを取得する
        public IEnumerable<ControlInstanceView.PaoInstance> GetInstances()
        {
            // Returns the live list from pref, not a copy, so callers see later additions and
            // removals.
            return this.pref.paoInstances;
        }
        #endregion

    }
}
