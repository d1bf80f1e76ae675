namespace Lorronix
{
	partial class frmReply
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
			this.pnlToots = new System.Windows.Forms.Panel();
			this.cmdClose = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.SuspendLayout();
			// 
			// pnlToots
			// 
			this.pnlToots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlToots.AutoScroll = true;
			this.pnlToots.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlToots.Location = new System.Drawing.Point(0, 0);
			this.pnlToots.Name = "pnlToots";
			this.pnlToots.Size = new System.Drawing.Size(228, 242);
			this.pnlToots.TabIndex = 0;
			this.pnlToots.SizeChanged += new System.EventHandler(this.pnlToots_SizeChanged);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClose.Location = new System.Drawing.Point(153, 248);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(75, 23);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.Text = "閉じる";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 274);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(228, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// frmReply
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(228, 296);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.pnlToots);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(213, 266);
			this.Name = "frmReply";
			this.Text = "会話";
			this.Load += new System.EventHandler(this.frmReply_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel pnlToots;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.StatusStrip statusStrip1;
	}
}
