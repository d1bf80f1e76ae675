namespace Lorronix
{
    partial class frmPaopaoMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPaopaoMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.インスタンスToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdNewInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdRemoveInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.フォントサイズの変更ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CmdChangeFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.CmdChangeListFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.CmdChangeTootFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.chkCachedAvatarImage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdRemoveCachedAvatarImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVisual = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdHideInfoPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdHideTootPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.chkMultilineInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.chkScrollStop = new System.Windows.Forms.ToolStripMenuItem();
            this.chkShowRelative = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdShowMstdn = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdOpenLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAmazon = new System.Windows.Forms.ToolStripMenuItem();
            this.検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.stsBar = new System.Windows.Forms.StatusStrip();
            this.lblAttach = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblReplyMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.picMyAvatar = new System.Windows.Forms.PictureBox();
            this.crmMyAvater = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdToot = new System.Windows.Forms.Button();
            this.ctmToot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chkPublic = new System.Windows.Forms.ToolStripMenuItem();
            this.chkUnlisted = new System.Windows.Forms.ToolStripMenuItem();
            this.chkPrivate = new System.Windows.Forms.ToolStripMenuItem();
            this.chkDirect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdTootlCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtToot = new Lorronix.TextBoxEx();
            this.splitTop = new System.Windows.Forms.SplitContainer();
            this.recInfo = new Lorronix.ControlStatusView();
            this.splitBottom = new System.Windows.Forms.SplitContainer();
            this.tabCtrl = new Lorronix.TabControlEx();
            this.timTimeRefresh = new System.Windows.Forms.Timer(this.components);
            this.ctmTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdOpenWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRemoveInstanceHotMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.stsBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMyAvatar)).BeginInit();
            this.ctmToot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTop)).BeginInit();
            this.splitTop.Panel1.SuspendLayout();
            this.splitTop.Panel2.SuspendLayout();
            this.splitTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitBottom)).BeginInit();
            this.splitBottom.Panel1.SuspendLayout();
            this.splitBottom.Panel2.SuspendLayout();
            this.splitBottom.SuspendLayout();
            this.ctmTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.インスタンスToolStripMenuItem,
            this.mnuVisual,
            this.ヘルプToolStripMenuItem,
            this.検索ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(359, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // インスタンスToolStripMenuItem
            // 
            this.インスタンスToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdNewInstance,
            this.cmdRemoveInstance,
            this.toolStripMenuItem5,
            this.フォントサイズの変更ToolStripMenuItem,
            this.chkCachedAvatarImage,
            this.cmdRemoveCachedAvatarImage,
            this.toolStripMenuItem2,
            this.cmdClose});
            this.インスタンスToolStripMenuItem.Image = global::Paopao.Properties.Resources.setting;
            this.インスタンスToolStripMenuItem.Name = "インスタンスToolStripMenuItem";
            this.インスタンスToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.インスタンスToolStripMenuItem.Text = "設定";
            // 
            // cmdNewInstance
            // 
            this.cmdNewInstance.Image = global::Paopao.Properties.Resources.instance;
            this.cmdNewInstance.Name = "cmdNewInstance";
            this.cmdNewInstance.Size = new System.Drawing.Size(204, 22);
            this.cmdNewInstance.Text = "新しいインスタンスの追加...";
            this.cmdNewInstance.Click += new System.EventHandler(this.cmdNewInstance_Click);
            // 
            // cmdRemoveInstance
            // 
            this.cmdRemoveInstance.Image = global::Paopao.Properties.Resources.escape;
            this.cmdRemoveInstance.Name = "cmdRemoveInstance";
            this.cmdRemoveInstance.Size = new System.Drawing.Size(204, 22);
            this.cmdRemoveInstance.Text = "インスタンスの削除...";
            this.cmdRemoveInstance.Click += new System.EventHandler(this.cmdRemoveInstance_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(201, 6);
            // 
            // フォントサイズの変更ToolStripMenuItem
            // 
            this.フォントサイズの変更ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmdChangeFontSize,
            this.CmdChangeListFontSize,
            this.CmdChangeTootFontSize});
            this.フォントサイズの変更ToolStripMenuItem.Image = global::Paopao.Properties.Resources.changfont;
            this.フォントサイズの変更ToolStripMenuItem.Name = "フォントサイズの変更ToolStripMenuItem";
            this.フォントサイズの変更ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.フォントサイズの変更ToolStripMenuItem.Text = "フォントサイズの変更";
            // 
            // CmdChangeFontSize
            // 
            this.CmdChangeFontSize.Name = "CmdChangeFontSize";
            this.CmdChangeFontSize.Size = new System.Drawing.Size(170, 22);
            this.CmdChangeFontSize.Text = "トゥート詳細...";
            this.CmdChangeFontSize.Click += new System.EventHandler(this.CmdChangeFontSize_Click);
            // 
            // CmdChangeListFontSize
            // 
            this.CmdChangeListFontSize.Name = "CmdChangeListFontSize";
            this.CmdChangeListFontSize.Size = new System.Drawing.Size(170, 22);
            this.CmdChangeListFontSize.Text = "リスト...";
            this.CmdChangeListFontSize.Click += new System.EventHandler(this.CmdChangeListFontSize_Click);
            // 
            // CmdChangeTootFontSize
            // 
            this.CmdChangeTootFontSize.Name = "CmdChangeTootFontSize";
            this.CmdChangeTootFontSize.Size = new System.Drawing.Size(170, 22);
            this.CmdChangeTootFontSize.Text = "トゥート書き込み欄...";
            this.CmdChangeTootFontSize.Click += new System.EventHandler(this.CmdChangeTootFontSize_Click);
            // 
            // chkCachedAvatarImage
            // 
            this.chkCachedAvatarImage.CheckOnClick = true;
            this.chkCachedAvatarImage.Image = global::Paopao.Properties.Resources.cached;
            this.chkCachedAvatarImage.Name = "chkCachedAvatarImage";
            this.chkCachedAvatarImage.Size = new System.Drawing.Size(204, 22);
            this.chkCachedAvatarImage.Text = "画像をファイルキャッシュする";
            this.chkCachedAvatarImage.Click += new System.EventHandler(this.chkCachedAvatarImage_Click);
            // 
            // cmdRemoveCachedAvatarImage
            // 
            this.cmdRemoveCachedAvatarImage.Image = global::Paopao.Properties.Resources.removeCache;
            this.cmdRemoveCachedAvatarImage.Name = "cmdRemoveCachedAvatarImage";
            this.cmdRemoveCachedAvatarImage.Size = new System.Drawing.Size(204, 22);
            this.cmdRemoveCachedAvatarImage.Text = "画像キャッシュをクリアする...";
            this.cmdRemoveCachedAvatarImage.Click += new System.EventHandler(this.cmdRemoveCachedAvatarImage_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(201, 6);
            // 
            // cmdClose
            // 
            this.cmdClose.Image = global::Paopao.Properties.Resources.power;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(204, 22);
            this.cmdClose.Text = "終了";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // mnuVisual
            // 
            this.mnuVisual.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdHideInfoPanel,
            this.cmdHideTootPanel,
            this.toolStripMenuItem4,
            this.cmdTopMost,
            this.chkMultilineInstance,
            this.toolStripMenuItem3,
            this.chkScrollStop,
            this.chkShowRelative});
            this.mnuVisual.Image = global::Paopao.Properties.Resources.menuShowing;
            this.mnuVisual.Name = "mnuVisual";
            this.mnuVisual.Size = new System.Drawing.Size(59, 20);
            this.mnuVisual.Text = "表示";
            // 
            // cmdHideInfoPanel
            // 
            this.cmdHideInfoPanel.CheckOnClick = true;
            this.cmdHideInfoPanel.Image = global::Paopao.Properties.Resources.infoPanel;
            this.cmdHideInfoPanel.Name = "cmdHideInfoPanel";
            this.cmdHideInfoPanel.Size = new System.Drawing.Size(243, 22);
            this.cmdHideInfoPanel.Text = "詳細欄を非表示";
            this.cmdHideInfoPanel.Click += new System.EventHandler(this.cmdHideInfoPanel_Click);
            // 
            // cmdHideTootPanel
            // 
            this.cmdHideTootPanel.CheckOnClick = true;
            this.cmdHideTootPanel.Image = global::Paopao.Properties.Resources.tootHide;
            this.cmdHideTootPanel.Name = "cmdHideTootPanel";
            this.cmdHideTootPanel.Size = new System.Drawing.Size(243, 22);
            this.cmdHideTootPanel.Tag = "0";
            this.cmdHideTootPanel.Text = "トゥート欄を非表示";
            this.cmdHideTootPanel.Click += new System.EventHandler(this.cmdHideTootPanel_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(240, 6);
            // 
            // cmdTopMost
            // 
            this.cmdTopMost.CheckOnClick = true;
            this.cmdTopMost.Image = global::Paopao.Properties.Resources.topmost;
            this.cmdTopMost.Name = "cmdTopMost";
            this.cmdTopMost.Size = new System.Drawing.Size(243, 22);
            this.cmdTopMost.Text = "常に最前面に表示";
            this.cmdTopMost.Click += new System.EventHandler(this.cmdTopMost_Click);
            // 
            // chkMultilineInstance
            // 
            this.chkMultilineInstance.CheckOnClick = true;
            this.chkMultilineInstance.Image = global::Paopao.Properties.Resources.multitab;
            this.chkMultilineInstance.Name = "chkMultilineInstance";
            this.chkMultilineInstance.Size = new System.Drawing.Size(243, 22);
            this.chkMultilineInstance.Text = "インスタンスタブを複数段表示にする";
            this.chkMultilineInstance.Click += new System.EventHandler(this.chkMultilineInstance_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(240, 6);
            // 
            // chkScrollStop
            // 
            this.chkScrollStop.CheckOnClick = true;
            this.chkScrollStop.Image = global::Paopao.Properties.Resources.stopscroll;
            this.chkScrollStop.Name = "chkScrollStop";
            this.chkScrollStop.Size = new System.Drawing.Size(243, 22);
            this.chkScrollStop.Text = "スクロール停止";
            // 
            // chkShowRelative
            // 
            this.chkShowRelative.CheckOnClick = true;
            this.chkShowRelative.Image = global::Paopao.Properties.Resources.Rela;
            this.chkShowRelative.Name = "chkShowRelative";
            this.chkShowRelative.Size = new System.Drawing.Size(243, 22);
            this.chkShowRelative.Text = "相対時間で表記する";
            this.chkShowRelative.Click += new System.EventHandler(this.chkShowRelative_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdShowMstdn,
            this.cmdOpenLicense,
            this.cmdAmazon});
            this.ヘルプToolStripMenuItem.Image = global::Paopao.Properties.Resources.menuInfo;
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            // 
            // cmdShowMstdn
            // 
            this.cmdShowMstdn.Image = global::Paopao.Properties.Resources.about;
            this.cmdShowMstdn.Name = "cmdShowMstdn";
            this.cmdShowMstdn.Size = new System.Drawing.Size(234, 22);
            this.cmdShowMstdn.Text = "連絡先...";
            this.cmdShowMstdn.Click += new System.EventHandler(this.cmdShowMstdn_Click);
            // 
            // cmdOpenLicense
            // 
            this.cmdOpenLicense.Image = global::Paopao.Properties.Resources.lisence;
            this.cmdOpenLicense.Name = "cmdOpenLicense";
            this.cmdOpenLicense.Size = new System.Drawing.Size(234, 22);
            this.cmdOpenLicense.Text = "ライセンス情報...";
            this.cmdOpenLicense.Click += new System.EventHandler(this.cmdOpenLicense_Click);
            // 
            // cmdAmazon
            // 
            this.cmdAmazon.Image = global::Paopao.Properties.Resources.amazon;
            this.cmdAmazon.Name = "cmdAmazon";
            this.cmdAmazon.Size = new System.Drawing.Size(234, 22);
            this.cmdAmazon.Text = "Amazonで買い物をする(カンパ)...";
            this.cmdAmazon.Click += new System.EventHandler(this.cmdAmazon_Click);
            // 
            // 検索ToolStripMenuItem
            // 
            this.検索ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSearch});
            this.検索ToolStripMenuItem.Image = global::Paopao.Properties.Resources.menuSearch;
            this.検索ToolStripMenuItem.Name = "検索ToolStripMenuItem";
            this.検索ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.検索ToolStripMenuItem.Text = "検索";
            // 
            // cmdSearch
            // 
            this.cmdSearch.Image = global::Paopao.Properties.Resources.search;
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(199, 22);
            this.cmdSearch.Text = "アカウント名・タグ名検索...";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // stsBar
            // 
            this.stsBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAttach,
            this.lblReplyMode,
            this.lblStatus});
            this.stsBar.Location = new System.Drawing.Point(0, 306);
            this.stsBar.Name = "stsBar";
            this.stsBar.Size = new System.Drawing.Size(359, 22);
            this.stsBar.TabIndex = 2;
            this.stsBar.Text = "statusStrip1";
            // 
            // lblAttach
            // 
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(0, 17);
            this.lblAttach.Click += new System.EventHandler(this.lblAttach_Click);
            // 
            // lblReplyMode
            // 
            this.lblReplyMode.Name = "lblReplyMode";
            this.lblReplyMode.Size = new System.Drawing.Size(0, 17);
            this.lblReplyMode.Click += new System.EventHandler(this.lblReplyMode_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.Click += new System.EventHandler(this.lblStatus_Click);
            // 
            // tabImageList
            // 
            this.tabImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.tabImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.tabImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // picMyAvatar
            // 
            this.picMyAvatar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picMyAvatar.ContextMenuStrip = this.crmMyAvater;
            this.picMyAvatar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMyAvatar.Location = new System.Drawing.Point(0, 0);
            this.picMyAvatar.Margin = new System.Windows.Forms.Padding(0);
            this.picMyAvatar.Name = "picMyAvatar";
            this.picMyAvatar.Size = new System.Drawing.Size(44, 44);
            this.picMyAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMyAvatar.TabIndex = 4;
            this.picMyAvatar.TabStop = false;
            this.toolTip1.SetToolTip(this.picMyAvatar, "Tootする自分のアカウントアバター");
            this.picMyAvatar.Click += new System.EventHandler(this.picMyAvatar_Click);
            // 
            // crmMyAvater
            // 
            this.crmMyAvater.Name = "crmMyAvater";
            this.crmMyAvater.Size = new System.Drawing.Size(61, 4);
            // 
            // cmdToot
            // 
            this.cmdToot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdToot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdToot.ContextMenuStrip = this.ctmToot;
            this.cmdToot.Location = new System.Drawing.Point(312, 0);
            this.cmdToot.Name = "cmdToot";
            this.cmdToot.Size = new System.Drawing.Size(44, 44);
            this.cmdToot.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmdToot, "ぱおーん🐘\r\n右クリックで公開範囲を設定できます（インスタンス別）");
            this.cmdToot.UseVisualStyleBackColor = true;
            this.cmdToot.Click += new System.EventHandler(this.cmdToot_Click);
            // 
            // ctmToot
            // 
            this.ctmToot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkPublic,
            this.chkUnlisted,
            this.chkPrivate,
            this.chkDirect,
            this.toolStripMenuItem1,
            this.cmdTootlCheck,
            this.toolStripMenuItem6,
            this.cmdAddFile});
            this.ctmToot.Name = "contextMenuStrip1";
            this.ctmToot.Size = new System.Drawing.Size(228, 148);
            // 
            // chkPublic
            // 
            this.chkPublic.Checked = true;
            this.chkPublic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPublic.Image = global::Paopao.Properties.Resources._public;
            this.chkPublic.Name = "chkPublic";
            this.chkPublic.Size = new System.Drawing.Size(227, 22);
            this.chkPublic.Text = "公開";
            this.chkPublic.Click += new System.EventHandler(this.chkTootVisibility);
            // 
            // chkUnlisted
            // 
            this.chkUnlisted.Image = global::Paopao.Properties.Resources.unlinked;
            this.chkUnlisted.Name = "chkUnlisted";
            this.chkUnlisted.Size = new System.Drawing.Size(227, 22);
            this.chkUnlisted.Text = "未収載";
            this.chkUnlisted.Click += new System.EventHandler(this.chkTootVisibility);
            // 
            // chkPrivate
            // 
            this.chkPrivate.Image = global::Paopao.Properties.Resources._private;
            this.chkPrivate.Name = "chkPrivate";
            this.chkPrivate.Size = new System.Drawing.Size(227, 22);
            this.chkPrivate.Text = "非公開";
            this.chkPrivate.Click += new System.EventHandler(this.chkTootVisibility);
            // 
            // chkDirect
            // 
            this.chkDirect.Image = global::Paopao.Properties.Resources.direct;
            this.chkDirect.Name = "chkDirect";
            this.chkDirect.Size = new System.Drawing.Size(227, 22);
            this.chkDirect.Text = "ダイレクト";
            this.chkDirect.Click += new System.EventHandler(this.chkTootVisibility);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(224, 6);
            // 
            // cmdTootlCheck
            // 
            this.cmdTootlCheck.CheckOnClick = true;
            this.cmdTootlCheck.Image = global::Paopao.Properties.Resources.check;
            this.cmdTootlCheck.Name = "cmdTootlCheck";
            this.cmdTootlCheck.Size = new System.Drawing.Size(227, 22);
            this.cmdTootlCheck.Text = "パオる前に確認をする";
            this.cmdTootlCheck.Click += new System.EventHandler(this.cmdTootlCheck_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(224, 6);
            // 
            // cmdAddFile
            // 
            this.cmdAddFile.Image = global::Paopao.Properties.Resources.AttachFile;
            this.cmdAddFile.Name = "cmdAddFile";
            this.cmdAddFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.cmdAddFile.Size = new System.Drawing.Size(227, 22);
            this.cmdAddFile.Text = "画像/動画を添付する...";
            this.cmdAddFile.Click += new System.EventHandler(this.cmdAddFile_Click);
            // 
            // txtToot
            // 
            this.txtToot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToot.ContextMenuStrip = this.ctmToot;
            this.txtToot.Location = new System.Drawing.Point(47, 0);
            this.txtToot.Multiline = true;
            this.txtToot.Name = "txtToot";
            this.txtToot.Placeholder = "Enterで改行。Ctrl+Enterでパオ";
            this.txtToot.Size = new System.Drawing.Size(259, 68);
            this.txtToot.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtToot, "Enterで改行");
            this.txtToot.TextChanged += new System.EventHandler(this.txtToot_TextChanged);
            this.txtToot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtToot_KeyDown);
            this.txtToot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToot_KeyPress);
            // 
            // splitTop
            // 
            this.splitTop.BackColor = System.Drawing.SystemColors.Control;
            this.splitTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTop.Location = new System.Drawing.Point(0, 24);
            this.splitTop.Margin = new System.Windows.Forms.Padding(0);
            this.splitTop.Name = "splitTop";
            this.splitTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitTop.Panel1
            // 
            this.splitTop.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitTop.Panel1.Controls.Add(this.recInfo);
            this.splitTop.Panel1MinSize = 42;
            // 
            // splitTop.Panel2
            // 
            this.splitTop.Panel2.Controls.Add(this.splitBottom);
            this.splitTop.Size = new System.Drawing.Size(359, 282);
            this.splitTop.SplitterDistance = 44;
            this.splitTop.SplitterWidth = 5;
            this.splitTop.TabIndex = 17;
            // 
            // recInfo
            // 
            this.recInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recInfo.FitHeight = false;
            this.recInfo.iPrimary = null;
            this.recInfo.Location = new System.Drawing.Point(0, 0);
            this.recInfo.MinimumSize = new System.Drawing.Size(0, 54);
            this.recInfo.Name = "recInfo";
            this.recInfo.Size = new System.Drawing.Size(359, 54);
            this.recInfo.Status = null;
            this.recInfo.TabIndex = 0;
            this.recInfo.TextFont = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            // 
            // splitBottom
            // 
            this.splitBottom.BackColor = System.Drawing.SystemColors.Control;
            this.splitBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitBottom.Location = new System.Drawing.Point(0, 0);
            this.splitBottom.Margin = new System.Windows.Forms.Padding(0);
            this.splitBottom.Name = "splitBottom";
            this.splitBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitBottom.Panel1
            // 
            this.splitBottom.Panel1.Controls.Add(this.tabCtrl);
            // 
            // splitBottom.Panel2
            // 
            this.splitBottom.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitBottom.Panel2.Controls.Add(this.txtToot);
            this.splitBottom.Panel2.Controls.Add(this.picMyAvatar);
            this.splitBottom.Panel2.Controls.Add(this.cmdToot);
            this.splitBottom.Panel2MinSize = 44;
            this.splitBottom.Size = new System.Drawing.Size(359, 233);
            this.splitBottom.SplitterDistance = 148;
            this.splitBottom.SplitterWidth = 5;
            this.splitBottom.TabIndex = 0;
            // 
            // tabCtrl
            // 
            this.tabCtrl.AllowDrop = true;
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.ImageList = this.tabImageList;
            this.tabCtrl.ItemSize = new System.Drawing.Size(0, 16);
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.Padding = new System.Drawing.Point(0, 0);
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(359, 148);
            this.tabCtrl.TabIndex = 0;
            this.tabCtrl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabCtrl_DrawItem);
            this.tabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabCtrl_SelectedIndexChanged);
            this.tabCtrl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabCtrl_MouseClick);
            // 
            // timTimeRefresh
            // 
            this.timTimeRefresh.Interval = 10000;
            this.timTimeRefresh.Tick += new System.EventHandler(this.timTimeRefresh_Tick);
            // 
            // ctmTab
            // 
            this.ctmTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdOpenWeb,
            this.toolStripMenuItem7,
            this.cmdRemoveInstanceHotMenu});
            this.ctmTab.Name = "ctmTab";
            this.ctmTab.Size = new System.Drawing.Size(172, 54);
            // 
            // cmdOpenWeb
            // 
            this.cmdOpenWeb.Image = global::Paopao.Properties.Resources.browser;
            this.cmdOpenWeb.Name = "cmdOpenWeb";
            this.cmdOpenWeb.Size = new System.Drawing.Size(171, 22);
            this.cmdOpenWeb.Text = "Webページを開く";
            this.cmdOpenWeb.Click += new System.EventHandler(this.cmdOpenWeb_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(168, 6);
            // 
            // cmdRemoveInstanceHotMenu
            // 
            this.cmdRemoveInstanceHotMenu.Image = global::Paopao.Properties.Resources.escape;
            this.cmdRemoveInstanceHotMenu.Name = "cmdRemoveInstanceHotMenu";
            this.cmdRemoveInstanceHotMenu.Size = new System.Drawing.Size(171, 22);
            this.cmdRemoveInstanceHotMenu.Text = "インスタンスの削除...";
            this.cmdRemoveInstanceHotMenu.Click += new System.EventHandler(this.cmdRemoveInstance_Click);
            // 
            // frmPaopaoMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 328);
            this.Controls.Add(this.splitTop);
            this.Controls.Add(this.stsBar);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(257, 316);
            this.Name = "frmPaopaoMain";
            this.Text = "ぱおーん #24";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPaopaoMain_FormClosing);
            this.Load += new System.EventHandler(this.frmPaopaoMain_Load);
            this.Shown += new System.EventHandler(this.frmPaopaoMain_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmPaopaoMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmPaopaoMain_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.stsBar.ResumeLayout(false);
            this.stsBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMyAvatar)).EndInit();
            this.ctmToot.ResumeLayout(false);
            this.splitTop.Panel1.ResumeLayout(false);
            this.splitTop.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTop)).EndInit();
            this.splitTop.ResumeLayout(false);
            this.splitBottom.Panel1.ResumeLayout(false);
            this.splitBottom.Panel2.ResumeLayout(false);
            this.splitBottom.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitBottom)).EndInit();
            this.splitBottom.ResumeLayout(false);
            this.ctmTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem インスタンスToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmdNewInstance;
        private System.Windows.Forms.ToolStripMenuItem cmdClose;
        private System.Windows.Forms.StatusStrip stsBar;
        private System.Windows.Forms.PictureBox picMyAvatar;
        private System.Windows.Forms.Button cmdToot;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmdShowMstdn;
        private System.Windows.Forms.ToolStripMenuItem cmdOpenLicense;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip ctmToot;
        private System.Windows.Forms.ToolStripMenuItem chkPublic;
        private System.Windows.Forms.ToolStripMenuItem chkUnlisted;
        private System.Windows.Forms.ToolStripMenuItem chkPrivate;
        private System.Windows.Forms.ToolStripMenuItem chkDirect;
        private System.Windows.Forms.ToolStripStatusLabel lblReplyMode;
        private System.Windows.Forms.ToolStripStatusLabel lblAttach;
        private System.Windows.Forms.ToolStripMenuItem cmdRemoveInstance;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.SplitContainer splitTop;
        private System.Windows.Forms.SplitContainer splitBottom;
        private System.Windows.Forms.ToolStripMenuItem mnuVisual;
        private System.Windows.Forms.ToolStripMenuItem cmdHideTootPanel;
        private System.Windows.Forms.ToolStripMenuItem cmdHideInfoPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem cmdTopMost;
        private System.Windows.Forms.ImageList tabImageList;
        private System.Windows.Forms.ToolStripMenuItem chkMultilineInstance;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem chkScrollStop;
        private System.Windows.Forms.Timer timTimeRefresh;
        private System.Windows.Forms.ToolStripMenuItem chkShowRelative;
        private ControlStatusView recInfo;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripMenuItem 検索ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmdSearch;
        public TabControlEx tabCtrl;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmdTootlCheck;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        public System.Windows.Forms.ToolStripMenuItem chkCachedAvatarImage;
        private TextBoxEx txtToot;
        private System.Windows.Forms.ContextMenuStrip crmMyAvater;
        private System.Windows.Forms.ToolStripMenuItem cmdAmazon;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem cmdAddFile;
        private System.Windows.Forms.ContextMenuStrip ctmTab;
        private System.Windows.Forms.ToolStripMenuItem cmdOpenWeb;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem cmdRemoveInstanceHotMenu;
        private System.Windows.Forms.ToolStripMenuItem cmdRemoveCachedAvatarImage;
        private System.Windows.Forms.ToolStripMenuItem フォントサイズの変更ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CmdChangeFontSize;
        private System.Windows.Forms.ToolStripMenuItem CmdChangeListFontSize;
        private System.Windows.Forms.ToolStripMenuItem CmdChangeTootFontSize;
    }
}
