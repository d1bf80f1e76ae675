/*
 * Shows a vertical stack of status records in a scrolling panel. Callers add records before or
 * after the current ones, and the panel's resize handler lays them out top to bottom in list
 * order.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Lorronix.Mastodon;
using Paopao.Properties;

namespace Lorronix
{
	public partial class frmReply : Form
	{
		private IImageAccess iAccess;
		private string html = string.Empty;
		private List<ControlStatusView> views = new List<ControlStatusView>();
		public frmReply(IImageAccess iAccess)
		{
			InitializeComponent();
			Icon = Resources.mainIcon;
			this.iAccess = iAccess;
		}

		/// <summary>
		/// Only creates and stores the view. Its position is set by the next layout pass, which
		/// runs on Load and on each panel resize, so records should be added before the form loads.
		/// </summary>
		public void AddRecord(StatusClass s, bool isTop)
		{
			ControlStatusView view = new ControlStatusView();
			view.iPrimary = iAccess;
			view.Parent = pnlToots;
			view.Status = s;
			view.FitHeight = true;
			view.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			view.Size = new Size(ClientSize.Width, 0);
			if (isTop)
			{
				views.Insert(0, view);
			}
			else
			{
				views.Add(view);
			}
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmReply_Load(object sender, EventArgs e)
		{
			pnlToots_SizeChanged(null, null);
		}

		private void pnlToots_SizeChanged(object sender, EventArgs e)
		{
			// Records stack without gaps from the panel's scrolled origin, e.g. heights 120 and 80 place them at y 0 and 120.
			int y = pnlToots.AutoScrollPosition.Y;
			foreach (ControlStatusView view in views)
			{
				// X follows the horizontal scroll offset so all records share one left edge.
				view.Location = new Point(pnlToots.AutoScrollPosition.X, y);
				y += view.Height;
			}
		}
	}
}
