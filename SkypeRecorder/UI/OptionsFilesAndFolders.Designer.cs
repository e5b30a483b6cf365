namespace SkypeRecorder.UI
{
    partial class OptionsFilesAndFolders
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsFilesAndFolders));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTemporaryInfo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSelectTemporaryFolder = new System.Windows.Forms.Button();
            this.txtTemporarySpecialFolder = new System.Windows.Forms.TextBox();
            this.rbtnTemporarySpecial = new System.Windows.Forms.RadioButton();
            this.rbtnTemporaryDefault = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbVideoInfo = new System.Windows.Forms.Label();
            this.lbAudioInfo = new System.Windows.Forms.Label();
            this.btnSelectMp4Folder = new System.Windows.Forms.Button();
            this.txtMp4Folder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectMp3Folder = new System.Windows.Forms.Button();
            this.txtMp3Folder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLbCallerSkypeName = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.linkLbMySkypeName = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLbDateTime = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSetDefaultTemplate = new System.Windows.Forms.Button();
            this.txtDefaultTemplateForFilesName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.diskSpaceControl1 = new SkypeRecorder.Core.Models.DiskSpaceControl(this.components);
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel1);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 279);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(553, 223);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Temporary folder";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbTemporaryInfo);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnSelectTemporaryFolder);
            this.panel1.Controls.Add(this.txtTemporarySpecialFolder);
            this.panel1.Controls.Add(this.rbtnTemporarySpecial);
            this.panel1.Controls.Add(this.rbtnTemporaryDefault);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(547, 204);
            this.panel1.TabIndex = 6;
            // 
            // lbTemporaryInfo
            // 
            this.lbTemporaryInfo.AutoSize = true;
            this.lbTemporaryInfo.Location = new System.Drawing.Point(31, 164);
            this.lbTemporaryInfo.Name = "lbTemporaryInfo";
            this.lbTemporaryInfo.Size = new System.Drawing.Size(233, 13);
            this.lbTemporaryInfo.TabIndex = 8;
            this.lbTemporaryInfo.Text = "Drive for temporary files: {0}. Free space: {0} Gb";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(535, 42);
            this.label4.TabIndex = 5;
            this.label4.Text = resources.GetString("label4.Text");
            // 
            // btnSelectTemporaryFolder
            // 
            this.btnSelectTemporaryFolder.Enabled = false;
            this.btnSelectTemporaryFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectTemporaryFolder.Image = global::SkypeRecorder.Properties.Resources.openhs;
            this.btnSelectTemporaryFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectTemporaryFolder.Location = new System.Drawing.Point(446, 137);
            this.btnSelectTemporaryFolder.Name = "btnSelectTemporaryFolder";
            this.btnSelectTemporaryFolder.Size = new System.Drawing.Size(92, 23);
            this.btnSelectTemporaryFolder.TabIndex = 4;
            this.btnSelectTemporaryFolder.Text = "Select folder";
            this.btnSelectTemporaryFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectTemporaryFolder.UseVisualStyleBackColor = true;
            this.btnSelectTemporaryFolder.Click += new System.EventHandler(this.BtnSelectTemporaryFolderClick);
            // 
            // txtTemporarySpecialFolder
            // 
            this.txtTemporarySpecialFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTemporarySpecialFolder.Enabled = false;
            this.txtTemporarySpecialFolder.Location = new System.Drawing.Point(31, 140);
            this.txtTemporarySpecialFolder.Name = "txtTemporarySpecialFolder";
            this.txtTemporarySpecialFolder.Size = new System.Drawing.Size(406, 20);
            this.txtTemporarySpecialFolder.TabIndex = 3;
            this.txtTemporarySpecialFolder.Text = "%Temp%\\CalrinixTemp";
            this.txtTemporarySpecialFolder.Validating += new System.ComponentModel.CancelEventHandler(this.TxtTemporarySpecialFolderValidating);
            // 
            // rbtnTemporarySpecial
            // 
            this.rbtnTemporarySpecial.AutoSize = true;
            this.rbtnTemporarySpecial.Location = new System.Drawing.Point(34, 116);
            this.rbtnTemporarySpecial.Name = "rbtnTemporarySpecial";
            this.rbtnTemporarySpecial.Size = new System.Drawing.Size(76, 17);
            this.rbtnTemporarySpecial.TabIndex = 2;
            this.rbtnTemporarySpecial.Text = "Use folder:";
            this.rbtnTemporarySpecial.UseVisualStyleBackColor = true;
            this.rbtnTemporarySpecial.CheckedChanged += new System.EventHandler(this.RbtnTemporarySpecialCheckedChanged);
            // 
            // rbtnTemporaryDefault
            // 
            this.rbtnTemporaryDefault.AutoSize = true;
            this.rbtnTemporaryDefault.Checked = true;
            this.rbtnTemporaryDefault.Location = new System.Drawing.Point(34, 89);
            this.rbtnTemporaryDefault.Name = "rbtnTemporaryDefault";
            this.rbtnTemporaryDefault.Size = new System.Drawing.Size(179, 17);
            this.rbtnTemporaryDefault.TabIndex = 1;
            this.rbtnTemporaryDefault.TabStop = true;
            this.rbtnTemporaryDefault.Text = "Use default (folder in user profile)";
            this.rbtnTemporaryDefault.UseVisualStyleBackColor = true;
            this.rbtnTemporaryDefault.CheckedChanged += new System.EventHandler(this.RbtnTemporaryDefaultCheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Folder for temporary files";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbVideoInfo);
            this.groupBox3.Controls.Add(this.lbAudioInfo);
            this.groupBox3.Controls.Add(this.btnSelectMp4Folder);
            this.groupBox3.Controls.Add(this.txtMp4Folder);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.btnSelectMp3Folder);
            this.groupBox3.Controls.Add(this.txtMp3Folder);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(553, 173);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Folders for media files";
            // 
            // lbVideoInfo
            // 
            this.lbVideoInfo.AutoSize = true;
            this.lbVideoInfo.Location = new System.Drawing.Point(34, 138);
            this.lbVideoInfo.Name = "lbVideoInfo";
            this.lbVideoInfo.Size = new System.Drawing.Size(258, 13);
            this.lbVideoInfo.TabIndex = 7;
            this.lbVideoInfo.Text = "Number of video files: {0:N0}, used space: {1:N0} Gb";
            // 
            // lbAudioInfo
            // 
            this.lbAudioInfo.AutoSize = true;
            this.lbAudioInfo.Location = new System.Drawing.Point(34, 67);
            this.lbAudioInfo.Name = "lbAudioInfo";
            this.lbAudioInfo.Size = new System.Drawing.Size(252, 13);
            this.lbAudioInfo.TabIndex = 6;
            this.lbAudioInfo.Text = "Number of mp3 files: {0:N0}, used space: {1:N0} Gb";
            // 
            // btnSelectMp4Folder
            // 
            this.btnSelectMp4Folder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectMp4Folder.Image = global::SkypeRecorder.Properties.Resources.openhs;
            this.btnSelectMp4Folder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectMp4Folder.Location = new System.Drawing.Point(449, 113);
            this.btnSelectMp4Folder.Name = "btnSelectMp4Folder";
            this.btnSelectMp4Folder.Size = new System.Drawing.Size(92, 23);
            this.btnSelectMp4Folder.TabIndex = 5;
            this.btnSelectMp4Folder.Text = "Select folder";
            this.btnSelectMp4Folder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectMp4Folder.UseVisualStyleBackColor = true;
            this.btnSelectMp4Folder.Click += new System.EventHandler(this.BtnSelectMp4FolderClick);
            // 
            // txtMp4Folder
            // 
            this.txtMp4Folder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMp4Folder.Location = new System.Drawing.Point(37, 115);
            this.txtMp4Folder.Name = "txtMp4Folder";
            this.txtMp4Folder.Size = new System.Drawing.Size(406, 20);
            this.txtMp4Folder.TabIndex = 4;
            this.txtMp4Folder.Validating += new System.ComponentModel.CancelEventHandler(this.TxtMp4FolderValidating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Save video files in folder:";
            // 
            // btnSelectMp3Folder
            // 
            this.btnSelectMp3Folder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectMp3Folder.Image = global::SkypeRecorder.Properties.Resources.openhs;
            this.btnSelectMp3Folder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectMp3Folder.Location = new System.Drawing.Point(449, 42);
            this.btnSelectMp3Folder.Name = "btnSelectMp3Folder";
            this.btnSelectMp3Folder.Size = new System.Drawing.Size(92, 23);
            this.btnSelectMp3Folder.TabIndex = 2;
            this.btnSelectMp3Folder.Text = "Select folder";
            this.btnSelectMp3Folder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectMp3Folder.UseVisualStyleBackColor = true;
            this.btnSelectMp3Folder.Click += new System.EventHandler(this.BtnSelectMp3FolderClick);
            // 
            // txtMp3Folder
            // 
            this.txtMp3Folder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMp3Folder.Location = new System.Drawing.Point(36, 44);
            this.txtMp3Folder.Name = "txtMp3Folder";
            this.txtMp3Folder.Size = new System.Drawing.Size(407, 20);
            this.txtMp3Folder.TabIndex = 1;
            this.txtMp3Folder.Validating += new System.ComponentModel.CancelEventHandler(this.TxtMp3FolderValidating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Save audio files in folder:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLbCallerSkypeName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.linkLbMySkypeName);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.linkLbDateTime);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnSetDefaultTemplate);
            this.groupBox1.Controls.Add(this.txtDefaultTemplateForFilesName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 173);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(553, 106);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Template to define name of media files";
            // 
            // linkLbCallerSkypeName
            // 
            this.linkLbCallerSkypeName.AutoSize = true;
            this.linkLbCallerSkypeName.Location = new System.Drawing.Point(330, 77);
            this.linkLbCallerSkypeName.Name = "linkLbCallerSkypeName";
            this.linkLbCallerSkypeName.Size = new System.Drawing.Size(123, 13);
            this.linkLbCallerSkypeName.TabIndex = 12;
            this.linkLbCallerSkypeName.TabStop = true;
            this.linkLbCallerSkypeName.Text = "{ParticipantSkypeName}";
            this.toolTip1.SetToolTip(this.linkLbCallerSkypeName, "Copy to clipboard");
            this.linkLbCallerSkypeName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLbLinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(321, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = ",";
            // 
            // linkLbMySkypeName
            // 
            this.linkLbMySkypeName.AutoSize = true;
            this.linkLbMySkypeName.Location = new System.Drawing.Point(238, 77);
            this.linkLbMySkypeName.Name = "linkLbMySkypeName";
            this.linkLbMySkypeName.Size = new System.Drawing.Size(87, 13);
            this.linkLbMySkypeName.TabIndex = 10;
            this.linkLbMySkypeName.TabStop = true;
            this.linkLbMySkypeName.Text = "{MySkypeName}";
            this.toolTip1.SetToolTip(this.linkLbMySkypeName, "Copy to clipboard");
            this.linkLbMySkypeName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLbLinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(228, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = ",";
            // 
            // linkLbDateTime
            // 
            this.linkLbDateTime.AutoSize = true;
            this.linkLbDateTime.Location = new System.Drawing.Point(174, 77);
            this.linkLbDateTime.Name = "linkLbDateTime";
            this.linkLbDateTime.Size = new System.Drawing.Size(58, 13);
            this.linkLbDateTime.TabIndex = 8;
            this.linkLbDateTime.TabStop = true;
            this.linkLbDateTime.Text = "{date-time}";
            this.toolTip1.SetToolTip(this.linkLbDateTime, "Copy to clipboard");
            this.linkLbDateTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLbLinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(159, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Available patterns for file names:";
            // 
            // btnSetDefaultTemplate
            // 
            this.btnSetDefaultTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDefaultTemplate.Image = global::SkypeRecorder.Properties.Resources.Reset;
            this.btnSetDefaultTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetDefaultTemplate.Location = new System.Drawing.Point(449, 40);
            this.btnSetDefaultTemplate.Name = "btnSetDefaultTemplate";
            this.btnSetDefaultTemplate.Size = new System.Drawing.Size(92, 23);
            this.btnSetDefaultTemplate.TabIndex = 6;
            this.btnSetDefaultTemplate.Text = "Set  default";
            this.btnSetDefaultTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSetDefaultTemplate.UseVisualStyleBackColor = true;
            this.btnSetDefaultTemplate.Click += new System.EventHandler(this.BtnSetDefaultTemplateClick);
            // 
            // txtDefaultTemplateForFilesName
            // 
            this.txtDefaultTemplateForFilesName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDefaultTemplateForFilesName.Location = new System.Drawing.Point(37, 43);
            this.txtDefaultTemplateForFilesName.Name = "txtDefaultTemplateForFilesName";
            this.txtDefaultTemplateForFilesName.Size = new System.Drawing.Size(406, 20);
            this.txtDefaultTemplateForFilesName.TabIndex = 5;
            this.txtDefaultTemplateForFilesName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtDefaultTemplateForFilesNameValidating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Use the following template:";
            // 
            // diskSpaceControl1
            // 
            this.diskSpaceControl1.FolderForAudio = null;
            this.diskSpaceControl1.FolderForTemporaryFiles = null;
            this.diskSpaceControl1.FolderForVideo = null;
            // 
            // OptionsFilesAndFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Name = "OptionsFilesAndFolders";
            this.Size = new System.Drawing.Size(553, 502);
            this.groupBox4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSelectTemporaryFolder;
        private System.Windows.Forms.TextBox txtTemporarySpecialFolder;
        private System.Windows.Forms.RadioButton rbtnTemporarySpecial;
        private System.Windows.Forms.RadioButton rbtnTemporaryDefault;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSelectMp4Folder;
        private System.Windows.Forms.TextBox txtMp4Folder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectMp3Folder;
        private System.Windows.Forms.TextBox txtMp3Folder;
        private System.Windows.Forms.Label label1;
        private SkypeRecorder.Core.Models.DiskSpaceControl diskSpaceControl1;
        private System.Windows.Forms.Label lbTemporaryInfo;
        private System.Windows.Forms.Label lbVideoInfo;
        private System.Windows.Forms.Label lbAudioInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSetDefaultTemplate;
        private System.Windows.Forms.TextBox txtDefaultTemplateForFilesName;
        private System.Windows.Forms.LinkLabel linkLbCallerSkypeName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel linkLbMySkypeName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkLbDateTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
