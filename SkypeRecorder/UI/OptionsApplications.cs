/*
 * Lets the user choose, with one checkbox per calling application, which applications are recorded
 * automatically, and writes each choice into a shared LocalSettings object. Assigning Settings
 * loads the flags into the checkboxes and keeps a snapshot of them. Each CheckedChanged handler
 * then copies its box straight into the settings object, so the settings change as soon as the
 * user clicks. IsChanged reports whether any flag now differs from the snapshot, and setting
 * IsChanged to false takes the current values as the new baseline. The snapshot fields, the
 * checkboxes and the settings object have to be kept in step for this comparison to hold.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder.UI
{
    public class OptionsApplications : UserControl, IUiSettingsPart
    {
        private LocalSettings _settings;
        /// <summary>
        /// Snapshot of each flag as it stood when InitState last ran; IsChanged compares these
        /// fields with the live settings.
        /// </summary>
        private bool _firstChbIsSupportedZoom;
        private bool _firstChbIsSupportedSkype;
        private bool _firstChbIsSupportedSkype4B;
        private bool _firstChbIsSupportedMsTeams;
        private bool _firstChbIsSupportedRainbow;
        private bool _firstChbIsSupportedDiscord;
        private bool _firstChbIsSupportedWhatsApp;
        private bool _firstChbIsSupportedViber;
        private bool _firstChbIsSupportedTelegram;
        #region Conctructors

        /// <summary>
        /// Initializes new instance of <see cref="OptionsApplications"/>.
        /// </summary>
        public OptionsApplications()
        {
            InitializeComponent();
        }

        #endregion

        public bool IsChanged
        {
            get
            {
                if (_settings == null)
                    return false;

                // Because the handlers write into _settings at once, any difference between a
                // snapshot field and the settings object means that box was toggled since the last
                // load.
                return _firstChbIsSupportedZoom != _settings.IsSupportedZoom ||
                       _firstChbIsSupportedSkype != _settings.IsSupportedSkype ||
                       _firstChbIsSupportedSkype4B != _settings.IsSupportedSkype4B ||
                       _firstChbIsSupportedMsTeams != _settings.IsSupportedMsTeams ||
                       _firstChbIsSupportedRainbow != _settings.IsSupportedRainbow ||
                       _firstChbIsSupportedDiscord != _settings.IsSupportedDiscord ||
                       _firstChbIsSupportedWhatsApp != _settings.IsSupportedWhatsApp ||
                       _firstChbIsSupportedViber != _settings.IsSupportedViber ||
                       _firstChbIsSupportedTelegram != _settings.IsSupportedTelegram;
            }
            set
            {
                // Assigning false makes the current settings the new baseline; assigning true does
                // nothing.
                if (value == false)
                    InitState();
            }
        }

        /// <summary>
        /// Gets or sets application settings.
        /// </summary>
        public LocalSettings Settings
        {
            get 
            { 
                return _settings; 
            }
            set
            {
                // Reassigning the same object keeps the existing snapshot, so changes already made
                // are still reported by IsChanged.
                if (_settings == value)
                    return;

                _settings = value;

                InitState();
            }
        }


        /// <summary>
        /// Loads data from <see cref="LocalSettings"/> and displays it on screen.
        /// </summary>
        private void InitState()
        {
            if (_settings == null)
                return;

            // Assigning Checked raises CheckedChanged, whose handler writes the same value back
            // into _settings, so loading leaves the settings unchanged; the snapshot field is
            // assigned before Checked, so it already matches when the handler runs.
            chbIsSupportedZoom.Checked = _firstChbIsSupportedZoom = _settings.IsSupportedZoom;
            chbIsSupportedSkype.Checked = _firstChbIsSupportedSkype = _settings.IsSupportedSkype;
            chbIsSupportedSkype4B.Checked = _firstChbIsSupportedSkype4B = _settings.IsSupportedSkype4B;
            chbIsSupportedMsTeams.Checked = _firstChbIsSupportedMsTeams = _settings.IsSupportedMsTeams;
            chbIsSupportedRainbow.Checked = _firstChbIsSupportedRainbow = _settings.IsSupportedRainbow;
            chbIsSupportedDiscord.Checked = _firstChbIsSupportedDiscord = _settings.IsSupportedDiscord;
            chbIsSupportedWhatsApp.Checked = _firstChbIsSupportedWhatsApp = _settings.IsSupportedWhatsApp;
            chbIsSupportedViber.Checked = _firstChbIsSupportedViber = _settings.IsSupportedViber;
            chbIsSupportedTelegram.Checked = _firstChbIsSupportedTelegram = _settings.IsSupportedTelegram;
        }

        private void chbIsSupportedZoom_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler dereferences _settings directly and so expects Settings to have been
            // assigned before the user can toggle a box.
            _settings.IsSupportedZoom = chbIsSupportedZoom.Checked;
        }

        private void chbIsSupportedSkype_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedSkype = chbIsSupportedSkype.Checked;
        }

        private void chbIsSupportedSkype4B_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedSkype4B = chbIsSupportedSkype4B.Checked;
        }

        private void chbIsSupportedMsTeams_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedMsTeams = chbIsSupportedMsTeams.Checked;
        }

        private void chbIsSupportedRainbow_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedRainbow = chbIsSupportedRainbow.Checked;
        }

        private void chbIsSupportedDiscord_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedDiscord = chbIsSupportedDiscord.Checked;
        }

        private void chbIsSupportedWhatsApp_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedWhatsApp = chbIsSupportedWhatsApp.Checked;
        }

        private void chbIsSupportedViber_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedViber = chbIsSupportedViber.Checked;
        }

        private void chbIsSupportedTelegram_CheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSupportedTelegram = chbIsSupportedTelegram.Checked;
        }

        #region Dispose


        /// <summary>
        /// Overriden.
        /// Disposes all resources.
        /// </summary>
        /// <param name="disposing">True - managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit Dispose call; when
            // disposing is false, only the base cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedTelegram = new System.Windows.Forms.CheckBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedViber = new System.Windows.Forms.CheckBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedWhatsApp = new System.Windows.Forms.CheckBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedDiscord = new System.Windows.Forms.CheckBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedRainbow = new System.Windows.Forms.CheckBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedZoom = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedMsTeams = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedSkype4B = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chbIsSupportedSkype = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox9);
            this.groupBox1.Controls.Add(this.chbIsSupportedTelegram);
            this.groupBox1.Controls.Add(this.pictureBox5);
            this.groupBox1.Controls.Add(this.chbIsSupportedViber);
            this.groupBox1.Controls.Add(this.pictureBox6);
            this.groupBox1.Controls.Add(this.chbIsSupportedWhatsApp);
            this.groupBox1.Controls.Add(this.pictureBox7);
            this.groupBox1.Controls.Add(this.chbIsSupportedDiscord);
            this.groupBox1.Controls.Add(this.pictureBox8);
            this.groupBox1.Controls.Add(this.chbIsSupportedRainbow);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.chbIsSupportedZoom);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.chbIsSupportedMsTeams);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.chbIsSupportedSkype4B);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.chbIsSupportedSkype);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(435, 357);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Application list";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::SkypeRecorder.Properties.Resources.Telegram_16x16;
            this.pictureBox9.Location = new System.Drawing.Point(24, 310);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(16, 16);
            this.pictureBox9.TabIndex = 17;
            this.pictureBox9.TabStop = false;
            // 
            // chbIsSupportedTelegram
            // 
            this.chbIsSupportedTelegram.AutoSize = true;
            this.chbIsSupportedTelegram.Location = new System.Drawing.Point(46, 309);
            this.chbIsSupportedTelegram.Name = "chbIsSupportedTelegram";
            this.chbIsSupportedTelegram.Size = new System.Drawing.Size(70, 17);
            this.chbIsSupportedTelegram.TabIndex = 16;
            this.chbIsSupportedTelegram.Text = "Telegram";
            this.chbIsSupportedTelegram.UseVisualStyleBackColor = true;
            this.chbIsSupportedTelegram.CheckedChanged += new System.EventHandler(this.chbIsSupportedTelegram_CheckedChanged);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::SkypeRecorder.Properties.Resources.Viber_16x16;
            this.pictureBox5.Location = new System.Drawing.Point(24, 278);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 15;
            this.pictureBox5.TabStop = false;
            // 
            // chbIsSupportedViber
            // 
            this.chbIsSupportedViber.AutoSize = true;
            this.chbIsSupportedViber.Location = new System.Drawing.Point(46, 277);
            this.chbIsSupportedViber.Name = "chbIsSupportedViber";
            this.chbIsSupportedViber.Size = new System.Drawing.Size(50, 17);
            this.chbIsSupportedViber.TabIndex = 14;
            this.chbIsSupportedViber.Text = "Viber";
            this.chbIsSupportedViber.UseVisualStyleBackColor = true;
            this.chbIsSupportedViber.CheckedChanged += new System.EventHandler(this.chbIsSupportedViber_CheckedChanged);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::SkypeRecorder.Properties.Resources.Whatsapp_16x16;
            this.pictureBox6.Location = new System.Drawing.Point(24, 246);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 13;
            this.pictureBox6.TabStop = false;
            // 
            // chbIsSupportedWhatsApp
            // 
            this.chbIsSupportedWhatsApp.AutoSize = true;
            this.chbIsSupportedWhatsApp.Location = new System.Drawing.Point(46, 245);
            this.chbIsSupportedWhatsApp.Name = "chbIsSupportedWhatsApp";
            this.chbIsSupportedWhatsApp.Size = new System.Drawing.Size(76, 17);
            this.chbIsSupportedWhatsApp.TabIndex = 12;
            this.chbIsSupportedWhatsApp.Text = "WhatsApp";
            this.chbIsSupportedWhatsApp.UseVisualStyleBackColor = true;
            this.chbIsSupportedWhatsApp.CheckedChanged += new System.EventHandler(this.chbIsSupportedWhatsApp_CheckedChanged);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::SkypeRecorder.Properties.Resources.Discord_16x16;
            this.pictureBox7.Location = new System.Drawing.Point(24, 214);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.TabIndex = 11;
            this.pictureBox7.TabStop = false;
            // 
            // chbIsSupportedDiscord
            // 
            this.chbIsSupportedDiscord.AutoSize = true;
            this.chbIsSupportedDiscord.Location = new System.Drawing.Point(46, 213);
            this.chbIsSupportedDiscord.Name = "chbIsSupportedDiscord";
            this.chbIsSupportedDiscord.Size = new System.Drawing.Size(62, 17);
            this.chbIsSupportedDiscord.TabIndex = 10;
            this.chbIsSupportedDiscord.Text = "Discord";
            this.chbIsSupportedDiscord.UseVisualStyleBackColor = true;
            this.chbIsSupportedDiscord.CheckedChanged += new System.EventHandler(this.chbIsSupportedDiscord_CheckedChanged);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::SkypeRecorder.Properties.Resources.Rainbow_16x16;
            this.pictureBox8.Location = new System.Drawing.Point(24, 182);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 16);
            this.pictureBox8.TabIndex = 9;
            this.pictureBox8.TabStop = false;
            // 
            // chbIsSupportedRainbow
            // 
            this.chbIsSupportedRainbow.AutoSize = true;
            this.chbIsSupportedRainbow.Location = new System.Drawing.Point(46, 181);
            this.chbIsSupportedRainbow.Name = "chbIsSupportedRainbow";
            this.chbIsSupportedRainbow.Size = new System.Drawing.Size(139, 17);
            this.chbIsSupportedRainbow.TabIndex = 8;
            this.chbIsSupportedRainbow.Text = "Alcatel-Lucent Rainbow";
            this.chbIsSupportedRainbow.UseVisualStyleBackColor = true;
            this.chbIsSupportedRainbow.CheckedChanged += new System.EventHandler(this.chbIsSupportedRainbow_CheckedChanged);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::SkypeRecorder.Properties.Resources.Zoom_16x16;
            this.pictureBox4.Location = new System.Drawing.Point(24, 150);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            // 
            // chbIsSupportedZoom
            // 
            this.chbIsSupportedZoom.AutoSize = true;
            this.chbIsSupportedZoom.Location = new System.Drawing.Point(46, 149);
            this.chbIsSupportedZoom.Name = "chbIsSupportedZoom";
            this.chbIsSupportedZoom.Size = new System.Drawing.Size(56, 17);
            this.chbIsSupportedZoom.TabIndex = 6;
            this.chbIsSupportedZoom.Text = "Zoom ";
            this.chbIsSupportedZoom.UseVisualStyleBackColor = true;
            this.chbIsSupportedZoom.CheckedChanged += new System.EventHandler(this.chbIsSupportedZoom_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::SkypeRecorder.Properties.Resources.MsTeams_16x16;
            this.pictureBox3.Location = new System.Drawing.Point(24, 118);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            // 
            // chbIsSupportedMsTeams
            // 
            this.chbIsSupportedMsTeams.AutoSize = true;
            this.chbIsSupportedMsTeams.Location = new System.Drawing.Point(46, 117);
            this.chbIsSupportedMsTeams.Name = "chbIsSupportedMsTeams";
            this.chbIsSupportedMsTeams.Size = new System.Drawing.Size(104, 17);
            this.chbIsSupportedMsTeams.TabIndex = 4;
            this.chbIsSupportedMsTeams.Text = "Microsoft Teams";
            this.chbIsSupportedMsTeams.UseVisualStyleBackColor = true;
            this.chbIsSupportedMsTeams.CheckedChanged += new System.EventHandler(this.chbIsSupportedMsTeams_CheckedChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::SkypeRecorder.Properties.Resources.Skype4B_16x16;
            this.pictureBox2.Location = new System.Drawing.Point(24, 86);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // chbIsSupportedSkype4B
            // 
            this.chbIsSupportedSkype4B.AutoSize = true;
            this.chbIsSupportedSkype4B.Location = new System.Drawing.Point(46, 85);
            this.chbIsSupportedSkype4B.Name = "chbIsSupportedSkype4B";
            this.chbIsSupportedSkype4B.Size = new System.Drawing.Size(116, 17);
            this.chbIsSupportedSkype4B.TabIndex = 2;
            this.chbIsSupportedSkype4B.Text = "Skype for Business";
            this.chbIsSupportedSkype4B.UseVisualStyleBackColor = true;
            this.chbIsSupportedSkype4B.CheckedChanged += new System.EventHandler(this.chbIsSupportedSkype4B_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SkypeRecorder.Properties.Resources.skype8;
            this.pictureBox1.Location = new System.Drawing.Point(24, 54);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // chbIsSupportedSkype
            // 
            this.chbIsSupportedSkype.AutoSize = true;
            this.chbIsSupportedSkype.Location = new System.Drawing.Point(46, 53);
            this.chbIsSupportedSkype.Name = "chbIsSupportedSkype";
            this.chbIsSupportedSkype.Size = new System.Drawing.Size(118, 17);
            this.chbIsSupportedSkype.TabIndex = 0;
            this.chbIsSupportedSkype.Text = "Skype for Windows";
            this.chbIsSupportedSkype.UseVisualStyleBackColor = true;
            this.chbIsSupportedSkype.CheckedChanged += new System.EventHandler(this.chbIsSupportedSkype_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(198, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Select application to record automaticaly";
            // 
            // OptionsApplications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "OptionsApplications";
            this.Size = new System.Drawing.Size(435, 404);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Designer-created controls: each application has a checkbox wired to its CheckedChanged
        /// handler and a 16x16 picture box beside it showing its icon, all inside one group box
        /// docked to the top.
        /// </summary>
        private GroupBox groupBox1;
        private PictureBox pictureBox5;
        private CheckBox chbIsSupportedViber;
        private PictureBox pictureBox6;
        private CheckBox chbIsSupportedWhatsApp;
        private PictureBox pictureBox7;
        private CheckBox chbIsSupportedDiscord;
        private PictureBox pictureBox8;
        private CheckBox chbIsSupportedRainbow;
        private PictureBox pictureBox4;
        private CheckBox chbIsSupportedZoom;
        private PictureBox pictureBox3;
        private CheckBox chbIsSupportedMsTeams;
        private PictureBox pictureBox2;
        private CheckBox chbIsSupportedSkype4B;
        private PictureBox pictureBox1;
        private CheckBox chbIsSupportedSkype;
        private PictureBox pictureBox9;
        private CheckBox chbIsSupportedTelegram;
        private Label label1;

    }
}
