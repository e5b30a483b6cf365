/*
 * Lets the user pick contacts from the call history and hands them to the caller through
 * SelectedRows. The browser shows the default view of the SkypeContactList table of the single
 * HistoryDataSet instance. OK copies the browser's selection and closes with DialogResult.OK.
 * Cancel or Escape close with Cancel and leave SelectedRows unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Picks contacts seen in calls, for their own recording rules.
    /// </summary>
    public class SkypeContactsBrowserForm : Form
    {
        private readonly SkypeContactsBrowser browser;

        public SkypeContactsBrowserForm()
        {
            Text = "Select contacts - " + LocalSettings.ProductName;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 420);
            browser = new SkypeContactsBrowser { Dock = DockStyle.Fill, DataSourceView = HistoryDataSet.GetInstance().SkypeContactList.DefaultView };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 44, Padding = new Padding(8) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += BtnOkClick;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The fill control goes in before the bottom panel because WinForms docks from the end
            // of the collection. The panel takes its strip first and the browser fills the rest
            // instead of covering the buttons.
            Controls.Add(browser);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        /// <summary>The contacts chosen, or null for none.</summary>
        public HistoryDataSet.SkypeContactListRow[] SelectedRows { get; private set; }

        public void BtnOkClick(object sender, EventArgs e)
        {
            SelectedRows = browser.GetSelectedRows();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
