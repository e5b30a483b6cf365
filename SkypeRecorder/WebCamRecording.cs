/*
 * Shows a window whose only child is a webcam recorder control, docked to fill it; the constructor
 * builds this layout once.
 */
using Calrinix.Video;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SkypeRecorder
{
    public class WebCamRecording : Form
    {
        private IContainer components;
        private CalrinixWebCamRecorder calrinixWebCamRecorder1;

        public WebCamRecording()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the recorder is set up and added, then resumed without forcing
        /// an immediate relayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.calrinixWebCamRecorder1 = new CalrinixWebCamRecorder();
            this.SuspendLayout();
            this.calrinixWebCamRecorder1.BorderStyle = BorderStyle.FixedSingle;
            this.calrinixWebCamRecorder1.Dock = DockStyle.Fill;
            this.calrinixWebCamRecorder1.Location = new Point(0, 0);
            this.calrinixWebCamRecorder1.Name = "calrinixWebCamRecorder1";
            this.calrinixWebCamRecorder1.Size = new Size(515, 421);
            this.calrinixWebCamRecorder1.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(515, 421);
            this.Controls.Add((Control)this.calrinixWebCamRecorder1);
            this.Name = "WebCamRecording";
            this.Text = "WebCamRecording";
            this.ResumeLayout(false);
        }
    }
}
