namespace Lorronix
{
	partial class frmInfoWindow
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
			this.picAvatar = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.timClose = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picAvatar)).BeginInit();
			this.SuspendLayout();
			// 
			// picAvatar
			// 
			this.picAvatar.Location = new System.Drawing.Point(8, 8);
			this.picAvatar.Name = "picAvatar";
			this.picAvatar.Size = new System.Drawing.Size(48, 48);
			this.picAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picAvatar.TabIndex = 0;
			this.picAvatar.TabStop = false;
			this.picAvatar.Click += new System.EventHandler(this.frmInfoWindow_Click);
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(62, 8);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(250, 48);
			this.lblText.TabIndex = 1;
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblText.UseMnemonic = false;
			this.lblText.Click += new System.EventHandler(this.frmInfoWindow_Click);
			// 
			// timClose
			// 
			this.timClose.Interval = 5000;
			this.timClose.Tick += new System.EventHandler(this.timClose_Tick);
			// 
			// frmInfoWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(320, 64);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.picAvatar);
			this.ForeColor = System.Drawing.SystemColors.InfoText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmInfoWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmInfoWindow_Load);
			this.Click += new System.EventHandler(this.frmInfoWindow_Click);
			((System.ComponentModel.ISupportInitialize)(this.picAvatar)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.PictureBox picAvatar;
		public System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Timer timClose;
	}
}
