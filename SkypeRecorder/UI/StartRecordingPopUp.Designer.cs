namespace SkypeRecorder.UI
{
    partial class StartRecordingPopUp
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Button btnStartScreencast;
        internal System.Windows.Forms.Button btnStartAudio;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
          this.btnStartScreencast = new System.Windows.Forms.Button();
          this.btnStartAudio = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // btnStartScreencast
          // 
          this.btnStartScreencast.Dock = System.Windows.Forms.DockStyle.Top;
          this.btnStartScreencast.Enabled = false;
          this.btnStartScreencast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnStartScreencast.Image = SkypeRecorder.Properties.Resources.Movie16x16;
          this.btnStartScreencast.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
          this.btnStartScreencast.Location = new System.Drawing.Point(0, 0);
          this.btnStartScreencast.Name = "btnStartScreencast";
          this.btnStartScreencast.Size = new System.Drawing.Size( 108, 40 );
          this.btnStartScreencast.TabIndex = 4;
          this.btnStartScreencast.Text = "Screencast";
          this.btnStartScreencast.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
          this.btnStartScreencast.UseVisualStyleBackColor = true;
          this.btnStartScreencast.Click += new System.EventHandler(this.BtnStartScreencastClick);
          // 
          // btnStartAudio
          // 
          this.btnStartAudio.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btnStartAudio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnStartAudio.Image = SkypeRecorder.Properties.Resources.Audio16x16;
          this.btnStartAudio.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
          this.btnStartAudio.Location = new System.Drawing.Point(0, 40);
          this.btnStartAudio.Name = "btnStartAudio";
          this.btnStartAudio.Size = new System.Drawing.Size( 108, 42 );
          this.btnStartAudio.TabIndex = 5;
          this.btnStartAudio.Text = "Audio only";
          this.btnStartAudio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
          this.btnStartAudio.UseVisualStyleBackColor = true;
          this.btnStartAudio.Click += new System.EventHandler(this.BtnStartAudioClick);
          // 
          // StartRecordingPopUp
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.White;
          this.Controls.Add(this.btnStartAudio);
          this.Controls.Add(this.btnStartScreencast);
          this.Name = "StartRecordingPopUp";
          this.Size = new System.Drawing.Size( 108, 82 );
          this.ResumeLayout(false);

        }

        #endregion
    }
}
