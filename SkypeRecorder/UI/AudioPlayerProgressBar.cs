/*
 * Draws a horizontal progress bar for audio playback and turns mouse and keyboard input into seek
 * requests. TotalTimeValue and CurrentTimeValue hold the playback times, and each change redraws
 * the control. On every background paint, CalculateControl turns the ratio of the two times into a
 * pixel width, and a red bar of that width is filled from the left edge. A click or a Left/Right
 * arrow key raises RecordTimeChanged with a target time. Mouse movement raises MouseTimeInfoMove
 * with the time under the cursor, and entering or leaving the control raises StartTimeVisible or
 * StopTimeVisible.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SkypeRecorder.Properties;

namespace SkypeRecorder.UI
{
    public class AudioPlayerProgressBar : UserControl
    {
        public AudioPlayerProgressBar()
        {
            // Together these styles make the control repaint fully on every resize and do all of
            // its drawing during the paint message into an off-screen buffer; Selectable lets it
            // take focus, which the arrow-key handling relies on.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
        }

        

        /// <summary>
        /// The full recording length that the whole Width of the bar stands for; the setter redraws
        /// only when the value actually differs.
        /// </summary>
        private TimeSpan _totalTimeValue = TimeSpan.FromMinutes(150);
        public TimeSpan TotalTimeValue
        {
            get
            {
                return _totalTimeValue;
            }
            set
            {
                if (_totalTimeValue == value)
                    return;
                _totalTimeValue = value;
                Invalidate(true);
            }
        }

        private TimeSpan _currentTimeValue = TimeSpan.FromMinutes(39);
        public TimeSpan CurrentTimeValue
        {
            get
            {
                return _currentTimeValue;
            }
            set
            {
                // Changes smaller than half a second are dropped without a redraw, so frequent
                // playback updates repaint only after the position has moved 500 ms or more; a
                // jump of 400 ms, for example, leaves the stored time unchanged.
                if (Math.Abs((value - _currentTimeValue).TotalMilliseconds) < 500)
                    return;

                _currentTimeValue = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Pixel width of the filled part, recomputed on each background paint; the arrow-key
        /// handler also reports it as the event Position.
        /// </summary>
        private int _currentValue = 10;


        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (Enabled)
            {
                // Recomputing here rather than in the setters keeps the bar in step with the
                // current Width after a resize.
                CalculateControl();

                e.Graphics.FillRectangle(Brushes.Red, 
                    new Rectangle(0, 
                        0, 
                        _currentValue,
                        Height));
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            Invalidate(true);
            base.OnResize(eventargs);
        }

        private void CalculateControl()
        {
            // A zero total or zero current time yields an empty bar and also avoids dividing by
            // zero below.
            if (_totalTimeValue == TimeSpan.Zero || _currentTimeValue == TimeSpan.Zero)
            {
                _currentValue = 0;
                return;
            }

            // Width scaled by current/total, e.g. Width 300, total 150 min, current 39 min: 150/39
            // ≈ 3.846, 300/3.846 ≈ 78 pixels, truncated to int.
            _currentValue = (int)(Width / (_totalTimeValue.TotalMilliseconds / _currentTimeValue.TotalMilliseconds));
        }

        public event EventHandler<RecordTimeInfoEventArgs> RecordTimeChanged;

        protected virtual void OnRecordTimeChanged(RecordTimeInfoEventArgs e)
        {
            var handler = RecordTimeChanged;
            if (handler != null) handler(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Maps the click's X to a time proportionally, e.g. Width 300, X 75, total 150 min
            // gives 150 / (300/75) = 37.5 min; a click at X 0 maps to zero.
            var recordTimeInfoEventArgs = new RecordTimeInfoEventArgs(e.X, TimeSpan.FromMilliseconds(e.X > 0 ? _totalTimeValue.TotalMilliseconds / ((double)Width / (double)e.X) : 0));
            OnRecordTimeChanged(recordTimeInfoEventArgs);
            base.OnMouseClick(e);
        }

        public class RecordTimeInfoEventArgs : EventArgs
        {
            public RecordTimeInfoEventArgs(int position, TimeSpan changedTime)
            {
                ChangedTime = changedTime;
                Position = position;
            }

            public int Position
            {
                get;
                private set;
            }

            public TimeSpan ChangedTime
            {
                get;
                private set;
            }
        }

        public event EventHandler StartTimeVisible;
        protected virtual void OnStartTimeVisible(EventArgs e)
        {
            EventHandler handler = this.StartTimeVisible;
            if (handler != null) handler(this, e);
        }

        public event EventHandler StopTimeVisible;
        protected virtual void OnStopTimeVisible(EventArgs e)
        {
            EventHandler handler = this.StopTimeVisible;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<RecordTimeInfoEventArgs> MouseTimeInfoMove;
        protected virtual void OnMouseTimeInfoMove(RecordTimeInfoEventArgs e)
        {
            var handler = MouseTimeInfoMove;
            if (handler != null) handler(this, e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            OnStartTimeVisible(EventArgs.Empty);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            OnStopTimeVisible(EventArgs.Empty);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Uses the same proportional mapping as a click, so a listener can show the time under
            // the cursor on each move without seeking.
            var recordTimeInfoEventArgs = new RecordTimeInfoEventArgs(e.X, TimeSpan.FromMilliseconds(e.X > 0 ? _totalTimeValue.TotalMilliseconds / ((double)Width / (double)e.X) : 0));

            OnMouseTimeInfoMove(recordTimeInfoEventArgs);
            base.OnMouseMove(e);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Each press of the Left or Right arrow key asks for a seek three seconds back or
            // forward.
            if (e.KeyCode == Keys.Left)
            {
                // Position here is the bar width from the last paint, not a mouse coordinate.
                var recordTimeInfoEventArgs = new RecordTimeInfoEventArgs(_currentValue, TimeSpan.FromMilliseconds(CurrentTimeValue.TotalMilliseconds - 3000));
                OnRecordTimeChanged(recordTimeInfoEventArgs);
            }

            if (e.KeyCode == Keys.Right)
            {
                var recordTimeInfoEventArgs = new RecordTimeInfoEventArgs(_currentValue, TimeSpan.FromMilliseconds(CurrentTimeValue.TotalMilliseconds + 3000)); 
                OnRecordTimeChanged(recordTimeInfoEventArgs);
            }


            base.OnPreviewKeyDown(e);
        }
    }
}
