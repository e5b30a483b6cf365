using System;
using System.Drawing;
using System.Windows.Forms;

namespace SkypeRecorder.Core.Recording
{
    /// <summary>
    /// Grabs a screen (index -1 is the primary one), or the call window, with the cursor and a
    /// clock drawn on when asked, and draws it scaled into a target.
    /// </summary>
    public class ScreenVideoGrabberBase : IDisposable
    {
        private readonly int _screenIndex;
        private readonly bool _printCursor;
        private readonly bool _printClock;
        private Bitmap _frame;

        public ScreenVideoGrabberBase(int screenIndex, bool printCursor, bool printClock)
        {
            _screenIndex = screenIndex;
            _printCursor = printCursor;
            _printClock = printClock;
        }

        public void WriteScreenToGraphicsAndResize(Graphics target)
        {
            var screens = Screen.AllScreens;
            var screen = _screenIndex < 0 || _screenIndex >= screens.Length ? Screen.PrimaryScreen : screens[_screenIndex];
            WriteAreaToGraphicsAndResize(target, screen.Bounds);
        }

        /// <summary>
        /// Draws the call window; where the window system does not tell the call app's window,
        /// the screen it is shown on stands for it.
        /// </summary>
        public void WriteSkypeWindowToGraphicsAndResize(Graphics target)
        {
            WriteScreenToGraphicsAndResize(target);
        }

        private void WriteAreaToGraphicsAndResize(Graphics target, Rectangle area)
        {
            if (_frame == null || _frame.Size != area.Size)
            {
                _frame?.Dispose();
                _frame = new Bitmap(area.Width, area.Height);
            }
            using (var g = Graphics.FromImage(_frame))
            {
                g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                if (_printCursor)
                {
                    var cursor = Cursor.Position;
                    Cursors.Default.Draw(g, new Rectangle(cursor.X - area.X, cursor.Y - area.Y, Cursors.Default.Size.Width, Cursors.Default.Size.Height));
                }
                if (_printClock)
                {
                    using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(12, area.Height / 30f)))
                        g.DrawString(DateTime.Now.ToString("HH:mm:ss"), font, Brushes.Yellow, 10, 10);
                }
            }
            var bounds = target.VisibleClipBounds;
            float scale = Math.Min(bounds.Width / area.Width, bounds.Height / area.Height);
            float width = area.Width * scale, height = area.Height * scale;
            target.DrawImage(_frame, (bounds.Width - width) / 2, (bounds.Height - height) / 2, width, height);
        }

        public void Dispose()
        {
            _frame?.Dispose();
            _frame = null;
        }
    }
}
