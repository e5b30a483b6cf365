namespace SkypeRecorder.UI
{
	partial class OptionsVideoSkype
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsVideoSkype));
			this.grbPreview = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.calrinixPreviewPlayer1 = new Calrinix.Video.CalrinixPreviewPlayer();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbInfoForUpgrade = new System.Windows.Forms.Label();
			this.pictBoxInfo = new System.Windows.Forms.PictureBox();
			this.grbForSkypeCall = new System.Windows.Forms.GroupBox();
			this.btnConfigureXvid = new System.Windows.Forms.Button();
			this.lbVideoCodec = new System.Windows.Forms.Label();
			this.cmbVideoCodecForSkype = new System.Windows.Forms.ComboBox();
			this.chbIsSimpleFraming = new System.Windows.Forms.CheckBox();
			this.pnlWarningForSkype = new System.Windows.Forms.Panel();
			this.lbQualityWarning = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.chbPrintClock = new System.Windows.Forms.CheckBox();
			this.panelAdvanced = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype = new System.Windows.Forms.ComboBox();
			this.cmbVideoMp4AdvancedResolutionLevelForSkype = new System.Windows.Forms.ComboBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.rbAdvanceSettings = new System.Windows.Forms.RadioButton();
			this.panelSimple = new System.Windows.Forms.Panel();
			this.lbMp4StrLevelForSkype = new System.Windows.Forms.Label();
			this.lbMp4LevelForSkype = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.trackBarMp4LevelForSkype = new System.Windows.Forms.TrackBar();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rbSimpleSettings = new System.Windows.Forms.RadioButton();
			this.grbPreview.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).BeginInit();
			this.grbForSkypeCall.SuspendLayout();
			this.pnlWarningForSkype.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelAdvanced.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panelSimple.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForSkype)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// grbPreview
			// 
			this.grbPreview.Controls.Add(this.panel2);
			this.grbPreview.Controls.Add(this.panelInfo);
			this.grbPreview.Dock = System.Windows.Forms.DockStyle.Top;
			this.grbPreview.Location = new System.Drawing.Point(0, 0);
			this.grbPreview.Name = "grbPreview";
			this.grbPreview.Size = new System.Drawing.Size(553, 334);
			this.grbPreview.TabIndex = 1;
			this.grbPreview.TabStop = false;
			this.grbPreview.Text = "Preview";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.calrinixPreviewPlayer1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 61);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(20, 3, 20, 10);
			this.panel2.Size = new System.Drawing.Size(547, 270);
			this.panel2.TabIndex = 2;
			// 
			// calrinixPreviewPlayer1
			// 
			this.calrinixPreviewPlayer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.calrinixPreviewPlayer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.calrinixPreviewPlayer1.IsVirtualCamera = true;
			this.calrinixPreviewPlayer1.Location = new System.Drawing.Point(20, 3);
			this.calrinixPreviewPlayer1.Name = "calrinixPreviewPlayer1";
			this.calrinixPreviewPlayer1.PrintClock = true;
			this.calrinixPreviewPlayer1.PrintCursor = true;
			this.calrinixPreviewPlayer1.Size = new System.Drawing.Size(344, 257);
			this.calrinixPreviewPlayer1.TabIndex = 0;
			// 
			// panelInfo
			// 
			this.panelInfo.Controls.Add(this.panel1);
			this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelInfo.Location = new System.Drawing.Point(3, 16);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.panelInfo.Size = new System.Drawing.Size(547, 45);
			this.panelInfo.TabIndex = 10;
			this.panelInfo.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Info;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lbInfoForUpgrade);
			this.panel1.Controls.Add(this.pictBoxInfo);
			this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(5, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(537, 40);
			this.panel1.TabIndex = 5;
			this.panel1.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// lbInfoForUpgrade
			// 
			this.lbInfoForUpgrade.Location = new System.Drawing.Point(66, 3);
			this.lbInfoForUpgrade.Name = "lbInfoForUpgrade";
			this.lbInfoForUpgrade.Size = new System.Drawing.Size(456, 32);
			this.lbInfoForUpgrade.TabIndex = 1;
			this.lbInfoForUpgrade.Text = "To be able to record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
			this.lbInfoForUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbInfoForUpgrade.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// pictBoxInfo
			// 
			this.pictBoxInfo.Image = global::SkypeRecorder.Properties.Resources.Warning32x32;
			this.pictBoxInfo.Location = new System.Drawing.Point(21, 2);
			this.pictBoxInfo.Name = "pictBoxInfo";
			this.pictBoxInfo.Size = new System.Drawing.Size(32, 32);
			this.pictBoxInfo.TabIndex = 0;
			this.pictBoxInfo.TabStop = false;
			this.pictBoxInfo.Click += new System.EventHandler(this.PanelInfoClick);
			// 
			// grbForSkypeCall
			// 
			this.grbForSkypeCall.Controls.Add(this.btnConfigureXvid);
			this.grbForSkypeCall.Controls.Add(this.lbVideoCodec);
			this.grbForSkypeCall.Controls.Add(this.cmbVideoCodecForSkype);
			this.grbForSkypeCall.Controls.Add(this.chbIsSimpleFraming);
			this.grbForSkypeCall.Controls.Add(this.pnlWarningForSkype);
			this.grbForSkypeCall.Controls.Add(this.chbPrintClock);
			this.grbForSkypeCall.Controls.Add(this.panelAdvanced);
			this.grbForSkypeCall.Controls.Add(this.panel5);
			this.grbForSkypeCall.Controls.Add(this.panelSimple);
			this.grbForSkypeCall.Controls.Add(this.panel3);
			this.grbForSkypeCall.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbForSkypeCall.Location = new System.Drawing.Point(0, 334);
			this.grbForSkypeCall.Name = "grbForSkypeCall";
			this.grbForSkypeCall.Size = new System.Drawing.Size(553, 216);
			this.grbForSkypeCall.TabIndex = 2;
			this.grbForSkypeCall.TabStop = false;
			this.grbForSkypeCall.Text = "Video Settings for recording Calls and Meetings";
			// 
			// btnConfigureXvid
			// 
			this.btnConfigureXvid.Enabled = false;
			this.btnConfigureXvid.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigureXvid.Image")));
			this.btnConfigureXvid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConfigureXvid.Location = new System.Drawing.Point(476, 118);
			this.btnConfigureXvid.Name = "btnConfigureXvid";
			this.btnConfigureXvid.Size = new System.Drawing.Size(77, 23);
			this.btnConfigureXvid.TabIndex = 17;
			this.btnConfigureXvid.Text = "Configure";
			this.btnConfigureXvid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnConfigureXvid.UseVisualStyleBackColor = true;
			this.btnConfigureXvid.Click += new System.EventHandler(this.btnConfigureXvid_Click);
			// 
			// lbVideoCodec
			// 
			this.lbVideoCodec.AutoSize = true;
			this.lbVideoCodec.Location = new System.Drawing.Point(305, 98);
			this.lbVideoCodec.Name = "lbVideoCodec";
			this.lbVideoCodec.Size = new System.Drawing.Size(186, 13);
			this.lbVideoCodec.TabIndex = 16;
			this.lbVideoCodec.Text = "Video codec for encoding Skype calls";
			// 
			// cmbVideoCodecForSkype
			// 
			this.cmbVideoCodecForSkype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVideoCodecForSkype.FormattingEnabled = true;
			this.cmbVideoCodecForSkype.Location = new System.Drawing.Point(304, 120);
			this.cmbVideoCodecForSkype.Name = "cmbVideoCodecForSkype";
			this.cmbVideoCodecForSkype.Size = new System.Drawing.Size(166, 21);
			this.cmbVideoCodecForSkype.TabIndex = 13;
			this.cmbVideoCodecForSkype.SelectedIndexChanged += new System.EventHandler(this.cmbVideoCodecForSkype_SelectedIndexChanged);
			// 
			// chbIsSimpleFraming
			// 
			this.chbIsSimpleFraming.AutoSize = true;
			this.chbIsSimpleFraming.Location = new System.Drawing.Point(8, 147);
			this.chbIsSimpleFraming.Name = "chbIsSimpleFraming";
			this.chbIsSimpleFraming.Size = new System.Drawing.Size(176, 17);
			this.chbIsSimpleFraming.TabIndex = 12;
			this.chbIsSimpleFraming.Text = "Use a simple method for framing";
			this.chbIsSimpleFraming.UseVisualStyleBackColor = true;
			// 
			// pnlWarningForSkype
			// 
			this.pnlWarningForSkype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWarningForSkype.BackColor = System.Drawing.SystemColors.Info;
			this.pnlWarningForSkype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlWarningForSkype.Controls.Add(this.lbQualityWarning);
			this.pnlWarningForSkype.Controls.Add(this.pictureBox2);
			this.pnlWarningForSkype.Location = new System.Drawing.Point(125, 172);
			this.pnlWarningForSkype.Name = "pnlWarningForSkype";
			this.pnlWarningForSkype.Size = new System.Drawing.Size(421, 26);
			this.pnlWarningForSkype.TabIndex = 11;
			// 
			// lbQualityWarning
			// 
			this.lbQualityWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbQualityWarning.Location = new System.Drawing.Point(30, 3);
			this.lbQualityWarning.Name = "lbQualityWarning";
			this.lbQualityWarning.Size = new System.Drawing.Size(386, 18);
			this.lbQualityWarning.TabIndex = 1;
			this.lbQualityWarning.Text = "The HIGHEST level can reduce the performance of your computer";
			this.lbQualityWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// chbPrintClock
			// 
			this.chbPrintClock.AutoSize = true;
			this.chbPrintClock.Location = new System.Drawing.Point(8, 176);
			this.chbPrintClock.Name = "chbPrintClock";
			this.chbPrintClock.Size = new System.Drawing.Size(120, 17);
			this.chbPrintClock.TabIndex = 10;
			this.chbPrintClock.Text = "Show date and time";
			this.chbPrintClock.UseVisualStyleBackColor = true;
			// 
			// panelAdvanced
			// 
			this.panelAdvanced.Controls.Add(this.label2);
			this.panelAdvanced.Controls.Add(this.label1);
			this.panelAdvanced.Controls.Add(this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype);
			this.panelAdvanced.Controls.Add(this.cmbVideoMp4AdvancedResolutionLevelForSkype);
			this.panelAdvanced.Location = new System.Drawing.Point(3, 90);
			this.panelAdvanced.Name = "panelAdvanced";
			this.panelAdvanced.Size = new System.Drawing.Size(295, 56);
			this.panelAdvanced.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "Frames per second";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 15;
			this.label1.Text = "Video resolution";
			// 
			// cmbVideoMp4AdvancedFramesPerSecLevelForSkype
			// 
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.FormattingEnabled = true;
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Items.AddRange(new object[] {
            "3",
            "5 (Default)",
            "8",
            "10",
            "15",
            "20",
            "25",
            "30"});
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Location = new System.Drawing.Point(123, 30);
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Name = "cmbVideoMp4AdvancedFramesPerSecLevelForSkype";
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Size = new System.Drawing.Size(157, 21);
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.TabIndex = 1;
			this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndexChanged += new System.EventHandler(this.CmbVideoMp4AdvancedFramesPerSecLevelForSkypeSelectedIndexChanged);
			// 
			// cmbVideoMp4AdvancedResolutionLevelForSkype
			// 
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.FormattingEnabled = true;
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.Items.AddRange(new object[] {
            "480x360",
            "640x480 (Default)",
            "800x600",
            "1024x768",
            "Full Screen"});
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.Location = new System.Drawing.Point(123, 3);
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.Name = "cmbVideoMp4AdvancedResolutionLevelForSkype";
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.Size = new System.Drawing.Size(157, 21);
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.TabIndex = 0;
			this.cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndexChanged += new System.EventHandler(this.CmbVideoMp4AdvancedResolutionLevelForSkypeSelectedIndexChanged);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.rbAdvanceSettings);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(3, 70);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(547, 20);
			this.panel5.TabIndex = 2;
			// 
			// rbAdvanceSettings
			// 
			this.rbAdvanceSettings.AutoSize = true;
			this.rbAdvanceSettings.Dock = System.Windows.Forms.DockStyle.Left;
			this.rbAdvanceSettings.Location = new System.Drawing.Point(0, 0);
			this.rbAdvanceSettings.Name = "rbAdvanceSettings";
			this.rbAdvanceSettings.Size = new System.Drawing.Size(134, 20);
			this.rbAdvanceSettings.TabIndex = 0;
			this.rbAdvanceSettings.TabStop = true;
			this.rbAdvanceSettings.Text = "Use advanced settings";
			this.rbAdvanceSettings.UseVisualStyleBackColor = true;
			this.rbAdvanceSettings.CheckedChanged += new System.EventHandler(this.RbAdvanceSettingsCheckedChanged);
			// 
			// panelSimple
			// 
			this.panelSimple.Controls.Add(this.lbMp4StrLevelForSkype);
			this.panelSimple.Controls.Add(this.lbMp4LevelForSkype);
			this.panelSimple.Controls.Add(this.label5);
			this.panelSimple.Controls.Add(this.trackBarMp4LevelForSkype);
			this.panelSimple.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSimple.Location = new System.Drawing.Point(3, 36);
			this.panelSimple.Name = "panelSimple";
			this.panelSimple.Size = new System.Drawing.Size(547, 34);
			this.panelSimple.TabIndex = 1;
			// 
			// lbMp4StrLevelForSkype
			// 
			this.lbMp4StrLevelForSkype.Location = new System.Drawing.Point(253, 19);
			this.lbMp4StrLevelForSkype.Name = "lbMp4StrLevelForSkype";
			this.lbMp4StrLevelForSkype.Size = new System.Drawing.Size(278, 13);
			this.lbMp4StrLevelForSkype.TabIndex = 14;
			this.lbMp4StrLevelForSkype.Text = "Video resolution 640x480, 5 frames per second";
			// 
			// lbMp4LevelForSkype
			// 
			this.lbMp4LevelForSkype.AutoSize = true;
			this.lbMp4LevelForSkype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbMp4LevelForSkype.Location = new System.Drawing.Point(190, 19);
			this.lbMp4LevelForSkype.Name = "lbMp4LevelForSkype";
			this.lbMp4LevelForSkype.Size = new System.Drawing.Size(54, 13);
			this.lbMp4LevelForSkype.TabIndex = 13;
			this.lbMp4LevelForSkype.Text = "MIDDLE";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(187, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(343, 19);
			this.label5.TabIndex = 12;
			this.label5.Text = "Quality level of the MP4 video encoding for Skype calls";
			// 
			// trackBarMp4LevelForSkype
			// 
			this.trackBarMp4LevelForSkype.Location = new System.Drawing.Point(12, -3);
			this.trackBarMp4LevelForSkype.Maximum = 4;
			this.trackBarMp4LevelForSkype.Minimum = 1;
			this.trackBarMp4LevelForSkype.Name = "trackBarMp4LevelForSkype";
			this.trackBarMp4LevelForSkype.Size = new System.Drawing.Size(169, 45);
			this.trackBarMp4LevelForSkype.TabIndex = 11;
			this.trackBarMp4LevelForSkype.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBarMp4LevelForSkype.Value = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.rbSimpleSettings);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(3, 16);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(547, 20);
			this.panel3.TabIndex = 0;
			// 
			// rbSimpleSettings
			// 
			this.rbSimpleSettings.AutoSize = true;
			this.rbSimpleSettings.Dock = System.Windows.Forms.DockStyle.Left;
			this.rbSimpleSettings.Location = new System.Drawing.Point(0, 0);
			this.rbSimpleSettings.Name = "rbSimpleSettings";
			this.rbSimpleSettings.Size = new System.Drawing.Size(115, 20);
			this.rbSimpleSettings.TabIndex = 0;
			this.rbSimpleSettings.Text = "Use simple settings";
			this.rbSimpleSettings.UseVisualStyleBackColor = true;
			this.rbSimpleSettings.CheckedChanged += new System.EventHandler(this.RbSimpleSettingsCheckedChanged);
			// 
			// OptionsVideoSkype
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grbForSkypeCall);
			this.Controls.Add(this.grbPreview);
			this.Name = "OptionsVideoSkype";
			this.Size = new System.Drawing.Size(553, 550);
			this.grbPreview.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).EndInit();
			this.grbForSkypeCall.ResumeLayout(false);
			this.grbForSkypeCall.PerformLayout();
			this.pnlWarningForSkype.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelAdvanced.ResumeLayout(false);
			this.panelAdvanced.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panelSimple.ResumeLayout(false);
			this.panelSimple.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForSkype)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox grbPreview;
		private System.Windows.Forms.Panel panel2;
		private Calrinix.Video.CalrinixPreviewPlayer calrinixPreviewPlayer1;
		private System.Windows.Forms.Panel panelInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbInfoForUpgrade;
		private System.Windows.Forms.PictureBox pictBoxInfo;
		private System.Windows.Forms.GroupBox grbForSkypeCall;
		private System.Windows.Forms.Panel panelAdvanced;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.RadioButton rbAdvanceSettings;
		private System.Windows.Forms.Panel panelSimple;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton rbSimpleSettings;
		private System.Windows.Forms.Label lbMp4StrLevelForSkype;
		private System.Windows.Forms.Label lbMp4LevelForSkype;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TrackBar trackBarMp4LevelForSkype;
		private System.Windows.Forms.ComboBox cmbVideoMp4AdvancedFramesPerSecLevelForSkype;
		private System.Windows.Forms.ComboBox cmbVideoMp4AdvancedResolutionLevelForSkype;
		private System.Windows.Forms.CheckBox chbPrintClock;
		private System.Windows.Forms.Panel pnlWarningForSkype;
		private System.Windows.Forms.Label lbQualityWarning;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chbIsSimpleFraming;
		private System.Windows.Forms.Label lbVideoCodec;
		private System.Windows.Forms.ComboBox cmbVideoCodecForSkype;
		private System.Windows.Forms.Button btnConfigureXvid;
	}
}
