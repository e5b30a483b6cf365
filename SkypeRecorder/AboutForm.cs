/*
 * Shows a single About dialog, built in code, with the product name, version, licence state and
 * licence agreement. ShowAboutForm shows it modally and remembers the open instance, so a second
 * request brings that instance forward instead. GetLicenceText chooses the wording from
 * LocalSettings.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Properties;

namespace SkypeRecorder
{
    /// <summary>
    /// The product, its version, the licence it runs under and the licence agreement.
    /// </summary>
    public class AboutForm : Form
    {
        private static AboutForm _instance;

        private AboutForm(bool afterRegistration)
        {
            // The layout uses fixed pixel positions inside a fixed-size, non-resizable dialog.
            Text = "About " + LocalSettings.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(480, 330);

            var picture = new PictureBox { Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom, Image = Resources.ForAbout };
            var product = new Label { Location = new Point(72, 12), AutoSize = true, Font = new Font(Font.FontFamily, 11, FontStyle.Bold), Text = LocalSettings.ProductName };
            var version = new Label { Location = new Point(72, 40), AutoSize = true, Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version };
            var licence = new Label { Location = new Point(72, 62), Size = new Size(396, 54), Text = GetLicenceText(afterRegistration) };
            var eula = new TextBox
            {
                Location = new Point(12, 122), Size = new Size(456, 160), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Text = Resources.EndUserLicenseAgreement
            };
            var ok = new Button { Text = "OK", Location = new Point(393, 292), DialogResult = DialogResult.OK };
            ok.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { picture, product, version, licence, eula, ok });
            // Enter and Esc both act as OK.
            AcceptButton = CancelButton = ok;
        }

        private static string GetLicenceText(bool afterRegistration)
        {
            // A freeware build shows only this line, with no licence details.
            if (LocalSettings.IsFreewareVersion)
                return "Free version.";
            // When the dialog follows registration, thanks come first, then the licence holder,
            // the licence count and the purchase date. A trial build gets a "Trial version."
            // prefix.
            string text = (afterRegistration ? "Thank you for registering." + Environment.NewLine : string.Empty)
                          + "Licensed to: " + LocalSettings.RegName + Environment.NewLine
                          + "Number of licenses: " + LocalSettings.NumberOfLicenses.ToString(CultureInfo.InvariantCulture)
                          + ", purchased " + LocalSettings.PurchaseDate.ToShortDateString();
            return LocalSettings.IsTrialVersion ? "Trial version. " + text : text;
        }

        /// <param name="afterRegistration">Thanks the user for a licence just entered.</param>
        public static void ShowAboutForm(bool afterRegistration)
        {
            if (_instance != null)
            {
                _instance.Activate();
                return;
            }
            // The form is disposed when the dialog closes, and the field is then cleared so the
            // next call builds a fresh form.
            using (_instance = new AboutForm(afterRegistration))
                _instance.ShowDialog();
            _instance = null;
        }
    }
}
