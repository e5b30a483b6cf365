/*
 * Shows a live preview of either a DirectShow virtual camera or a screen capture at 5 frames per
 * second, using a LibVlc video player that draws into this control's own window. The factory and
 * player are created on the first Play call and released when the control's Disposed event fires.
 * Play stops any running playback, sets up the chosen source, opens and parses it, then starts
 * playing. Changing IsVirtualCamera, or changing PrintCursor while capturing the screen, restarts
 * a running preview outside design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calrinix.LibVlc.Declarations.Media;
using Calrinix.LibVlc.Declarations.Players;
using Calrinix.Video.DrShow;
using IMediaPlayerFactory = Calrinix.LibVlc.Declarations.IMediaPlayerFactory;
using Calrinix.LibVlc.Implementation;
    
namespace Calrinix.Video
{
    public class CalrinixPreviewPlayer : UserControl
    {
        /// <summary>
        /// Null until the first Play call, so every member checks the player before using it.
        /// </summary>
        private IMediaPlayerFactory _factory;
        private IVideoPlayer _player;
        private IContainer components;
        private bool _isVirtualCamera = true;
        private bool _printClock = true;
        private bool _printCursor = true;
    
        public CalrinixPreviewPlayer()
        {
            InitializeComponent();
        }
    
        /// <summary>
        /// Stops the player before disposing it, then disposes the factory that created it.
        /// </summary>
        private void CalrinixPreviewPlayerDisposed(object sender, EventArgs e)
        {
            if (_player != null)
            {
                _player.Stop();
                _player.Dispose();
            }
            if (_factory != null)
            {
                _factory.Dispose();
            }
        }
    
        public void Play()
        {
            // Stopping first lets Play be called again on a running preview to reapply the current
            // source and settings.
            if (_player != null && _player.IsPlaying)
                _player.Stop();
            if (_factory == null)
            {
                _factory = new MediaPlayerFactory(false, false);
                _player = _factory.CreatePlayer<IVideoPlayer>();
                // Reading Handle creates the control's window if it does not exist yet, and the
                // player renders into that window.
                _player.WindowHandle = Handle;
                // Subscribing inside the one-time creation branch attaches the handler only once,
                // however often Play runs.
                Disposed += CalrinixPreviewPlayerDisposed;
            }
            if (_isVirtualCamera)
            {
                var media = _factory.CreateMedia<ICalrinixMedia>("dshow://");
                CameraConfig.Fps = 5;
                media.Fps = 5;
                CameraConfig.TranslationMode = VideoTranslationMode.FullFraming;
                media.CaptureFile = string.Empty;
                CameraConfig.PrintClock = _printClock;
                CameraConfig.IsSimpleFraming = true;
                CameraConfig.IsTrialVersion = false;
                // Options are set before InitializeOptions, and the media is opened and parsed
                // before the player starts.
                media.InitializeOptions();
                if (_player != null)
                    _player.Open(media);
                media.Parse(true);
            }
            else
            {
                var media = _factory.CreateMedia<IScreenCaptureMedia>("screen://");
                media.Fps = 5;
                media.CaptureFile = string.Empty;
                media.InitializeOptions();
                if (_player != null)
                    _player.Open(media);
                media.Parse(true);
            }
            if (_player != null)
                _player.Play();
        }
    
        public void Stop()
        {
            if (_player != null)
                _player.Stop();
        }

        public bool IsVirtualCamera
        {
            get { return _isVirtualCamera; }
            set
            {
                // Returning on an unchanged value avoids a needless restart of playback.
                if (_isVirtualCamera == value)
                    return;
                _isVirtualCamera = value;
                if (!DesignMode && _player != null && _player.IsPlaying)
                    Play();
            }
        }

        public bool PrintClock
        {
            get { return _printClock; }
            set
            {
                if (_printClock == value)
                    return;
                // A running preview is not restarted, so the new value takes effect on the next
                // Play call.
                _printClock = value;
            }
        }

        public bool PrintCursor
        {
            get { return _printCursor; }
            set
            {
                if (_printCursor == value)
                    return;
                _printCursor = value;
                // Restarts only while capturing the screen, not for the virtual camera source.
                if (!DesignMode && _player != null && _player.IsPlaying && !_isVirtualCamera)
                    Play();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The player and factory are released by the Disposed handler, not here.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Name = "CalrinixPreviewPlayer";
            Size = new Size(399, 276);
            ResumeLayout(false);
        }
    }
}
