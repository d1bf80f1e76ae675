/*
 * Searches several Mastodon instances at once and lists the matching accounts, tags and toots. The
 * constructor fills the instance list from the main tab control and restores saved layout. The
 * search button queries each checked instance in turn on the UI thread. Layout values are written
 * back into the shared preference object as they change or on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorronix.Mastodon;
using static Lorronix.Mastodon.ControlInstanceView;

namespace Lorronix
{
	public partial class frmSearch : Form
	{
		/// <summary>設定情報</summary>
		[Serializable]
		public class PrefSearch
		{
			/// <summary>検索ウインドウの格納するサイズ情報</summary>
			public System.Drawing.Size size { get; set; }
			/// <summary>検索ウインドウの格納する位置情報</summary>
			public System.Drawing.Point location { get; set; }
			/// <summary>ローカルのみに限定するか</summary>
			public bool isLocal { get; set; }
			/// <summary>カラム情報</summary>
			public int[] columnWidth { get; set; } = new int[] { -1, -1, -1 };
			/// <summary>スプリッター情報</summary>
			public int splitDistance { get; set; } = -1;
		}
		/// <summary>
		/// The form writes its settings into this same object, so the caller that passed it in sees
		/// the updated values after the window closes.
		/// </summary>
		public PrefSearch pref;

		private frmPaopaoMain frmMain;
		private TabControl tabCtrl;

		/// <summary>
		/// Set once a search actually runs, after the retry check lets it through.
		/// </summary>
		public bool isSearched { get; private set; }

		public frmSearch(frmPaopaoMain main, PrefSearch pref, TabControl tabCtrl)
		{
			InitializeComponent();
			this.frmMain = main;
			this.pref = pref;
			this.tabCtrl = tabCtrl;

			// Only tabs tagged with an instance-type view become rows. A later tab whose instance
			// name is already listed is skipped, so the first tab's view is the one searched.
			foreach (TabPage tabPage in tabCtrl.TabPages)
			{
				ControlInstanceView contInstance = tabPage.Tag as ControlInstanceView;
				if (contInstance == null || contInstance.tabType != eTabType.Instance)
					continue;
				string instanceName = contInstance.paoInstance.name;
				bool isHost = false;
				foreach (ListViewItem item in lvwInstanses.Items)
				{
					if (item.Text != instanceName)
						continue;
					isHost = true;
					break;
				}
				if (isHost)
					continue;
				ListViewItem listitem = lvwInstanses.Items.Add(instanceName);
				listitem.Text = instanceName;
				listitem.Tag = contInstance;
				listitem.Checked = true;
			}

			chkIsLocal.Checked = pref.isLocal;

			clmInstanceHeader.Width = lvwInstanses.ClientSize.Width;

			// -1 marks widths never saved. Only the first entry is tested because all three are
			// stored together.
			if (pref.columnWidth[0] != -1)
			{
				clmHost.Width = pref.columnWidth[0];
				clmType.Width = pref.columnWidth[1];
				clmResult.Width = pref.columnWidth[2];
			}
			if (pref.splitDistance != -1)
				splSplitter.SplitterDistance = pref.splitDistance;
		}

		/// <summary>
		/// Rows are collected first and removed afterwards, because removing from Items while
		/// enumerating it would change the collection under the loop.
		/// </summary>
		public void OnRemoveHost(ControlInstanceView view)
		{
			List<ListViewItem> deleteItems = new List<ListViewItem>();
			foreach (ListViewItem item in lvwInstanses.Items)
			{
				ControlInstanceView contInstance = item.Tag as ControlInstanceView;
				if (contInstance == view)
					deleteItems.Add(item);
			}
			foreach (var item in deleteItems)
				lvwInstanses.Items.Remove(item);
		}

		private void frmSearch_Load(object sender, EventArgs e)
		{
			// A zero height means no bounds were saved yet, so the designer size and default
			// position are kept.
			if (pref.size.Height > 0)
			{
				ClientSize = pref.size;
				Location = pref.location;
			}
		}

		private void frmSearch_FormClosing(object sender, FormClosingEventArgs e)
		{
			pref.size = ClientSize;
			pref.location = Location;
			pref.isLocal = chkIsLocal.Checked;
			pref.splitDistance = splSplitter.SplitterDistance;
		}
		private void lvwInstanses_ItemChecked(object sender, ItemCheckedEventArgs e)
			=> UpdateCheck();

		private void cmbQuery_TextUpdate(object sender, EventArgs e)
			=> UpdateCheck();

		private void cmdClose_Click(object sender, EventArgs e)
			=> Close();
		/// <summary>
		/// Search stays disabled until the trimmed query is non-blank and at least one instance is
		/// checked. For example, a query of only spaces keeps it off.
		/// </summary>
		private void UpdateCheck()
			=> cmdSearch.Enabled = (txtQuery.Text.Trim().Length > 0) && (lvwInstanses.CheckedItems.Count > 0);

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			// When the retry check returns true, the search is abandoned before the result list is
			// touched.
			if (Program.RetryTimer())
				return;
			isSearched = true;
			// Dropping the sorter first keeps new rows in fetch order: per host, accounts, then
			// tags, then toots.
			lvwResult.ListViewItemSorter = null;
			lvwResult.Items.Clear();
			int iCountUser = 0;
			int iCountTag = 0;
			this.Cursor = Cursors.WaitCursor;
			foreach (ListViewItem item in lvwInstanses.CheckedItems)
			{
				ControlInstanceView view = item.Tag as ControlInstanceView;
				string strHostname = view.paoInstance.name;
				lblStatus.Text = string.Format("{0} から検索中", strHostname);
				ResultsClass result = ResultsClass.GetSearch(view.connection, txtQuery.Text.Trim(), chkIsLocal.Checked);
				foreach (AccountClass a in result.accounts)
				{
					ListViewItem lviUser = lvwResult.Items.Add(strHostname);
					// The second cell's Tag carries the result object and the row Tag carries the
					// instance view. The double-click handler relies on both.
					lviUser.SubItems.Add("アカウント").Tag = a;
					lviUser.SubItems.Add($"{ControlInstanceView.ConvertEmoji(a.display_name_fix)} @{a.unique_acct}");
					lviUser.Tag = view;
					iCountUser++;
				}
				foreach (string strTag in result.hashtags)
				{
					ListViewItem lviTag = lvwResult.Items.Add(strHostname);
					lviTag.SubItems.Add("タグ").Tag = strTag;
					lviTag.SubItems.Add($"#{strTag}");
					lviTag.Tag = view;
					iCountTag++;
				}
				foreach (StatusClass s in result.statuses)
				{
					ListViewItem lviStatus = lvwResult.Items.Add(strHostname);
					lviStatus.SubItems.Add("Toot").Tag = s;
					lviStatus.SubItems.Add(ControlInstanceView.PlainString(s.content));
					lviStatus.Tag = view;
				}
			}
			// #,0 adds group separators, so 1234 prints as 1,234 under an English culture. Toots
			// are not counted.
			lblStatus.Text = string.Format("{0} 件のアカウントと、{1} 件のタグが見つかりました", iCountUser.ToString("#,0"), iCountTag.ToString("#,0"));
			this.Cursor = Cursors.Default;
		}
		class ListViewItemComparer : IComparer
		{
			int column;
			bool isDesc;
			public ListViewItemComparer(int column, bool isDesc)
			{
				this.column = column;
				this.isDesc = isDesc;
			}
			/// <summary>
			/// Compares the chosen column's cell text with culture-sensitive CompareTo and negates
			/// the result for descending order.
			/// </summary>
			public int Compare(object x, object y)
			{
				int result = ((ListViewItem)x).SubItems[column].Text.CompareTo(((ListViewItem)y).SubItems[column].Text);
				return (this.isDesc) ? -result : result;
			}
		}

		/// <summary>
		/// columnWidth holds one entry per result column, index-matched to clmHost, clmType and
		/// clmResult. Every column is saved, as all three are restored together.
		/// </summary>
		private void lvwResult_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			foreach (ColumnHeader c in lvwResult.Columns)
				pref.columnWidth[c.Index] = c.Width;
		}

		/// <summary>
		/// Acts on the first selected row. Account rows open a non-modal account window owned by
		/// this form and disposed when closed. Tag rows start a tag search in the main window and
		/// close this form. Toot rows do nothing.
		/// </summary>
		private void lvwResult_DoubleClick(object sender, EventArgs e)
		{
			if (lvwResult.SelectedItems.Count == 0)
				return;
			ListViewItem item = lvwResult.SelectedItems[0];
			ControlInstanceView view = item.Tag as ControlInstanceView;
			object obj = item.SubItems[1].Tag;
			if (obj is AccountClass)
			{
				AccountClass info = obj as AccountClass;
				frmAccountView frm = new frmAccountView(frmMain, info, view, false);
				frm.FormClosed += (s2, e2) => frm.Dispose();
				frm.Show(this);
			}
			else if (obj is string)
			{
				string tag = obj as string;
				frmMain.ActiveTagSearchView(tag);
				this.Close();
			}
		}
		private void cmdAllUnselect_Click(object sender, EventArgs e)
			=> CheckAllInstances(false);

		private void cmdAllSelect_Click(object sender, EventArgs e)
			=> CheckAllInstances(true);

		private void CheckAllInstances(bool isChecked)
		{
			foreach (ListViewItem item in lvwInstanses.Items)
				item.Checked = isChecked;
		}

		private void lvwResult_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Each header's Tag stores its own toggle. On the first click the Tag is null, so
			// sorting is ascending and the Tag becomes true. The second click sorts descending and
			// sets it false, and the third sorts ascending again.
			bool? curValue = lvwResult.Columns[e.Column].Tag as bool?;

			lvwResult.Columns[e.Column].Tag = (curValue != null) ? !curValue : true;
			lvwResult.ListViewItemSorter = new ListViewItemComparer(e.Column, curValue ?? false);
		}
	}
}
