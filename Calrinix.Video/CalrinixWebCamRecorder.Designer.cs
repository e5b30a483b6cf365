using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calrinix.Video
{
    public partial class CalrinixWebCamRecorder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cmbWebCamList = new System.Windows.Forms.ComboBox();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.btnStartCamera = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.calrinixPreviewPlayer1 = new Calrinix.Video.CalrinixPreviewPlayer();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(16, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(104, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);
            // 
            // cmbWebCamList
            // 
            this.cmbWebCamList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWebCamList.FormattingEnabled = true;
            this.cmbWebCamList.Location = new System.Drawing.Point(16, 37);
            this.cmbWebCamList.Name = "cmbWebCamList";
            this.cmbWebCamList.Size = new System.Drawing.Size(316, 21);
            this.cmbWebCamList.TabIndex = 1;
            this.cmbWebCamList.SelectedIndexChanged += new System.EventHandler(this.CmbWebCamListSelectedIndexChanged);
            // 
            // cmbResolution
            // 
            this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.Location = new System.Drawing.Point(16, 64);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Size = new System.Drawing.Size(316, 21);
            this.cmbResolution.TabIndex = 2;
            // 
            // btnStartCamera
            // 
            this.btnStartCamera.Location = new System.Drawing.Point(16, 91);
            this.btnStartCamera.Name = "btnStartCamera";
            this.btnStartCamera.Size = new System.Drawing.Size(104, 23);
            this.btnStartCamera.TabIndex = 3;
            this.btnStartCamera.Text = "Start Camera!";
            this.btnStartCamera.UseVisualStyleBackColor = true;
            this.btnStartCamera.Click += new System.EventHandler(this.btnStartCamera_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnStartCamera);
            this.panel1.Controls.Add(this.cmbWebCamList);
            this.panel1.Controls.Add(this.cmbResolution);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(526, 130);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.calrinixPreviewPlayer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 130);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10);
            this.panel2.Size = new System.Drawing.Size(526, 253);
            this.panel2.TabIndex = 5;
            // 
            // calrinixPreviewPlayer1
            // 
            this.calrinixPreviewPlayer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calrinixPreviewPlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calrinixPreviewPlayer1.IsVirtualCamera = true;
            this.calrinixPreviewPlayer1.Location = new System.Drawing.Point(10, 10);
            this.calrinixPreviewPlayer1.Name = "calrinixPreviewPlayer1";
            this.calrinixPreviewPlayer1.PrintClock = true;
            this.calrinixPreviewPlayer1.PrintCursor = true;
            this.calrinixPreviewPlayer1.Size = new System.Drawing.Size(506, 233);
            this.calrinixPreviewPlayer1.TabIndex = 0;
            // 
            // CalrinixWebCamRecorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CalrinixWebCamRecorder";
            this.Size = new System.Drawing.Size(526, 383);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Button btnRefresh;
        private ComboBox cmbWebCamList;
        private ComboBox cmbResolution;
        private Button btnStartCamera;
        private Panel panel1;
        private Panel panel2;
        private CalrinixPreviewPlayer calrinixPreviewPlayer1;
    }
}
