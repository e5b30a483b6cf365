/*
 * Collects a name and a licence key and passes them to Shifrofchik.Activate; the dialog closes
 * with OK only when that returns true. The static MessageForUpgrateToPremiumVersion asks through
 * MessageForm and opens the buy link when the first button is chosen.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;

namespace SkypeRecorder
{
    /// <summary>
    /// Takes a licence name and key and hands them to the licence check.
    /// </summary>
    public class LicenseForm : Form
    {
        private readonly TextBox txtName;
        private readonly TextBox txtKey;

        public LicenseForm()
        {
            Text = LocalSettings.ProductName + " - Product Activation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 170);

            var info = new Label { Location = new Point(12, 12), Size = new Size(396, 32), Text = "Enter the name and the license key you received with your purchase." };
            var lbName = new Label { Location = new Point(12, 56), AutoSize = true, Text = "Name:" };
            txtName = new TextBox { Location = new Point(100, 53), Size = new Size(308, 20), Name = "txtName" };
            var lbKey = new Label { Location = new Point(12, 86), AutoSize = true, Text = "License key:" };
            txtKey = new TextBox { Location = new Point(100, 83), Size = new Size(308, 20), Name = "txtKey" };
            var activate = new Button { Text = "Activate", Location = new Point(252, 130), Name = "btnActivate" };
            var cancel = new Button { Text = "Cancel", Location = new Point(333, 130), DialogResult = DialogResult.Cancel };
            activate.Click += BtnActivateClick;
            Controls.AddRange(new Control[] { info, lbName, txtName, lbKey, txtKey, activate, cancel });
            AcceptButton = activate;
            CancelButton = cancel;
        }

        private void BtnActivateClick(object sender, EventArgs e)
        {
            // Both values are trimmed first. On true the dialog ends with OK; on false a warning
            // is shown and the form stays open for another try.
            if (Shifrofchik.Activate(txtName.Text.Trim(), txtKey.Text.Trim()))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show(this, "The license key was not accepted. Check the name and the key and try again.",
                Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Tells that the feature needs the premium version and offers to buy it.
        /// </summary>
        public static void MessageForUpgrateToPremiumVersion()
        {
            // ShowMessage returns 1 only for the first button, "Buy Premium". Closing the window
            // gives 2, and then nothing happens.
            if (MessageForm.ShowMessage(LocalSettings.ProductName,
                    "This feature is available in " + LocalSettings.ProductName + " Premium." + Environment.NewLine +
                    "Upgrade to Premium to record video and screencasts.",
                    "Buy Premium", "Close", false) == 1)
            {
                // Process.Start opens the link from GetBuyLink. The using block disposes the
                // returned Process handle, and using also accepts a null return.
                using (Process.Start(LocalSettings.Default.GetBuyLink()))
                {
                }
            }
        }
    }
}
