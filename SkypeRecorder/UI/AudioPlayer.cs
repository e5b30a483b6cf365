/*
 * Embeds a player in the recording history that plays a record's audio file through the speaker
 * device from the settings. PlayRecord reads the whole file into memory and starts a player from
 * AudioDevicesManager; StopPlaying unhooks, stops and disposes it. A 200 ms timer and the player's
 * PlayerStopped event both lead to RefreshState, which enables the buttons and updates the time
 * label, the progress bar and the file name from the current player and the selected row. Choosing
 * another row stops whatever is playing, and deleted or detached rows count as no selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Recording;
using SkypeRecorder.Properties;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// The Recording History's embedded player: plays, pauses, stops and seeks the selected
    /// record's audio file on the speaker device.
    /// </summary>
    public class AudioPlayer : UserControl
    {
        private readonly Button btnPlay;
        private readonly Button btnPause;
        private readonly Button btnStop;
        private readonly Label lbTime;
        private readonly Label lbFile;
        /// <summary>
        /// Dragging on this bar seeks the running player through RecordTimeChanged.
        /// </summary>
        private readonly AudioPlayerProgressBar progressBar;
        private readonly Timer _timer;
        /// <summary>
        /// The row shown in the player; it can differ from the row being played until playback is
        /// stopped.
        /// </summary>
        private HistoryDataSet.RecordsRow _selectedRow;
        /// <summary>
        /// The row whose audio the current player holds; null whenever Player is null.
        /// </summary>
        private HistoryDataSet.RecordsRow _playingRow;

        /// <summary>Raised when the sound device fails.</summary>
        public static event EventHandler MmExceptionOccurs;

        public AudioPlayer()
        {
            btnPlay = new Button { Image = Resources.Play, Text = "Play", TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(8, 8), Size = new Size(80, 28), Name = "btnPlay" };
            btnPause = new Button { Image = Resources.Pause, Text = "Pause", TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(94, 8), Size = new Size(80, 28) };
            btnStop = new Button { Image = Resources.Stop, Text = "Stop", TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(180, 8), Size = new Size(80, 28) };
            lbTime = new Label { Location = new Point(270, 14), AutoSize = true, Text = "00:00:00 / 00:00:00" };
            lbFile = new Label { Location = new Point(8, 80), AutoSize = true, Text = string.Empty };
            progressBar = new AudioPlayerProgressBar
            {
                Location = new Point(8, 46), Size = new Size(Width - 16, 24), BorderStyle = BorderStyle.FixedSingle,
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right,
                TotalTimeValue = TimeSpan.Zero, CurrentTimeValue = TimeSpan.Zero
            };
            btnPlay.Click += (s, e) => Play();
            btnPause.Click += (s, e) => Player?.Pause();
            btnStop.Click += (s, e) => StopPlaying();
            progressBar.RecordTimeChanged += (s, e) => { if (Player != null) Player.CurrentTime = e.ChangedTime; };
            Controls.AddRange(new Control[] { btnPlay, btnPause, btnStop, lbTime, progressBar, lbFile });

            // Polls five times a second so the time label and the bar follow playback.
            _timer = new Timer { Interval = 200 };
            _timer.Tick += (s, e) => RefreshState();
            _timer.Start();
            RefreshState();
        }

        /// <summary>The record the player shows; choosing another stops what plays.</summary>
        public HistoryDataSet.RecordsRow SelectedRow
        {
            get => _selectedRow;
            set
            {
                // A deleted or detached row would throw on field access, so it is treated as no
                // selection.
                if (value != null && (value.RowState == DataRowState.Deleted || value.RowState == DataRowState.Detached))
                    value = null;
                if (_selectedRow == value) return;
                _selectedRow = value;
                // Playback of a different row is stopped; reselecting the playing row keeps it
                // playing.
                if (_playingRow != null && _playingRow != value) StopPlaying();
                RefreshState();
            }
        }

        /// <summary>
        /// The player being used, or null when nothing is loaded; pause, seek and refresh all check
        /// for null.
        /// </summary>
        public IAudioPlayer Player { get; private set; }

        /// <summary>Plays the record's audio file from its start.</summary>
        public void PlayRecord(HistoryDataSet.RecordsRow row)
        {
            // Sets the selection first so the display shows this row even if the file is missing.
            SelectedRow = row;
            StopPlaying();
            // With no row or no file on disk, the method leaves the player stopped and the display
            // unrefreshed.
            if (row == null || !File.Exists(row.FullFileName)) return;
            try
            {
                // Takes a fresh player for each playback, so a change of speaker device in the
                // settings applies from the next Play.
                Player = AudioDevicesManager.GetAudioPlayer(LocalSettings.Default.SpeakerDeviceId);
                Player.PlayerStopped += PlayerStopped;
                // The whole file is read into memory before playback, so the file stays free while
                // it plays.
                Player.Play(new MemoryStream(File.ReadAllBytes(row.FullFileName)), GeneralAudioFormats.Mp3);
                _playingRow = row;
            }
            catch (Exception ex) when (!(ex is FileNotFoundException))
            {
                StopPlaying();
                MmExceptionOccurs?.Invoke(this, EventArgs.Empty);
            }
            RefreshState();
        }

        /// <summary>
        /// Resumes only when the paused player holds the selected row; in every other case playback
        /// of the selection restarts from its beginning.
        /// </summary>
        private void Play()
        {
            if (Player != null && Player.PlaybackState == PlaybackState.Paused && _playingRow == _selectedRow)
                Player.Resume();
            else
                PlayRecord(_selectedRow);
        }

        /// <summary>
        /// BeginInvoke posts the refresh to the control's own thread, whichever thread raises the
        /// event; it would throw without a window handle, so no refresh is posted before the handle
        /// exists or after disposal.
        /// </summary>
        private void PlayerStopped(object sender, EventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new Action(RefreshState));
        }

        private void StopPlaying()
        {
            // The fields are cleared before the player is stopped, so a refresh during Stop
            // already sees no player.
            var player = Player;
            Player = null;
            _playingRow = null;
            if (player == null) return;
            // Unhooked before Stop so stopping does not post a refresh for a player that has been
            // dropped.
            player.PlayerStopped -= PlayerStopped;
            player.Stop();
            player.Dispose();
        }

        private void RefreshState()
        {
            // If the row was deleted, the SelectedRow setter clears it and refreshes once; this
            // pass then continues with no selection.
            if (_selectedRow != null && (_selectedRow.RowState == DataRowState.Deleted || _selectedRow.RowState == DataRowState.Detached))
                SelectedRow = null;
            var state = Player?.PlaybackState ?? PlaybackState.Stopped;
            btnPlay.Enabled = _selectedRow != null && File.Exists(_selectedRow.FullFileName) && state != PlaybackState.Playing;
            btnPause.Enabled = state == PlaybackState.Playing;
            btnStop.Enabled = Player != null;
            // The total comes from the player when one exists, otherwise from the row's stored
            // Duration, otherwise zero; a selected three-minute record that is not playing shows
            // 00:00:00 / 00:03:00.
            var total = Player?.TotalTime ?? _selectedRow?.Duration ?? TimeSpan.Zero;
            var current = Player != null && state != PlaybackState.Stopped ? Player.CurrentTime : TimeSpan.Zero;
            progressBar.TotalTimeValue = total;
            progressBar.CurrentTimeValue = current;
            lbTime.Text = current.ToString(@"hh\:mm\:ss") + " / " + total.ToString(@"hh\:mm\:ss");
            lbFile.Text = _selectedRow != null ? Path.GetFileName(_selectedRow.FullFileName) : string.Empty;
        }

        /// <summary>
        /// The timer is disposed before the player, so no tick refreshes a control that is being
        /// torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
                StopPlaying();
            }
            base.Dispose(disposing);
        }
    }
}
