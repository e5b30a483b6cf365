/*
 * Draws a red bar whose width is the share of CurrentTimeValue in TotalTimeValue, and turns
 * pointer positions into times on the same scale. Clicks and the Left/Right keys raise
 * RecordTimeChanged, and mouse moves raise MouseTimeInfoMove. Entering or leaving the control
 * raises StartTimeVisible or StopTimeVisible. None of these events changes CurrentTimeValue; only
 * its property setter does, so the bar moves only when a caller sets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calrinix.Video
{
    public partial class VideoPlayerProgressBar : UserControl
    {
        /// <summary>
        /// Defaults are 150 minutes total and 39 minutes played. _currentValue is the bar width in
        /// pixels, recomputed on every paint.
        /// </summary>
        TimeSpan _totalTimeValue = TimeSpan.FromMinutes(10 * 15);
        TimeSpan _currentTimeValue = TimeSpan.FromMinutes(39);
        int _currentValue = 10;

        public VideoPlayerProgressBar()
        {
            InitializeComponent();
            // Selectable lets the control take focus, which it needs to receive the arrow keys
            // used for seeking.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);
        }

        public TimeSpan TotalTimeValue
        {
            get
            {
                return _totalTimeValue;

            }
            set
            {
                // Setting an equal value skips the repaint.
                if (_totalTimeValue == value) { return; }
                _totalTimeValue = value;
                this.Invalidate(true);
            }
        }

        public TimeSpan CurrentTimeValue
        {
            get { return _currentTimeValue; }
            set
            {
                // Changes under 500 ms in either direction are ignored, so only moves of half a
                // second or more repaint. From 10,000 ms, 10,400 is dropped and 10,500 is stored.
                if (Math.Abs((value - _currentTimeValue).TotalMilliseconds) < 500) return;
                _currentTimeValue = value;
                this.Invalidate(true);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

            base.OnPaintBackground(e);
            // A disabled control shows only its background, with no bar.
            if (this.Enabled)
            {
                CalculateControl();
                e.Graphics.FillRectangle(Brushes.Red, new Rectangle(0, 0, _currentValue, Height));
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            this.Invalidate(true);
            base.OnResize(eventargs);

        }

        private void CalculateControl()
        {
            // A zero total would divide by zero and a zero current would make the ratio infinite,
            // so both give an empty bar.
            if (_totalTimeValue == TimeSpan.Zero || _currentTimeValue == TimeSpan.Zero)
            {
                _currentValue = 0;
                return;
            }
            // Equals Width * current / total. With width 300, total 150 min and current 39 min,
            // 150/39 ≈ 3.846 and 300 / 3.846 = 78 px. A current above the total gives more than
            // Width, and the fill is clipped at the control's edge.
            _currentValue = (int)(Width / (_totalTimeValue.TotalMilliseconds / _currentTimeValue.TotalMilliseconds));
        }

        public event EventHandler<RecordTimeInfoEventArgs> RecordTimeChanged;

        public class RecordTimeInfoEventArgs : EventArgs
        {
            public RecordTimeInfoEventArgs(int position, TimeSpan changedTime)
            {
                ChangedTime = changedTime;
                Position = position;
            }

            /// <summary>
            /// Pixel x for mouse input; for arrow keys, the current bar width.
            /// </summary>
            public int Position { get; private set; }
            public TimeSpan ChangedTime { get; private set; }
        }

        protected virtual void OnRecordTimeChanged(RecordTimeInfoEventArgs e)
        {
            if (RecordTimeChanged != null)
                RecordTimeChanged(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Maps x to total * x / Width: width 300, x 75 and total 150 min give 37.5 min. An x
            // of 0 or less gives zero time and avoids dividing by zero.
            var args = new RecordTimeInfoEventArgs(e.X, TimeSpan.FromMilliseconds(e.X > 0 ? _totalTimeValue.TotalMilliseconds / ((double)Width / e.X) : 0));
            OnRecordTimeChanged(args);
            base.OnMouseClick(e);
        }
        public event EventHandler StartTimeVisible;

        protected virtual void OnStartTimeVisible(EventArgs e)
        {
            if (StartTimeVisible != null) StartTimeVisible(this, e);
        }

        public event EventHandler StopTimeVisible;
        protected virtual void OnStopTimeVisible(EventArgs e)
        {
            if (StopTimeVisible != null) StopTimeVisible(this, e);
        }

        public event EventHandler<RecordTimeInfoEventArgs> MouseTimeInfoMove;
        protected virtual void OnMouseTimeInfoMove(RecordTimeInfoEventArgs e)
        {
            if (MouseTimeInfoMove != null) MouseTimeInfoMove(this, e);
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
            // Uses the same x-to-time mapping as a click, but only reports the time and does not
            // seek.
            var args = new RecordTimeInfoEventArgs(e.X, TimeSpan.FromMilliseconds(e.X > 0 ? _totalTimeValue.TotalMilliseconds / ((double)Width / e.X) : 0));
            OnMouseTimeInfoMove(args);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Arrow keys are handled in the preview stage. Left and Right seek 3 s back (not before 0)
        /// or forward from CurrentTimeValue.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                // Seeks from CurrentTimeValue rather than from the bar width. Right has no upper
                // clamp, so it can pass TotalTimeValue.
                var args = new RecordTimeInfoEventArgs(_currentValue, TimeSpan.FromMilliseconds(Math.Max(0, CurrentTimeValue.TotalMilliseconds - 3000)));
                OnRecordTimeChanged(args);
            }
            else if (e.KeyCode == Keys.Right)
            {
                var args = new RecordTimeInfoEventArgs(_currentValue, TimeSpan.FromMilliseconds(CurrentTimeValue.TotalMilliseconds + 3000));
                OnRecordTimeChanged(args);
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
