using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Options page "Recording Rule": what to do with incoming and outgoing calls, and the
    /// contacts' own rules.
    /// </summary>
    public class OptionsRecordingRule : UserControl, IUiSettingsPart
    {
        public OptionsRecordingRule()
        {
            var group = new GroupBox { Text = "Recording Rule", Location = new Point(3, 3), Size = new Size(550, 60), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            group.Controls.Add(new Label { Location = new Point(12, 24), Size = new Size(520, 20), Text = "What to do when a call starts." });
            Controls.Add(group);
        }

        public LocalSettings Settings { get; set; }

        public bool IsChanged { get; set; }
    }

    /// <summary>
    /// Picks contacts for their own recording rules.
    /// </summary>
    public class SkypeContactsBrowserForm : Form
    {
        public void BtnOkClick(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
