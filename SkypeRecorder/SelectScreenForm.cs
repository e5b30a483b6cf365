/*
 * Lets the user choose which monitor to record, showing one tile for each entry of
 * Screen.AllScreens in a scrolling panel above OK and Cancel. Tiles are activated only while the
 * form is shown and deactivated when it closes, and the static ActiveCurrentForm points to the
 * form for that span. Clicking a tile marks it as the only selected one and records its screen
 * index; a double click also sets DialogResult to OK, which closes the modal form. The caller
 * reads SelectedScreenIndex after the dialog returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.UI;

namespace SkypeRecorder
{
    /// <summary>
    /// Lets the user pick the screen to record, one live tile a monitor; a double click picks at
    /// once.
    /// </summary>
    public class SelectScreenForm : Form
    {
        /// <summary>
        /// One tile for each screen, in the same order as Screen.AllScreens.
        /// </summary>
        private readonly SelectScreen[] _tiles;

        /// <summary>The open screen choice, or null when none is open.</summary>
        public static Form ActiveCurrentForm { get; private set; }

        public SelectScreenForm()
        {
            Text = "Select screen for recording - " + LocalSettings.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;

            var tiles = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(8) };
            _tiles = Screen.AllScreens.Select((screen, i) => new SelectScreen { Margin = new Padding(6) }).ToArray();
            foreach (var tile in _tiles)
            {
                tile.SelectClicked += (s, e) => Select((SelectScreen)s);
                // Setting DialogResult on a modal form closes it, so a double click confirms
                // without pressing OK.
                tile.SelectDoubleClicked += (s, e) => { Select((SelectScreen)s); DialogResult = DialogResult.OK; };
                tiles.Controls.Add(tile);
            }
            // With RightToLeft flow, Cancel is added first and sits at the right edge, with OK to
            // its left.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 44, Padding = new Padding(8) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(tiles);
            Controls.Add(buttons);
            // Enter confirms and Esc cancels, through the buttons' own DialogResult values.
            AcceptButton = ok;
            CancelButton = cancel;

            var tileSize = _tiles.Length > 0 ? _tiles[0].Size : new Size(200, 150);
            // Room for at most two tiles side by side, plus 12 for each tile's margins, 16 for the
            // panel padding and 44 for the button row; with three 200×150 tiles that gives 2 × 212
            // + 16 = 440 wide and 150 + 12 + 16 + 44 = 222 high.
            ClientSize = new Size(Math.Min(2, Math.Max(1, _tiles.Length)) * (tileSize.Width + 12) + 16, tileSize.Height + 12 + 16 + 44);
        }

        /// <summary>The chosen screen's index in Screen.AllScreens, -1 for none.</summary>
        public int SelectedScreenIndex { get; private set; } = -1;

        /// <summary>
        /// Keeps exactly one tile selected and copies its screen index to SelectedScreenIndex.
        /// </summary>
        private void Select(SelectScreen selected)
        {
            foreach (var tile in _tiles)
                tile.IsSelected = tile == selected;
            SelectedScreenIndex = selected.ScreenIndex;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ActiveCurrentForm = this;
            for (int i = 0; i < _tiles.Length; i++)
                _tiles[i].Activate(i);
            int current = LocalSettings.Default.ScreenIndex;
            // Starts from the saved screen index if it is still in range, otherwise the primary
            // screen's tile, otherwise the first tile; for example, a saved index of 2 with only
            // two monitors falls back to the primary screen.
            Select(current >= 0 && current < _tiles.Length ? _tiles[current] : _tiles.FirstOrDefault(t => t.IsPrimary) ?? _tiles[0]);
        }

        /// <summary>
        /// Clears ActiveCurrentForm and deactivates the tiles on every close, whether by OK, Cancel
        /// or a double click.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ActiveCurrentForm = null;
            foreach (var tile in _tiles)
                tile.Deactivate();
            base.OnFormClosed(e);
        }
    }
}
