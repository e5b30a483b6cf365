using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Options page "SpRecord": the cloud upload account.
    /// </summary>
    public class OptionsSpRecord : UserControl, IUiSettingsPart
    {
        public OptionsSpRecord()
        {
            var group = new GroupBox { Text = "SpRecord", Location = new Point(3, 3), Size = new Size(550, 60), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            group.Controls.Add(new Label { Location = new Point(12, 24), Size = new Size(520, 20), Text = "Upload of recordings to the SpRecord cloud." });
            Controls.Add(group);
        }

        public LocalSettings Settings { get; set; }

        public bool IsChanged { get; set; }
    }
}
