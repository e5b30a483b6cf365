namespace SkypeRecorder.UI
{
    partial class StartRecordingButton
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOpenPopUp;
        private System.Windows.Forms.Button btnStart;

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
          this.btnOpenPopUp = new System.Windows.Forms.Button();
          this.btnStart = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // btnOpenPopUp
          // 
          this.btnOpenPopUp.Dock = System.Windows.Forms.DockStyle.Right;
          this.btnOpenPopUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnOpenPopUp.Image = SkypeRecorder.Properties.Resources.OpenPopUp;
          this.btnOpenPopUp.Location = new System.Drawing.Point( 88, 0 );
          this.btnOpenPopUp.Name = "btnOpenPopUp";
          this.btnOpenPopUp.Size = new System.Drawing.Size( 20, 40 );
          this.btnOpenPopUp.TabIndex = 1;
          this.btnOpenPopUp.UseVisualStyleBackColor = true;
          this.btnOpenPopUp.Click += new System.EventHandler(this.BtnOpenPopUpClick);
          // 
          // btnStart
          // 
          this.btnStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this.btnStart.Image = SkypeRecorder.Properties.Resources.recordhs;
          this.btnStart.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
          this.btnStart.Location = new System.Drawing.Point(0, 0);
          this.btnStart.Name = "btnStart";
          this.btnStart.Size = new System.Drawing.Size( 88, 40 );
          this.btnStart.TabIndex = 0;
          this.btnStart.Text = "Start recording";
          this.btnStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
          this.btnStart.UseVisualStyleBackColor = true;
          this.btnStart.Click += new System.EventHandler(this.BtnStartClick);
          // 
          // StartRecordingButton
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.btnStart);
          this.Controls.Add(this.btnOpenPopUp);
          this.Name = "StartRecordingButton";
          this.Size = new System.Drawing.Size( 108, 40 );
          this.ResumeLayout(false);
        }

        #endregion
    }
}
