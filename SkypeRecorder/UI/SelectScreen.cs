/*
 * Shows a live preview of one display inside a bordered tile with a caption, and reports clicks
 * and double-clicks on it so a host can pick a screen. A host calls Activate with an index into
 * Screen.AllScreens to point the preview player at that display and start it. Deactivate, which
 * also runs when the hosting form closes, stops the player and drops the close hook. IsSelected
 * switches the tile between a red border with a bold caption and a white border with a regular
 * caption.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SkypeRecorder.UI
{
    public class SelectScreen : UserControl
    {
        private Form _parentForm;
        private int _screenIndex;

        private System.ComponentModel.IContainer components = null;
        private CalrinixPreviewPlayerNew calrinixPreviewPlayerNew1;
        private Panel panel2;
        private Label label1;

        /// <summary>
        /// Starts true so that the constructor's assignment of false gets past the setter's
        /// equality check and applies the white, regular-caption look.
        /// </summary>
        private bool _isSelected = true;

        public SelectScreen()
        {
            InitializeComponent();
            ScreenIndex = -1;
            IsSelected = false;
        }

        public int ScreenIndex
        {
            get { return _screenIndex; }
            private set { _screenIndex = value; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                // The player's flag is kept in step with the selection by setting both in the same
                // assignment.
                _isSelected = calrinixPreviewPlayerNew1.DrawOnSelectedScreen = value;

                if (_isSelected)
                {
                    BackColor = System.Drawing.Color.Red;
                    label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                          System.Drawing.GraphicsUnit.Point, ((byte) (204)));
                }
                else
                {
                    BackColor = System.Drawing.Color.White;
                    label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((byte) (204)));
                }
            }
        }

        public bool IsPrimary { get; private set; }

        /// <summary>
        /// Precondition: screenIndex must be a valid index into Screen.AllScreens, or the lookup
        /// below throws after the player has already been reconfigured. Calling Deactivate first
        /// stops any earlier preview and unhooks the previous form, so repeated activations don't
        /// stack close handlers.
        /// </summary>
        public void Activate(int screenIndex)
        {
            Deactivate();
            ScreenIndex = screenIndex;

            calrinixPreviewPlayerNew1.IsSkypePreview = false;
            calrinixPreviewPlayerNew1.PrintCursor = false;
            calrinixPreviewPlayerNew1.PrintClock = false;
            calrinixPreviewPlayerNew1.ScreenIndex = ScreenIndex;
            calrinixPreviewPlayerNew1.RefreshInterval = 500;

            // FindForm returns null while the control has no parent form; the hook is then skipped
            // and tried again on the next Activate.
            if (_parentForm == null)
            {
                _parentForm = FindForm();
                if (_parentForm != null)
                {
                    _parentForm.Closed += _parentForm_Closed;
                }
            }

            var screen = Screen.AllScreens[ScreenIndex];
            label1.Text = "Screen #" + ScreenIndex.ToString();

            if (screen.Primary)
            {
                label1.Text += " (Primary)";
            }

            IsPrimary = screen.Primary;
            calrinixPreviewPlayerNew1.Play();
        }

        public void Deactivate()
        {
            if (_parentForm != null)
            {
                _parentForm.Closed -= _parentForm_Closed;
                _parentForm = null;
            }

            // Index -1 is the same value the tile holds before any Activate.
            calrinixPreviewPlayerNew1.ScreenIndex = -1;
            calrinixPreviewPlayerNew1.Stop(true);
        }

        #region parent form events

        private void _parentForm_Closed(object sender, EventArgs e)
        {
            Deactivate();
        }

        #endregion

        private void calrinixPreviewPlayerNew1_Click(object sender, EventArgs e)
        {
            OnSelectClicked();
        }

        public event EventHandler SelectClicked;

        protected virtual void OnSelectClicked()
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call can't cause a null reference.
            EventHandler handler = SelectClicked;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void SelectScreen_DoubleClick(object sender, EventArgs e)
        {
            OnSelectDoubleClicked();
        }

        public event EventHandler SelectDoubleClicked;

        protected virtual void OnSelectDoubleClicked()
        {
            EventHandler handler = SelectDoubleClicked;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tile itself, its caption label and the preview player all route Click and
        /// DoubleClick to the same two handlers, so clicking anywhere on the tile raises the
        /// events. The two-pixel padding lets the tile's BackColor show through as the selection
        /// border.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.calrinixPreviewPlayerNew1 = new CalrinixPreviewPlayerNew();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(2, 224);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(361, 23);
            this.panel2.TabIndex = 1;

            this.label1.BackColor = Color.White;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (204)));
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(361, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Screen 1 (Primary)";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += this.calrinixPreviewPlayerNew1_Click;
            this.label1.DoubleClick += this.SelectScreen_DoubleClick;

            this.calrinixPreviewPlayerNew1.BorderStyle = BorderStyle.FixedSingle;
            this.calrinixPreviewPlayerNew1.Dock = DockStyle.Fill;
            this.calrinixPreviewPlayerNew1.IsSkypePreview = true;
            this.calrinixPreviewPlayerNew1.Location = new Point(2, 2);
            this.calrinixPreviewPlayerNew1.Name = "calrinixPreviewPlayerNew1";
            this.calrinixPreviewPlayerNew1.PrintClock = true;
            this.calrinixPreviewPlayerNew1.PrintCursor = true;
            this.calrinixPreviewPlayerNew1.RefreshInterval = 500;
            this.calrinixPreviewPlayerNew1.ScreenIndex = -1;
            this.calrinixPreviewPlayerNew1.Size = new Size(361, 222);
            this.calrinixPreviewPlayerNew1.TabIndex = 0;
            this.calrinixPreviewPlayerNew1.Click += this.calrinixPreviewPlayerNew1_Click;
            this.calrinixPreviewPlayerNew1.DoubleClick += this.SelectScreen_DoubleClick;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Red;
            this.Controls.Add(this.calrinixPreviewPlayerNew1);
            this.Controls.Add(this.panel2);
            this.Name = "SelectScreen";
            this.Padding = new Padding(2);
            this.Size = new Size(365, 249);
            this.Click += this.calrinixPreviewPlayerNew1_Click;
            this.DoubleClick += this.SelectScreen_DoubleClick;
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
