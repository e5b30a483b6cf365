/*
 * Previews either the Skype window or a whole screen inside the control, refreshed by a timer.
 * Play builds a ScreenVideoGrabberBase from the current options and starts the timer. Each tick
 * renders into a cached bitmap the size of the control and calls Refresh, and both paint overrides
 * copy that bitmap to the screen. Changing IsSkypePreview, PrintCursor, PrintClock or ScreenIndex
 * restarts capture through Stop and Play. When DrawOnSelectedScreen is set, each paint also blinks
 * a red frame straight onto the chosen monitor through a device context. The frame is erased by
 * invalidating that monitor's area of the desktop.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SkypeRecorder.Core.Recording;

namespace SkypeRecorder.UI
{
	public class CalrinixPreviewPlayerNew : UserControl
	{
		private ScreenVideoGrabberBase _screenGrabber;
		private bool _printCursor;
		private bool _isSkypePreview = true;
		private bool _printClock = true;
		/// <summary>
		/// -1 means the primary screen. Any other value indexes Screen.AllScreens.
		/// </summary>
		private int _screenIndex = -1;
		/// <summary>
		/// Created at the control's size on the first tick after Play and reused for each later
		/// tick. Stop disposes it.
		/// </summary>
		private Bitmap _cachedBitmap;
		private System.ComponentModel.IContainer components;
		private Timer _timer1;

		[DllImport("User32.dll")]
		private static extern int ReleaseDC(IntPtr hwnd, IntPtr dc);

		[DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool InvalidateRect(IntPtr hWnd, RECT lpRect, bool bErase);

		/// <summary>
		/// Win32 rectangle layout that stores right and bottom edges instead of width and height.
		/// Converting RECT(10, 20, 110, 70) to a Rectangle gives position (10, 20) with size
		/// 100×50.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			private int Left;
			private int Top;
			private int Right;
			private int Bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}

			private RECT(Rectangle r) : this(r.Left, r.Top, r.Right, r.Bottom) {}

			private int Height { get { return Bottom - Top; } }

			private int Width { get { return Right - Left; } }

			public static implicit operator Rectangle(RECT r)
			{
				return new Rectangle(r.Left, r.Top, r.Width, r.Height);
			}

			public static implicit operator RECT(Rectangle r)
			{
				return new RECT(r);
			}

			public static bool operator ==(RECT r1, RECT r2)
			{
				return r1.Equals(r2);
			}

			public static bool operator !=(RECT r1, RECT r2)
			{
				return !r1.Equals(r2);
			}

			private bool Equals(RECT r)
			{
				return r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;
			}

			public override bool Equals(object obj)
			{
				if (obj is RECT)
				{
					return Equals((RECT)obj);
				}
				if (obj is Rectangle)
				{
					return Equals(new RECT((Rectangle)obj));
				}
				return false;
			}

			/// <summary>
			/// Hashes through the Rectangle conversion, so RECTs that compare equal also hash
			/// alike.
			/// </summary>
			public override int GetHashCode()
			{
				return ((Rectangle)this).GetHashCode();
			}

			public override string ToString()
			{
				return string.Format(CultureInfo.CurrentCulture, "{{Left={0},Top={1},Right={2},Bottom={3}}}", Left, Top, Right, Bottom);
			}
		}
		/// <summary>
		/// Start of the current blink cycle for the screen frame, read and reset in SelectScreen.
		/// </summary>
		private DateTime _lastDraw = DateTime.Now;
		private bool _drawOnSelectedScreen;
		/// <summary>
		/// Set only after a frame has been drawn, so ClearSelectedScreen invalidates the desktop
		/// only when there is something to erase.
		/// </summary>
		private bool _needToClearSelectedArea;

		public CalrinixPreviewPlayerNew()
		{
			InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			DrawOnSelectedScreen = false;

			Disposed += CalrinixPreviewPlayerNew_Disposed;
		}

		private void CalrinixPreviewPlayerNew_Disposed(object sender, EventArgs e)
		{
			// Passing false skips the Refresh call on a control that is being disposed.
			Stop(false);
		}


		/// <summary>
		/// The property reads and writes the timer's interval directly. InitializeComponent also
		/// sets it to 500.
		/// </summary>
		[DefaultSettingValue("500")]
		public int RefreshInterval
		{
			get
			{
				return _timer1.Interval;
			}
			set
			{
				_timer1.Interval = value;
			}
		}

		public bool IsSkypePreview
		{
			get
			{
				return _isSkypePreview;
			}
			set
			{
				// Returning on an unchanged value avoids a needless restart. Capture restarts only
				// if a grabber exists; otherwise the new value applies on the next Play.
				if (value == _isSkypePreview)
				{
					return;
				}
				_isSkypePreview = value;
				if (_screenGrabber != null)
				{
					Stop(true);
					Play();
				}
			}
		}

		public bool PrintCursor
		{
			get
			{
				return _printCursor;
			}
			set
			{
				if (value == _printCursor)
				{
					return;
				}
				_printCursor = value;
				if (_screenGrabber != null)
				{
					Stop(true);
					Play();
				}
			}
		}

		public bool PrintClock
		{
			get
			{
				return _printClock;
			}
			set
			{
				if (value == _printClock)
				{
					return;
				}
				_printClock = value;
				if (_screenGrabber != null)
				{
					Stop(true);
					Play();
				}
			}
		}

		public int ScreenIndex
		{
			get
			{
				return _screenIndex;
			}
			set
			{
				if (value == _screenIndex)
				{
					return;
				}
				if (_screenGrabber != null)
				{
					Stop(true);
				}
				_screenIndex = value;
				// Unlike the other option setters, this one calls Play even when nothing was
				// playing, so choosing a screen starts the preview.
				Play();
			}
		}
		public bool DrawOnSelectedScreen
		{
			get
			{
				return _drawOnSelectedScreen;
			}
			set
			{
				if (_drawOnSelectedScreen == value)
				{
					return;
				}

				_drawOnSelectedScreen = value;
				// Erases any frame already drawn. When the option is turned on, the next paint
				// draws it.
				ClearSelectedScreen();
			}
		}

		public void Play()
		{
			ClearSelectedScreen();

			if (!_isSkypePreview)
			{
				// Only the full-screen preview is resized to the screen's aspect ratio. The Skype
				// preview keeps the control's size.
				SetAutoSize();
			}
			if (_screenGrabber != null)
			{
				Stop(true);
			}

			// The Skype preview always passes false for the cursor, whatever PrintCursor is set
			// to.
			_screenGrabber = (_isSkypePreview ?
                new ScreenVideoGrabberBase(_screenIndex, false, _printClock) :
                new ScreenVideoGrabberBase(_screenIndex, _printCursor, _printClock));

			_timer1.Start();

			// Restarts the blink cycle, so the frame shows during the first second of playback.
			_lastDraw = DateTime.Now;
		}

		private void SetAutoSize()
		{
			// Worked example: a 1920×1080 screen gives a ratio of about 1.778, and with a height
			// of 274 the new width is 487.
			Screen screen = (_screenIndex < 0 ? Screen.PrimaryScreen : Screen.AllScreens[_screenIndex]);

			var ratio = (1.00 * screen.Bounds.Width) / (1.00 * screen.Bounds.Height);

			int newWidth = (int)(Size.Height * ratio);
			Size = new Size(newWidth, Height);
		}

		/// <summary>
		/// With refresh false, the timer keeps running, but ticks do nothing once _screenGrabber is
		/// null.
		/// </summary>
		public void Stop(bool refresh)
		{
			if (refresh)
			{
				_timer1.Stop();
			}

			if (_screenGrabber != null)
			{
				_screenGrabber.Dispose();
				_screenGrabber = null;
			}

			if (_cachedBitmap != null)
			{
				_cachedBitmap.Dispose();
				_cachedBitmap = null;
			}

			if (refresh)
			{
				Refresh();
			}
            ClearSelectedScreen();
		}

		private void _timer1_Tick(object sender, EventArgs e)
		{
			if (_screenGrabber != null)
			{
				if (Width > 0 && Height > 0)
				{
					if (_cachedBitmap == null)
					{
						_cachedBitmap = new Bitmap(Width, Height);
					}
					using (Graphics gr = Graphics.FromImage(_cachedBitmap))
					{
						// Fills the bitmap with black before the grabber draws, so nothing from
						// the previous frame remains in areas the new image leaves uncovered.
						gr.FillRectangle(Brushes.Black, new Rectangle(0, 0, (int)gr.VisibleClipBounds.Width, (int)gr.VisibleClipBounds.Height));
						if (_isSkypePreview)
						{
							_screenGrabber.WriteSkypeWindowToGraphicsAndResize(gr);
						}
						else // fullscreen
						{
							_screenGrabber.WriteScreenToGraphicsAndResize(gr);
						}
					}
					// Refresh repaints synchronously, so each tick also drives SelectScreen
					// through the paint overrides.
					Refresh();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_cachedBitmap != null)
			{
				e.Graphics.DrawImage(_cachedBitmap, new Point(0, 0));
			}
			else
			{
				e.Graphics.FillRectangle(Brushes.Black, e.ClipRectangle);
			}

			// The frame blinks at the rate paints occur, which includes every timer tick.
			SelectScreen();
		}

        private void SelectScreen()
        {
            // The frame is drawn while under 1 second has passed since _lastDraw, and cleared
            // between 1 and 1.5 seconds. After 1.5 seconds the cycle restarts. With the 500 ms
            // default interval, paints land at about 0, 0.5, 1.0 and 1.5 seconds.
            if (_drawOnSelectedScreen && (DateTime.Now - _lastDraw).TotalSeconds < 1.0)
            {
                MarkSelectedScreen();
            }
            else
            {
                ClearSelectedScreen();
            }

            if ((DateTime.Now - _lastDraw).TotalSeconds > 1.5)
            {
                _lastDraw = DateTime.Now;
            }
        }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_cachedBitmap != null)
			{
				e.Graphics.DrawImage(_cachedBitmap, new Point(0, 0));
			}
			else
			{
				e.Graphics.FillRectangle(Brushes.Black, e.ClipRectangle);
			}

			SelectScreen();
		}

        [DllImport("gdi32.dll", EntryPoint = "CreateDC", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr IntCreateDC(string lpszDriver, string lpszDeviceName, string lpszOutput, HandleRef devMode);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteDC(IntPtr hdc);

        private void MarkSelectedScreen()
        {
            if (DesignMode)
            {
                return;
            }
            // With no specific screen chosen, no frame is drawn, even if DrawOnSelectedScreen is
            // set.
            if (_screenIndex < 0)
            {
                return;
            }
            Screen screen = Screen.AllScreens[_screenIndex];

            // The device context covers the whole monitor, so coordinates start at that monitor's
            // own origin and the drawing appears on top of every window. DeleteDC releases the
            // context after use.
            IntPtr p = IntCreateDC(screen.DeviceName, null, null, new HandleRef());
            using (Graphics g = Graphics.FromHdc(p))
            {
                // Draws four red strips, each GetLineWidth thick, along the top, left, right and
                // bottom edges.
                g.FillRectangle(Brushes.Red, 0, 0, screen.Bounds.Width, GetLineWidth());
                g.FillRectangle(Brushes.Red, 0, 0, GetLineWidth(), screen.Bounds.Height);
                g.FillRectangle(Brushes.Red, screen.Bounds.Width - GetLineWidth(), 0, screen.Bounds.Width, screen.Bounds.Height);
                g.FillRectangle(Brushes.Red, 0, screen.Bounds.Height - GetLineWidth(), screen.Bounds.Width, screen.Bounds.Height);
            }
            DeleteDC(p);
            _needToClearSelectedArea = true;
        }

		public struct DEVMODE
		{
			private const int CCHDEVICENAME = 32;
			private const int CCHFORMNAME = 32;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
			public string dmDeviceName;
			public short dmSpecVersion;
			public short dmDriverVersion;
			public short dmSize;
			public short dmDriverExtra;
			public int dmFields;
			public int dmPositionX;
			public int dmPositionY;
			public ScreenOrientation dmDisplayOrientation;
			public int dmDisplayFixedOutput;
			public short dmColor;
			public short dmDuplex;
			public short dmYResolution;
			public short dmTTOption;
			public short dmCollate;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
			public string dmFormName;
			public short dmLogPixels;
			public int dmBitsPerPel;
			public int dmPelsWidth;
			public int dmPelsHeight;
			public int dmDisplayFlags;
			public int dmDisplayFrequency;
			public int dmICMMethod;
			public int dmICMIntent;
			public int dmMediaType;
			public int dmDitherType;
			public int dmReserved1;
			public int dmReserved2;
			public int dmPanningWidth;
			public int dmPanningHeight;
		}

		[DllImport("user32.dll")]
		public static extern bool EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);

		private Rectangle GetRealBoundsForScreen(Screen screen)
		{
			DEVMODE dm = new DEVMODE();
			dm.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));

			EnumDisplaySettings(screen.DeviceName, -1, ref dm);

			decimal percentage = Math.Round(Decimal.Divide(dm.dmPelsWidth, screen.Bounds.Width), 2);

			return new Rectangle(0, 0, (int)((decimal)screen.Bounds.Width * percentage), (int)((decimal)screen.Bounds.Height * percentage));
		}

		private void ClearSelectedScreen()
		{
			if (!_needToClearSelectedArea)
			{
				return;
			}
			_needToClearSelectedArea = false;
			Screen screen = (_screenIndex < 0 ? Screen.PrimaryScreen : Screen.AllScreens[_screenIndex]);
			try
			{
				// A null window handle makes Windows invalidate and repaint all windows within
				// this area, given in virtual-screen coordinates, which wipes out the drawn frame.
				// Any exception is swallowed.
				InvalidateRect(IntPtr.Zero, new RECT(screen.Bounds.Left, screen.Bounds.Top, screen.Bounds.Right, screen.Bounds.Bottom), true);
			}
			catch
			{
				// ignored
			}
		}

		private int GetLineWidth()
		{
			Screen screen = (_screenIndex < 0 ? Screen.PrimaryScreen : Screen.AllScreens[_screenIndex]);

			// Worked example: a 1920-pixel-wide screen gives 1920 / 240 = 8. A 640-pixel-wide
			// screen gives 2, which is raised to the 3-pixel minimum.
			int lineWidth = screen.Bounds.Width / 240;

			if (lineWidth < 3)
			{
				lineWidth = 3;
			}

			return lineWidth;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// components owns _timer1, so disposing it stops the ticks.
					components.Dispose();
				}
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
			components = new Container();
			_timer1 = new Timer(components);
			SuspendLayout();
			// 
			// _timer1
			// 
			_timer1.Interval = 500;
			_timer1.Tick += _timer1_Tick;
			// 
			// CalrinixPreviewPlayerNew
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BorderStyle = BorderStyle.FixedSingle;
			Name = "CalrinixPreviewPlayerNew";
			Size = new System.Drawing.Size(397, 274);
			ResumeLayout(false);

		}

		#endregion
	}
}
