namespace Lorronix
{
	partial class frmAccountView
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
			this.picAvatar = new System.Windows.Forms.PictureBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblAcct = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.lblStatuses = new System.Windows.Forms.Label();
			this.lblFollowing = new System.Windows.Forms.Label();
			this.lblFollowers = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picAvatar)).BeginInit();
			this.SuspendLayout();
			// 
			// picAvatar
			// 
			this.picAvatar.Location = new System.Drawing.Point(12, 12);
			this.picAvatar.Name = "picAvatar";
			this.picAvatar.Size = new System.Drawing.Size(48, 48);
			this.picAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picAvatar.TabIndex = 1;
			this.picAvatar.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblName.AutoEllipsis = true;
			this.lblName.Location = new System.Drawing.Point(66, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(242, 16);
			this.lblName.TabIndex = 2;
			this.lblName.UseMnemonic = false;
			// 
			// lblAcct
			// 
			this.lblAcct.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblAcct.AutoEllipsis = true;
			this.lblAcct.Location = new System.Drawing.Point(66, 38);
			this.lblAcct.Name = "lblAcct";
			this.lblAcct.Size = new System.Drawing.Size(242, 16);
			this.lblAcct.TabIndex = 3;
			this.lblAcct.UseMnemonic = false;
			// 
			// txtNote
			// 
			this.txtNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtNote.Location = new System.Drawing.Point(12, 66);
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.txtNote.ReadOnly = true;
			this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNote.Size = new System.Drawing.Size(296, 100);
			this.txtNote.TabIndex = 4;
			// 
			// lblStatuses
			// 
			this.lblStatuses.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblStatuses.AutoSize = true;
			this.lblStatuses.Location = new System.Drawing.Point(12, 176);
			this.lblStatuses.Name = "lblStatuses";
			this.lblStatuses.Size = new System.Drawing.Size(50, 12);
			this.lblStatuses.TabIndex = 5;
			this.lblStatuses.Text = "トゥート";
			// 
			// lblFollowing
			// 
			this.lblFollowing.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblFollowing.AutoSize = true;
			this.lblFollowing.Location = new System.Drawing.Point(110, 176);
			this.lblFollowing.Name = "lblFollowing";
			this.lblFollowing.Size = new System.Drawing.Size(50, 12);
			this.lblFollowing.TabIndex = 6;
			this.lblFollowing.Text = "フォロー";
			// 
			// lblFollowers
			// 
			this.lblFollowers.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblFollowers.AutoSize = true;
			this.lblFollowers.Location = new System.Drawing.Point(208, 176);
			this.lblFollowers.Name = "lblFollowers";
			this.lblFollowers.Size = new System.Drawing.Size(62, 12);
			this.lblFollowers.TabIndex = 7;
			this.lblFollowers.Text = "フォロワー";
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClose.Location = new System.Drawing.Point(233, 201);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(75, 23);
			this.cmdClose.TabIndex = 0;
			this.cmdClose.Text = "閉じる";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// frmAccountView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(320, 236);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.lblFollowers);
			this.Controls.Add(this.lblFollowing);
			this.Controls.Add(this.lblStatuses);
			this.Controls.Add(this.txtNote);
			this.Controls.Add(this.lblAcct);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.picAvatar);
			this.MinimumSize = new System.Drawing.Size(300, 240);
			this.Name = "frmAccountView";
			this.Text = "アカウント";
			((System.ComponentModel.ISupportInitialize)(this.picAvatar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.PictureBox picAvatar;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblAcct;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.Label lblStatuses;
		private System.Windows.Forms.Label lblFollowing;
		private System.Windows.Forms.Label lblFollowers;
		private System.Windows.Forms.Button cmdClose;
	}
}
