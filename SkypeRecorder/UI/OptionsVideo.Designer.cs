namespace SkypeRecorder.UI
{
	partial class OptionsVideo
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBarMp4LevelForSkype = new System.Windows.Forms.TrackBar();
			this.chbPrintClock = new System.Windows.Forms.CheckBox();
			this.chbPrintCursor = new System.Windows.Forms.CheckBox();
			this.trackBarMp4LevelForScreen = new System.Windows.Forms.TrackBar();
			this.grbForScreenCasts = new System.Windows.Forms.GroupBox();
			this.pnlWarningForScreen = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lbMp4StrLevelForScreen = new System.Windows.Forms.Label();
			this.lbMp4LevelForScreen = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.grbForSkypeCalls = new System.Windows.Forms.GroupBox();
			this.pnlWarningForSkype = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lbMp4StrLevelForSkype = new System.Windows.Forms.Label();
			this.lbMp4LevelForSkype = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.calrinixPreviewPlayer1 = new Calrinix.Video.CalrinixPreviewPlayer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmbPreviewMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.lbInfoForUpgrade = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForSkype)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForScreen)).BeginInit();
			this.grbForScreenCasts.SuspendLayout();
			this.pnlWarningForScreen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.grbForSkypeCalls.SuspendLayout();
			this.pnlWarningForSkype.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBarMp4LevelForSkype
			// 
			this.trackBarMp4LevelForSkype.Location = new System.Drawing.Point(15, 19);
			this.trackBarMp4LevelForSkype.Maximum = 4;
			this.trackBarMp4LevelForSkype.Minimum = 1;
			this.trackBarMp4LevelForSkype.Name = "trackBarMp4LevelForSkype";
			this.trackBarMp4LevelForSkype.Size = new System.Drawing.Size(104, 45);
			this.trackBarMp4LevelForSkype.TabIndex = 0;
			this.trackBarMp4LevelForSkype.Value = 1;
			// 
			// chbPrintClock
			// 
			this.chbPrintClock.AutoSize = true;
			this.chbPrintClock.Location = new System.Drawing.Point(23, 60);
			this.chbPrintClock.Name = "chbPrintClock";
			this.chbPrintClock.Size = new System.Drawing.Size(120, 17);
			this.chbPrintClock.TabIndex = 1;
			this.chbPrintClock.Text = "Show date and time";
			this.chbPrintClock.UseVisualStyleBackColor = true;
			// 
			// chbPrintCursor
			// 
			this.chbPrintCursor.AutoSize = true;
			this.chbPrintCursor.Location = new System.Drawing.Point(26, 60);
			this.chbPrintCursor.Name = "chbPrintCursor";
			this.chbPrintCursor.Size = new System.Drawing.Size(119, 17);
			this.chbPrintCursor.TabIndex = 1;
			this.chbPrintCursor.Text = "Show mouse cursor";
			this.chbPrintCursor.UseVisualStyleBackColor = true;
			// 
			// trackBarMp4LevelForScreen
			// 
			this.trackBarMp4LevelForScreen.Location = new System.Drawing.Point(15, 19);
			this.trackBarMp4LevelForScreen.Maximum = 4;
			this.trackBarMp4LevelForScreen.Minimum = 1;
			this.trackBarMp4LevelForScreen.Name = "trackBarMp4LevelForScreen";
			this.trackBarMp4LevelForScreen.Size = new System.Drawing.Size(104, 45);
			this.trackBarMp4LevelForScreen.TabIndex = 0;
			this.trackBarMp4LevelForScreen.Value = 1;
			// 
			// grbForScreenCasts
			// 
			this.grbForScreenCasts.Controls.Add(this.chbPrintCursor);
			this.grbForScreenCasts.Controls.Add(this.pnlWarningForScreen);
			this.grbForScreenCasts.Controls.Add(this.lbMp4StrLevelForScreen);
			this.grbForScreenCasts.Controls.Add(this.lbMp4LevelForScreen);
			this.grbForScreenCasts.Controls.Add(this.label5);
			this.grbForScreenCasts.Controls.Add(this.trackBarMp4LevelForScreen);
			this.grbForScreenCasts.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grbForScreenCasts.Location = new System.Drawing.Point(0, 418);
			this.grbForScreenCasts.Name = "grbForScreenCasts";
			this.grbForScreenCasts.Size = new System.Drawing.Size(553, 84);
			this.grbForScreenCasts.TabIndex = 2;
			this.grbForScreenCasts.TabStop = false;
			this.grbForScreenCasts.Text = "Settings for Screencasts";
			// 
			// pnlWarningForScreen
			// 
			this.pnlWarningForScreen.BackColor = System.Drawing.SystemColors.Info;
			this.pnlWarningForScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlWarningForScreen.Controls.Add(this.label9);
			this.pnlWarningForScreen.Controls.Add(this.pictureBox3);
			this.pnlWarningForScreen.Location = new System.Drawing.Point(145, 53);
			this.pnlWarningForScreen.Name = "pnlWarningForScreen";
			this.pnlWarningForScreen.Size = new System.Drawing.Size(403, 26);
			this.pnlWarningForScreen.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label9.Location = new System.Drawing.Point(30, 3);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(363, 18);
			this.label9.TabIndex = 1;
			this.label9.Text = "The HIGHEST level can reduce the performance of your computer";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::SkypeRecorder.Properties.Resources.Warning32x32;
			this.pictureBox3.Location = new System.Drawing.Point(2, 1);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(22, 22);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 0;
			this.pictureBox3.TabStop = false;
			// 
			// lbMp4StrLevelForScreen
			// 
			this.lbMp4StrLevelForScreen.Location = new System.Drawing.Point(195, 38);
			this.lbMp4StrLevelForScreen.Name = "lbMp4StrLevelForScreen";
			this.lbMp4StrLevelForScreen.Size = new System.Drawing.Size(343, 13);
			this.lbMp4StrLevelForScreen.TabIndex = 10;
			this.lbMp4StrLevelForScreen.Text = "Video resolution 640x480, 5 frames per second";
			// 
			// lbMp4LevelForScreen
			// 
			this.lbMp4LevelForScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbMp4LevelForScreen.Location = new System.Drawing.Point(139, 38);
			this.lbMp4LevelForScreen.Name = "lbMp4LevelForScreen";
			this.lbMp4LevelForScreen.Size = new System.Drawing.Size(68, 13);
			this.lbMp4LevelForScreen.TabIndex = 9;
			this.lbMp4LevelForScreen.Text = "MIDDLE";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(130, 19);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(408, 19);
			this.label5.TabIndex = 8;
			this.label5.Text = "Quality level of the MP4 video encoding for screencasts";
			// 
			// grbForSkypeCalls
			// 
			this.grbForSkypeCalls.Controls.Add(this.chbPrintClock);
			this.grbForSkypeCalls.Controls.Add(this.pnlWarningForSkype);
			this.grbForSkypeCalls.Controls.Add(this.lbMp4StrLevelForSkype);
			this.grbForSkypeCalls.Controls.Add(this.lbMp4LevelForSkype);
			this.grbForSkypeCalls.Controls.Add(this.label3);
			this.grbForSkypeCalls.Controls.Add(this.trackBarMp4LevelForSkype);
			this.grbForSkypeCalls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grbForSkypeCalls.Location = new System.Drawing.Point(0, 334);
			this.grbForSkypeCalls.Name = "grbForSkypeCalls";
			this.grbForSkypeCalls.Size = new System.Drawing.Size(553, 84);
			this.grbForSkypeCalls.TabIndex = 1;
			this.grbForSkypeCalls.TabStop = false;
			this.grbForSkypeCalls.Text = "Settings for Skype & Teams Calls";
			// 
			// pnlWarningForSkype
			// 
			this.pnlWarningForSkype.BackColor = System.Drawing.SystemColors.Info;
			this.pnlWarningForSkype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlWarningForSkype.Controls.Add(this.label8);
			this.pnlWarningForSkype.Controls.Add(this.pictureBox2);
			this.pnlWarningForSkype.Location = new System.Drawing.Point(146, 53);
			this.pnlWarningForSkype.Name = "pnlWarningForSkype";
			this.pnlWarningForSkype.Size = new System.Drawing.Size(403, 26);
			this.pnlWarningForSkype.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label8.Location = new System.Drawing.Point(30, 3);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(363, 18);
			this.label8.TabIndex = 1;
			this.label8.Text = "The HIGHEST level can reduce the performance of your computer";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::SkypeRecorder.Properties.Resources.Warning32x32;
			this.pictureBox2.Location = new System.Drawing.Point(2, 1);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(22, 22);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			// 
			// lbMp4StrLevelForSkype
			// 
			this.lbMp4StrLevelForSkype.Location = new System.Drawing.Point(197, 36);
			this.lbMp4StrLevelForSkype.Name = "lbMp4StrLevelForSkype";
			this.lbMp4StrLevelForSkype.Size = new System.Drawing.Size(343, 13);
			this.lbMp4StrLevelForSkype.TabIndex = 8;
			this.lbMp4StrLevelForSkype.Text = "Video resolution 640x480, 5 frames per second";
			// 
			// lbMp4LevelForSkype
			// 
			this.lbMp4LevelForSkype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbMp4LevelForSkype.Location = new System.Drawing.Point(139, 36);
			this.lbMp4LevelForSkype.Name = "lbMp4LevelForSkype";
			this.lbMp4LevelForSkype.Size = new System.Drawing.Size(68, 13);
			this.lbMp4LevelForSkype.TabIndex = 7;
			this.lbMp4LevelForSkype.Text = "MIDDLE";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(130, 17);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(408, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Quality level of the MP4 video encoding for Skype calls";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.panel2);
			this.groupBox3.Controls.Add(this.panel1);
			this.groupBox3.Controls.Add(this.panelInfo);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Location = new System.Drawing.Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(553, 334);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Preview";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.calrinixPreviewPlayer1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 86);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(20, 10, 20, 10);
			this.panel2.Size = new System.Drawing.Size(547, 245);
			this.panel2.TabIndex = 2;
			// 
			// calrinixPreviewPlayer1
			// 
			this.calrinixPreviewPlayer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.calrinixPreviewPlayer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.calrinixPreviewPlayer1.IsVirtualCamera = true;
			this.calrinixPreviewPlayer1.Location = new System.Drawing.Point(20, 10);
			this.calrinixPreviewPlayer1.Name = "calrinixPreviewPlayer1";
			this.calrinixPreviewPlayer1.PrintClock = true;
			this.calrinixPreviewPlayer1.PrintCursor = true;
			this.calrinixPreviewPlayer1.Size = new System.Drawing.Size(344, 225);
			this.calrinixPreviewPlayer1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cmbPreviewMode);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 55);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(547, 31);
			this.panel1.TabIndex = 1;
			// 
			// cmbPreviewMode
			// 
			this.cmbPreviewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPreviewMode.FormattingEnabled = true;
			this.cmbPreviewMode.Items.AddRange(new object[] {
			"For Skype calls (cut call's window if Skype is visible otherwise full screen)",
			"For screencast (full screen)"});
			this.cmbPreviewMode.Location = new System.Drawing.Point(139, 5);
			this.cmbPreviewMode.Name = "cmbPreviewMode";
			this.cmbPreviewMode.Size = new System.Drawing.Size(389, 21);
			this.cmbPreviewMode.TabIndex = 1;
			this.cmbPreviewMode.SelectedIndexChanged += new System.EventHandler(this.CmbPreviewModeSelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select preview mode";
			// 
			// panelInfo
			// 
			this.panelInfo.BackColor = System.Drawing.SystemColors.Info;
			this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelInfo.Controls.Add(this.lbInfoForUpgrade);
			this.panelInfo.Controls.Add(this.pictureBox1);
			this.panelInfo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelInfo.Location = new System.Drawing.Point(3, 16);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(547, 39);
			this.panelInfo.TabIndex = 0;
			this.panelInfo.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// lbInfoForUpgrade
			// 
			this.lbInfoForUpgrade.Location = new System.Drawing.Point(66, 3);
			this.lbInfoForUpgrade.Name = "lbInfoForUpgrade";
			this.lbInfoForUpgrade.Size = new System.Drawing.Size(476, 32);
			this.lbInfoForUpgrade.TabIndex = 1;
			this.lbInfoForUpgrade.UseMnemonic = false;
			this.lbInfoForUpgrade.Text = "To be able to record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
			this.lbInfoForUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbInfoForUpgrade.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::SkypeRecorder.Properties.Resources.Info32x32;
			this.pictureBox1.Location = new System.Drawing.Point(21, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// OptionsVideo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.grbForSkypeCalls);
			this.Controls.Add(this.grbForScreenCasts);
			this.Name = "OptionsVideo";
			this.Size = new System.Drawing.Size(553, 502);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForSkype)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForScreen)).EndInit();
			this.grbForScreenCasts.ResumeLayout(false);
			this.grbForScreenCasts.PerformLayout();
			this.pnlWarningForScreen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.grbForSkypeCalls.ResumeLayout(false);
			this.grbForSkypeCalls.PerformLayout();
			this.pnlWarningForSkype.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TrackBar trackBarMp4LevelForSkype;
		private System.Windows.Forms.CheckBox chbPrintClock;
		private System.Windows.Forms.CheckBox chbPrintCursor;
		private System.Windows.Forms.TrackBar trackBarMp4LevelForScreen;
		private System.Windows.Forms.GroupBox grbForScreenCasts;
		private System.Windows.Forms.GroupBox grbForSkypeCalls;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cmbPreviewMode;
		private System.Windows.Forms.Label label1;
		private Calrinix.Video.CalrinixPreviewPlayer calrinixPreviewPlayer1;
		private System.Windows.Forms.Panel panelInfo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbInfoForUpgrade;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbMp4StrLevelForScreen;
		private System.Windows.Forms.Label lbMp4LevelForScreen;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbMp4StrLevelForSkype;
		private System.Windows.Forms.Label lbMp4LevelForSkype;
		private System.Windows.Forms.Panel pnlWarningForSkype;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Panel pnlWarningForScreen;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox3;
	}
}
