using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Hosts a control of type T in a drop-down under its owner; one instance for each owner.
    /// </summary>
    public class PopUpManager<T> where T : Control, new()
    {
        private static readonly Dictionary<Control, PopUpManager<T>> Instances = new Dictionary<Control, PopUpManager<T>>();
        private readonly Control _owner;

        private PopUpManager(Control owner, bool autoClose, bool dropShadow)
        {
            _owner = owner;
            ChildControl = new T();
            ToolStripDropDown = new ToolStripDropDown { AutoClose = autoClose, DropShadowEnabled = dropShadow, Padding = Padding.Empty };
            ToolStripDropDown.Items.Add(new ToolStripControlHost(ChildControl) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = ChildControl.Size });
            owner.Disposed += (sender, e) => { Instances.Remove(owner); ToolStripDropDown.Dispose(); };
        }

        public T ChildControl { get; }

        public ToolStripDropDown ToolStripDropDown { get; }

        /// <summary>
        /// The owner's drop-down, placed under the owner's lower left corner.
        /// </summary>
        public static PopUpManager<T> GetInstance(Control owner, bool autoClose, bool dropShadow)
        {
            if (!Instances.TryGetValue(owner, out var manager))
                Instances[owner] = manager = new PopUpManager<T>(owner, autoClose, dropShadow);
            manager.ToolStripDropDown.Location = owner.PointToScreen(new Point(0, owner.Height));
            return manager;
        }
    }
}
