using System;
using System.Windows.Forms;

namespace SkypeRecorder
{
    /// <summary>
    /// Lets the user pick the screen to record, one tile a monitor.
    /// </summary>
    public class SelectScreenForm : Form
    {
        /// <summary>The open screen choice, or null when none is open.</summary>
        public static Form ActiveCurrentForm { get; private set; }

        public SelectScreenForm()
        {
            throw new NotImplementedException("The screen choice comes with issue 5.");
        }

        public int SelectedScreenIndex { get; private set; } = -1;
    }
}
