/*
 * Hosts a video player inside a panel. The constructor builds the factory and player and binds the
 * player to the panel's window. Start creates a media item, sets its frame rate and capture path,
 * opens it, parses it and plays it. Stop halts playback, and the Disposed handler releases the
 * player and then the factory.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calrinix.LibVlc.Declarations;
using Calrinix.LibVlc.Declarations.Media;
using Calrinix.LibVlc.Declarations.Players;
using Calrinix.LibVlc.Implementation;
    
namespace Calrinix.Video
{
    /// <summary>
    /// Test control that previews the DirectShow feed in panel1 and records it to a fixed file
    /// between Start and Stop.
    /// </summary>
    public class CalrinixSimplePlayer : UserControl
    {
        private IMediaPlayerFactory m_factory;
        private IVideoPlayer m_player;
        private ICalrinixMedia m_media;
        private IContainer components;
        private Panel panel1;
        private Button btnStart;
        private Button btnStop;
       
        public CalrinixSimplePlayer()
        {
            InitializeComponent();
            m_factory = new MediaPlayerFactory(false, false);
            m_player = m_factory.CreatePlayer<IVideoPlayer>();
            // Reading panel1.Handle creates the panel's window so the player has a target.
            m_player.WindowHandle = panel1.Handle;
            // Native player cleanup is hooked to the Disposed event, while the Dispose override
            // only handles designer components.
            Disposed += CalrinixSimplePlayer_Disposed;
            // UISync keeps one static target, so the last constructed control receives every
            // Execute.
            UISync.Init(this);
        }

        /// <summary>
        /// The player is stopped and disposed before the factory that created it is disposed.
        /// </summary>
        void CalrinixSimplePlayer_Disposed(object sender, EventArgs e)
        {
            m_player.Stop();
            m_player.Dispose();
            m_factory.Dispose();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Each Start click creates a new media object and replaces the reference held in
            // m_media.
            m_media = m_factory.CreateMedia<ICalrinixMedia>("dshow://");
            m_media.Fps = 5;
            m_media.CaptureFile = "c:\\TMP\\ScreenCasts1\\screencast.mp4";
            m_media.InitializeOptions();
            m_player.Open(m_media);
            m_media.Parse(true);
            m_player.Play();
        }
    
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Only playback stops; m_media and the player stay alive, so a later Start opens a new
            // media object on the same player.
            m_player.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            btnStart = new Button();
            btnStop = new Button();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Location = new Point(29, 18);
            panel1.Name = "panel1";
            panel1.Size = new Size(640, 480);
            panel1.TabIndex = 0;
            // 
            // btnStart
            // 
            btnStart.Location = new Point(699, 18);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(75, 23);
            btnStart.TabIndex = 1;
            btnStart.Text = "Start";
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += btnStart_Click;
            // 
            // btnStop
            // 
            btnStop.Location = new Point(805, 18);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(75, 23);
            btnStop.TabIndex = 2;
            btnStop.Text = "Stop";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += btnStop_Click;
            // 
            // CalrinixSimplePlayer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnStop);
            Controls.Add(btnStart);
            Controls.Add(panel1);
            Name = "CalrinixSimplePlayer";
            Size = new Size(1015, 517);
            ResumeLayout(false);
        }

        class UISync
        {
            private static ISynchronizeInvoke Sync;
            public static void Init(ISynchronizeInvoke sync)
            {
                Sync = sync;
            }

            public static void Execute(Action action)
            {
                // Queues the action on the UI thread without waiting; throws if Init was never
                // called.
                Sync.BeginInvoke(action, null);
            }
        }
    }
}
