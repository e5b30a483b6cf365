namespace SkypeRecorder.UI
{
    partial class OptionsGeneral1
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chbSendStartMessageForSkypeCall = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtStartMessageForSkypeCall = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbShowCommenFormAfterRecording = new System.Windows.Forms.CheckBox();
            this.chbTurnOnLogging = new System.Windows.Forms.CheckBox();
            this.chbUseDiskSpaceControl = new System.Windows.Forms.CheckBox();
            this.chbShowQuickBoardWindow = new System.Windows.Forms.CheckBox();
            this.chbCheckUpdate = new System.Windows.Forms.CheckBox();
            this.chbShowTooltips = new System.Windows.Forms.CheckBox();
            this.chbStartAutomatically = new System.Windows.Forms.CheckBox();
            this.grbAutoStart = new System.Windows.Forms.GroupBox();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbInfoForUpgrade = new System.Windows.Forms.Label();
            this.pictBoxInfo = new System.Windows.Forms.PictureBox();
            this.linkLabelGoToRules = new System.Windows.Forms.LinkLabel();
            this.lbActionForOutgoing = new System.Windows.Forms.Label();
            this.lbActionForIncoming = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grbAutoStart.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chbSendStartMessageForSkypeCall);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 374);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(553, 126);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Greeting message";
            // 
            // chbSendStartMessageForSkypeCall
            // 
            this.chbSendStartMessageForSkypeCall.AutoSize = true;
            this.chbSendStartMessageForSkypeCall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbSendStartMessageForSkypeCall.Location = new System.Drawing.Point(15, 52);
            this.chbSendStartMessageForSkypeCall.Name = "chbSendStartMessageForSkypeCall";
            this.chbSendStartMessageForSkypeCall.Size = new System.Drawing.Size(299, 17);
            this.chbSendStartMessageForSkypeCall.TabIndex = 2;
            this.chbSendStartMessageForSkypeCall.Text = "Automatically send a chat message when Skype Call starts";
            this.chbSendStartMessageForSkypeCall.UseVisualStyleBackColor = true;
            this.chbSendStartMessageForSkypeCall.CheckedChanged += new System.EventHandler(this.ChbSendStartMessageForSkypeCallCheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(515, 37);
            this.label1.TabIndex = 21;
            this.label1.Text = "If you want to automaticaly inform the other side of conversation, that you are " +
                "recording the call, please check the option bellow and configure your greeting m" +
                "essage";
            this.label1.UseMnemonic = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.txtStartMessageForSkypeCall);
            this.panel2.Location = new System.Drawing.Point(36, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(505, 44);
            this.panel2.TabIndex = 20;
            // 
            // txtStartMessageForSkypeCall
            // 
            this.txtStartMessageForSkypeCall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStartMessageForSkypeCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStartMessageForSkypeCall.Enabled = false;
            this.txtStartMessageForSkypeCall.Location = new System.Drawing.Point(0, 0);
            this.txtStartMessageForSkypeCall.Name = "txtStartMessageForSkypeCall";
            this.txtStartMessageForSkypeCall.Size = new System.Drawing.Size(503, 42);
            this.txtStartMessageForSkypeCall.TabIndex = 0;
            this.txtStartMessageForSkypeCall.Text = "";
            this.txtStartMessageForSkypeCall.TextChanged += new System.EventHandler(this.TxtStartMessageForSkypeCallTextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbShowCommenFormAfterRecording);
            this.groupBox1.Controls.Add(this.chbTurnOnLogging);
            this.groupBox1.Controls.Add(this.chbUseDiskSpaceControl);
            this.groupBox1.Controls.Add(this.chbShowQuickBoardWindow);
            this.groupBox1.Controls.Add(this.chbCheckUpdate);
            this.groupBox1.Controls.Add(this.chbShowTooltips);
            this.groupBox1.Controls.Add(this.chbStartAutomatically);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(553, 230);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Common properties";
            // 
            // chbShowCommenFormAfterRecording
            // 
            this.chbShowCommenFormAfterRecording.AutoSize = true;
            this.chbShowCommenFormAfterRecording.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbShowCommenFormAfterRecording.Location = new System.Drawing.Point(16, 172);
            this.chbShowCommenFormAfterRecording.Name = "chbShowCommenFormAfterRecording";
            this.chbShowCommenFormAfterRecording.Size = new System.Drawing.Size(381, 17);
            this.chbShowCommenFormAfterRecording.TabIndex = 7;
            this.chbShowCommenFormAfterRecording.Text = "Show Recording Details Form to enter description when recording is finished";
            this.chbShowCommenFormAfterRecording.UseVisualStyleBackColor = true;
            this.chbShowCommenFormAfterRecording.CheckedChanged += new System.EventHandler(this.chbShowCommenFormAfterRecording_CheckedChanged);
            // 
            // chbTurnOnLogging
            // 
            this.chbTurnOnLogging.AutoSize = true;
            this.chbTurnOnLogging.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbTurnOnLogging.Location = new System.Drawing.Point(16, 202);
            this.chbTurnOnLogging.Name = "chbTurnOnLogging";
            this.chbTurnOnLogging.Size = new System.Drawing.Size(97, 17);
            this.chbTurnOnLogging.TabIndex = 6;
            this.chbTurnOnLogging.Text = "Turn on logging";
            this.chbTurnOnLogging.UseVisualStyleBackColor = true;
            this.chbTurnOnLogging.CheckedChanged += new System.EventHandler(this.ChbTurnOnLoggingCheckedChanged);
            // 
            // chbUseDiskSpaceControl
            // 
            this.chbUseDiskSpaceControl.AutoSize = true;
            this.chbUseDiskSpaceControl.Checked = true;
            this.chbUseDiskSpaceControl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUseDiskSpaceControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbUseDiskSpaceControl.Location = new System.Drawing.Point(16, 142);
            this.chbUseDiskSpaceControl.Name = "chbUseDiskSpaceControl";
            this.chbUseDiskSpaceControl.Size = new System.Drawing.Size(260, 17);
            this.chbUseDiskSpaceControl.TabIndex = 4;
            this.chbUseDiskSpaceControl.Text = "Enable control for free disk space during recording";
            this.chbUseDiskSpaceControl.UseVisualStyleBackColor = true;
            this.chbUseDiskSpaceControl.CheckedChanged += new System.EventHandler(this.ChbUseDiskSpaceControlCheckedChanged);
            // 
            // chbShowQuickBoardWindow
            // 
            this.chbShowQuickBoardWindow.AutoSize = true;
            this.chbShowQuickBoardWindow.Checked = true;
            this.chbShowQuickBoardWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowQuickBoardWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbShowQuickBoardWindow.Location = new System.Drawing.Point(16, 112);
            this.chbShowQuickBoardWindow.Name = "chbShowQuickBoardWindow";
            this.chbShowQuickBoardWindow.Size = new System.Drawing.Size(408, 17);
            this.chbShowQuickBoardWindow.TabIndex = 3;
            this.chbShowQuickBoardWindow.Text = "Show Quick Board Window when mouse is over notification area during recording";
            this.chbShowQuickBoardWindow.UseVisualStyleBackColor = true;
            this.chbShowQuickBoardWindow.Click += new System.EventHandler(this.ChbShowQuickBoardWindowClick);
            // 
            // chbCheckUpdate
            // 
            this.chbCheckUpdate.AutoSize = true;
            this.chbCheckUpdate.Checked = true;
            this.chbCheckUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCheckUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCheckUpdate.Location = new System.Drawing.Point(15, 82);
            this.chbCheckUpdate.Name = "chbCheckUpdate";
            this.chbCheckUpdate.Size = new System.Drawing.Size(316, 17);
            this.chbCheckUpdate.TabIndex = 2;
            this.chbCheckUpdate.Text = "Automatically check for major updates to Calrinix Call Recorder";
            this.chbCheckUpdate.UseVisualStyleBackColor = true;
            this.chbCheckUpdate.CheckedChanged += new System.EventHandler(this.ChbCheckUpdateCheckedChanged);
            // 
            // chbShowTooltips
            // 
            this.chbShowTooltips.AutoSize = true;
            this.chbShowTooltips.Checked = true;
            this.chbShowTooltips.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowTooltips.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbShowTooltips.Location = new System.Drawing.Point(15, 52);
            this.chbShowTooltips.Name = "chbShowTooltips";
            this.chbShowTooltips.Size = new System.Drawing.Size(382, 17);
            this.chbShowTooltips.TabIndex = 1;
            this.chbShowTooltips.Text = "Show information tooltips in notification area when recording starts and stops";
            this.chbShowTooltips.UseVisualStyleBackColor = true;
            this.chbShowTooltips.CheckedChanged += new System.EventHandler(this.ChbShowTooltipsCheckedChanged);
            // 
            // chbStartAutomatically
            // 
            this.chbStartAutomatically.AutoSize = true;
            this.chbStartAutomatically.Checked = true;
            this.chbStartAutomatically.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbStartAutomatically.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbStartAutomatically.Location = new System.Drawing.Point(15, 22);
            this.chbStartAutomatically.Name = "chbStartAutomatically";
            this.chbStartAutomatically.Size = new System.Drawing.Size(340, 17);
            this.chbStartAutomatically.TabIndex = 0;
            this.chbStartAutomatically.Text = "Calrinix Call Recorder starts automatically when I log on to Windows";
            this.chbStartAutomatically.UseVisualStyleBackColor = true;
            this.chbStartAutomatically.CheckedChanged += new System.EventHandler(this.ChbStartAutomaticallyCheckedChanged);
            // 
            // grbAutoStart
            // 
            this.grbAutoStart.Controls.Add(this.panelInfo);
            this.grbAutoStart.Controls.Add(this.linkLabelGoToRules);
            this.grbAutoStart.Controls.Add(this.lbActionForOutgoing);
            this.grbAutoStart.Controls.Add(this.lbActionForIncoming);
            this.grbAutoStart.Controls.Add(this.label3);
            this.grbAutoStart.Controls.Add(this.label2);
            this.grbAutoStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbAutoStart.Location = new System.Drawing.Point(0, 230);
            this.grbAutoStart.Name = "grbAutoStart";
            this.grbAutoStart.Size = new System.Drawing.Size(553, 144);
            this.grbAutoStart.TabIndex = 1;
            this.grbAutoStart.TabStop = false;
            this.grbAutoStart.Text = "Recording Autostart";
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.panel1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInfo.Location = new System.Drawing.Point(3, 96);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.panelInfo.Size = new System.Drawing.Size(547, 45);
            this.panelInfo.TabIndex = 8;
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
            this.lbInfoForUpgrade.Text = "To be able to record video for calls & meetings and make screencasts you need to " +
                "upgrade to the Premium version of Calrinix Call Recorder";
            this.lbInfoForUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbInfoForUpgrade.UseMnemonic = false;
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
            // linkLabelGoToRules
            // 
            this.linkLabelGoToRules.AutoSize = true;
            this.linkLabelGoToRules.Location = new System.Drawing.Point(13, 72);
            this.linkLabelGoToRules.Name = "linkLabelGoToRules";
            this.linkLabelGoToRules.Size = new System.Drawing.Size(247, 13);
            this.linkLabelGoToRules.TabIndex = 7;
            this.linkLabelGoToRules.TabStop = true;
            this.linkLabelGoToRules.Text = "Configure actions for incoming/outgoing Skype call";
            this.linkLabelGoToRules.UseMnemonic = false;
            this.linkLabelGoToRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelGoToRulesLinkClicked);
            // 
            // lbActionForOutgoing
            // 
            this.lbActionForOutgoing.AutoSize = true;
            this.lbActionForOutgoing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbActionForOutgoing.Location = new System.Drawing.Point(216, 48);
            this.lbActionForOutgoing.Name = "lbActionForOutgoing";
            this.lbActionForOutgoing.Size = new System.Drawing.Size(172, 13);
            this.lbActionForOutgoing.TabIndex = 6;
            this.lbActionForOutgoing.Text = "Start audio & video recording";
            this.lbActionForOutgoing.UseMnemonic = false;
            // 
            // lbActionForIncoming
            // 
            this.lbActionForIncoming.AutoSize = true;
            this.lbActionForIncoming.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbActionForIncoming.Location = new System.Drawing.Point(216, 24);
            this.lbActionForIncoming.Name = "lbActionForIncoming";
            this.lbActionForIncoming.Size = new System.Drawing.Size(172, 13);
            this.lbActionForIncoming.TabIndex = 5;
            this.lbActionForIncoming.Text = "Start audio & video recording";
            this.lbActionForIncoming.UseMnemonic = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(195, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Action for outgoing Skype & Teams call:";
            this.label3.UseMnemonic = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Action for incoming Skype & Teams call:";
            this.label2.UseMnemonic = false;
            // 
            // OptionsGeneral1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grbAutoStart);
            this.Controls.Add(this.groupBox1);
            this.Name = "OptionsGeneral1";
            this.Size = new System.Drawing.Size(553, 500);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbAutoStart.ResumeLayout(false);
            this.grbAutoStart.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RichTextBox txtStartMessageForSkypeCall;
        private System.Windows.Forms.CheckBox chbSendStartMessageForSkypeCall;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chbCheckUpdate;
        private System.Windows.Forms.CheckBox chbShowTooltips;
        private System.Windows.Forms.CheckBox chbStartAutomatically;
        private System.Windows.Forms.GroupBox grbAutoStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabelGoToRules;
        private System.Windows.Forms.Label lbActionForOutgoing;
        private System.Windows.Forms.Label lbActionForIncoming;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbInfoForUpgrade;
        private System.Windows.Forms.PictureBox pictBoxInfo;
        private System.Windows.Forms.CheckBox chbShowQuickBoardWindow;
        private System.Windows.Forms.CheckBox chbUseDiskSpaceControl;
        private System.Windows.Forms.CheckBox chbTurnOnLogging;
        private System.Windows.Forms.CheckBox chbShowCommenFormAfterRecording;
    }
}
