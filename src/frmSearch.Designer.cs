namespace Lorronix
{
	partial class frmSearch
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdSearch = new System.Windows.Forms.Button();
			this.lvwInstanses = new Lorronix.ListViewBuffed();
			this.clmInstanceHeader = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdAllSelect = new System.Windows.Forms.Button();
			this.cmdAllUnselect = new System.Windows.Forms.Button();
			this.lvwResult = new Lorronix.ListViewBuffed();
			this.clmHost = new System.Windows.Forms.ColumnHeader();
			this.clmType = new System.Windows.Forms.ColumnHeader();
			this.clmResult = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chkIsLocal = new System.Windows.Forms.CheckBox();
			this.txtQuery = new System.Windows.Forms.TextBox();
			this.splSplitter = new System.Windows.Forms.SplitContainer();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splSplitter)).BeginInit();
			this.splSplitter.Panel1.SuspendLayout();
			this.splSplitter.Panel2.SuspendLayout();
			this.splSplitter.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "検索文字";
			// 
			// cmdSearch
			// 
			this.cmdSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdSearch.Location = new System.Drawing.Point(223, 53);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Size = new System.Drawing.Size(75, 23);
			this.cmdSearch.TabIndex = 3;
			this.cmdSearch.Text = "検索";
			this.toolTip1.SetToolTip(this.cmdSearch, "検索を実行");
			this.cmdSearch.UseVisualStyleBackColor = true;
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			// 
			// lvwInstanses
			// 
			this.lvwInstanses.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvwInstanses.CheckBoxes = true;
			this.lvwInstanses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clmInstanceHeader});
			this.lvwInstanses.HideSelection = false;
			this.lvwInstanses.Location = new System.Drawing.Point(0, 24);
			this.lvwInstanses.Name = "lvwInstanses";
			this.lvwInstanses.Size = new System.Drawing.Size(139, 207);
			this.lvwInstanses.TabIndex = 1;
			this.toolTip1.SetToolTip(this.lvwInstanses, "チェックを付けると検索するインスタンスを指定できます");
			this.lvwInstanses.UseCompatibleStateImageBehavior = false;
			this.lvwInstanses.View = System.Windows.Forms.View.Details;
			this.lvwInstanses.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwInstanses_ItemChecked);
			// 
			// clmInstanceHeader
			// 
			this.clmInstanceHeader.Text = "検索ホスト";
			this.clmInstanceHeader.Width = 130;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "対象インスタンス";
			// 
			// cmdAllSelect
			// 
			this.cmdAllSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdAllSelect.Location = new System.Drawing.Point(71, 237);
			this.cmdAllSelect.Name = "cmdAllSelect";
			this.cmdAllSelect.Size = new System.Drawing.Size(68, 23);
			this.cmdAllSelect.TabIndex = 3;
			this.cmdAllSelect.Text = "全て選択";
			this.toolTip1.SetToolTip(this.cmdAllSelect, "全ての対象インスタンスを選択します");
			this.cmdAllSelect.UseVisualStyleBackColor = true;
			this.cmdAllSelect.Click += new System.EventHandler(this.cmdAllSelect_Click);
			// 
			// cmdAllUnselect
			// 
			this.cmdAllUnselect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmdAllUnselect.Location = new System.Drawing.Point(0, 237);
			this.cmdAllUnselect.Name = "cmdAllUnselect";
			this.cmdAllUnselect.Size = new System.Drawing.Size(68, 23);
			this.cmdAllUnselect.TabIndex = 2;
			this.cmdAllUnselect.Text = "全て解除";
			this.toolTip1.SetToolTip(this.cmdAllUnselect, "全ての対象インスタンスを解除します");
			this.cmdAllUnselect.UseVisualStyleBackColor = true;
			this.cmdAllUnselect.Click += new System.EventHandler(this.cmdAllUnselect_Click);
			// 
			// lvwResult
			// 
			this.lvwResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvwResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clmHost,
			this.clmType,
			this.clmResult});
			this.lvwResult.FullRowSelect = true;
			this.lvwResult.GridLines = true;
			this.lvwResult.HideSelection = false;
			this.lvwResult.Location = new System.Drawing.Point(2, 82);
			this.lvwResult.Name = "lvwResult";
			this.lvwResult.Size = new System.Drawing.Size(296, 149);
			this.lvwResult.TabIndex = 5;
			this.toolTip1.SetToolTip(this.lvwResult, "アカウント列をダブルクリックすると、アカウント情報を表示\r\nタグ列をダブルクリックすると、メインウインドウのタグ検索に入力されます");
			this.lvwResult.UseCompatibleStateImageBehavior = false;
			this.lvwResult.View = System.Windows.Forms.View.Details;
			this.lvwResult.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwResult_ColumnClick);
			this.lvwResult.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvwResult_ColumnWidthChanged);
			this.lvwResult.DoubleClick += new System.EventHandler(this.lvwResult_DoubleClick);
			// 
			// clmHost
			// 
			this.clmHost.Text = "ホスト";
			this.clmHost.Width = 94;
			// 
			// clmType
			// 
			this.clmType.Text = "種類";
			this.clmType.Width = 68;
			// 
			// clmResult
			// 
			this.clmResult.Text = "対象";
			this.clmResult.Width = 118;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "検索結果";
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClose.Location = new System.Drawing.Point(223, 237);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(75, 23);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "閉じる";
			this.toolTip1.SetToolTip(this.cmdClose, "ウインドウを閉じます");
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 266);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(447, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(0, 17);
			// 
			// chkIsLocal
			// 
			this.chkIsLocal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.chkIsLocal.AutoSize = true;
			this.chkIsLocal.Location = new System.Drawing.Point(110, 57);
			this.chkIsLocal.Name = "chkIsLocal";
			this.chkIsLocal.Size = new System.Drawing.Size(107, 16);
			this.chkIsLocal.TabIndex = 2;
			this.chkIsLocal.Text = "ローカルのみ対象";
			this.toolTip1.SetToolTip(this.chkIsLocal, "チェックを付けることで、検索を行った対象インスタンスの\r\nローカルアカウントに限定されます\r\n\r\n※インスタンスが持つデータより連合Toot は含まれなくなります");
			this.chkIsLocal.UseVisualStyleBackColor = true;
			this.chkIsLocal.Visible = false;
			// 
			// txtQuery
			// 
			this.txtQuery.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtQuery.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtQuery.Location = new System.Drawing.Point(5, 24);
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.Size = new System.Drawing.Size(294, 23);
			this.txtQuery.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtQuery, "検索する文字を入力");
			this.txtQuery.TextChanged += new System.EventHandler(this.cmbQuery_TextUpdate);
			// 
			// splSplitter
			// 
			this.splSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splSplitter.Location = new System.Drawing.Point(0, 0);
			this.splSplitter.Name = "splSplitter";
			// 
			// splSplitter.Panel1
			// 
			this.splSplitter.Panel1.Controls.Add(this.label2);
			this.splSplitter.Panel1.Controls.Add(this.lvwInstanses);
			this.splSplitter.Panel1.Controls.Add(this.cmdAllSelect);
			this.splSplitter.Panel1.Controls.Add(this.cmdAllUnselect);
			this.splSplitter.Panel1MinSize = 142;
			// 
			// splSplitter.Panel2
			// 
			this.splSplitter.Panel2.Controls.Add(this.label1);
			this.splSplitter.Panel2.Controls.Add(this.txtQuery);
			this.splSplitter.Panel2.Controls.Add(this.cmdSearch);
			this.splSplitter.Panel2.Controls.Add(this.chkIsLocal);
			this.splSplitter.Panel2.Controls.Add(this.lvwResult);
			this.splSplitter.Panel2.Controls.Add(this.label3);
			this.splSplitter.Panel2.Controls.Add(this.cmdClose);
			this.splSplitter.Size = new System.Drawing.Size(447, 266);
			this.splSplitter.SplitterDistance = 142;
			this.splSplitter.TabIndex = 0;
			// 
			// frmSearch
			// 
			this.AcceptButton = this.cmdSearch;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(447, 288);
			this.Controls.Add(this.splSplitter);
			this.Controls.Add(this.statusStrip1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(458, 250);
			this.Name = "frmSearch";
			this.Text = "検索";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearch_FormClosing);
			this.Load += new System.EventHandler(this.frmSearch_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splSplitter.Panel1.ResumeLayout(false);
			this.splSplitter.Panel1.PerformLayout();
			this.splSplitter.Panel2.ResumeLayout(false);
			this.splSplitter.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splSplitter)).EndInit();
			this.splSplitter.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdSearch;
		private Lorronix.ListViewBuffed lvwInstanses;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdAllSelect;
		private System.Windows.Forms.Button cmdAllUnselect;
		private Lorronix.ListViewBuffed lvwResult;
		private System.Windows.Forms.ColumnHeader clmHost;
		private System.Windows.Forms.ColumnHeader clmType;
		private System.Windows.Forms.ColumnHeader clmResult;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ColumnHeader clmInstanceHeader;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.CheckBox chkIsLocal;
		private System.Windows.Forms.TextBox txtQuery;
		private System.Windows.Forms.SplitContainer splSplitter;
	}
}
