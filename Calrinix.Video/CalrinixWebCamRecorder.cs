/*
 * Fills two drop-down lists from the DirectShow video capture devices: one with camera names, and
 * one with the distinct resolution texts of the selected camera. Each list shows a "<Not defined>"
 * entry when nothing applies. A refresh rebuilds the shared name list and capability map, then
 * repopulates the combos, keeping the earlier selections if they still exist. A flag set during
 * the refresh stops the camera combo's change handler from rebuilding the resolution list a second
 * time. The start button calls Play on the embedded preview player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Calrinix.Video.DrShow.DirectShow;
using Calrinix.Video.DrShow.HelpClasses;

namespace Calrinix.Video
{
    public partial class CalrinixWebCamRecorder : UserControl
    {
        /// <summary>
        /// Camera names in device order, each at most once; filled by RefreshConfigs.
        /// </summary>
        private readonly List<string> _cameraList = new List<string>();
        /// <summary>
        /// Capabilities per camera name; a camera with no valid capture pin has no entry here.
        /// </summary>
        private readonly Dictionary<string, List<VideoCapabilities>> _cameraCapabilitiesList = new Dictionary<string, List<VideoCapabilities>>();
 
 
        /// <summary>
        /// True while BtnRefreshClick repopulates the combos, so the selection change that this
        /// causes is ignored by the change handler.
        /// </summary>
        private bool _isInRefreshMode;
        private const string IsNotDefinedString = "<Not defined>";
        public CalrinixWebCamRecorder()
        {
            InitializeComponent();
            // Fills the combos at construction; with nothing selected yet, both fall back to the
            // placeholder entry.
            BtnRefreshClick(null, null);
        }


        private void BtnRefreshClick(object sender, EventArgs e)
        {
            _isInRefreshMode = true;
            // Read before clearing, because clearing the items drops the selection.
            var selectedCamera = cmbWebCamList.SelectedItem as string;
            var selectedResolution = cmbResolution.SelectedItem as string;
            cmbWebCamList.Items.Clear();
            cmbResolution.Items.Clear();
            RefreshConfigs();
            cmbWebCamList.Items.Add(IsNotDefinedString);
            cmbResolution.Items.Add(IsNotDefinedString);
            foreach (var item in _cameraList)
            {
                cmbWebCamList.Items.Add(item);
            }
            if (!string.IsNullOrEmpty(selectedCamera) && cmbWebCamList.Items.Contains(selectedCamera))
            {
                cmbWebCamList.SelectedItem = selectedCamera;
            }
            else
            {
                cmbWebCamList.SelectedItem = IsNotDefinedString;
            }
            // Passes the remembered resolution so it stays selected if the chosen camera still
            // offers it.
            SelectNewSetting(selectedResolution, cmbWebCamList.SelectedItem as string);
            _isInRefreshMode = false;
        }

        /// <summary>
        /// Rebuilds the resolution list for newValue and selects oldValue if it is present, else
        /// the first entry. Texts from VideoCapabilities.ToString are de-duplicated in first-seen
        /// order, so capabilities printing as A, A, B give the two entries A and B.
        /// </summary>
        private void SelectNewSetting(string oldValue, string newValue)
        {
            cmbResolution.Items.Clear();
            var cameraName = newValue;
            if (string.IsNullOrEmpty(cameraName) || cameraName == IsNotDefinedString || !_cameraCapabilitiesList.ContainsKey(cameraName))
            {
                cmbResolution.Items.Add(IsNotDefinedString);
                cmbResolution.SelectedItem = IsNotDefinedString;
                return;
            }
            var list = new List<string>();
            foreach (var item in _cameraCapabilitiesList[cameraName])
            {
                if (!list.Contains(item.ToString()))
                {
                    list.Add(item.ToString());
                }
            }
            cmbResolution.Items.AddRange(list.Cast<object>().ToArray());
            if (!string.IsNullOrEmpty(oldValue) && cmbResolution.Items.Contains(oldValue))
            {
                cmbResolution.SelectedItem = oldValue;
                return;
            }
            if (cmbResolution.Items.Count > 0)
            {
                cmbResolution.SelectedIndex = 0;
            }
        }

        private void RefreshConfigs()
        {
            _cameraList.Clear();
            _cameraCapabilitiesList.Clear();
            // The category object is disposed when the using block ends, after all names and pins
            // have been read.
            using (var videoInputDevices = new DSVideoCaptureCategory())
            {
                // Where runs lazily while the loop adds names, so a later device whose name is
                // already in _cameraList is skipped.
                var camList = videoInputDevices.Objects.Where(cam => !_cameraList.Contains(cam.Name));
                foreach (var item in camList)
                {
                    _cameraList.Add(item.Name);
                    var pins = item.Filter.Pins;
                    foreach (DSPin pin in pins)
                    {
                        if (pin.Category == PinCategory.Capture && pin.IsValid)
                        {
                            // Capabilities of every valid capture pin of one camera are appended
                            // to the same list.
                            VideoCapabilities[] list = VideoCapabilities.FromStreamConfig((IAMStreamConfig)pin.QueryInterface(typeof(IAMStreamConfig)));
                            if (!_cameraList.Contains(item.Name))
                            {
                                _cameraList.Add(item.Name);
                            }
                            if (!_cameraCapabilitiesList.ContainsKey(item.Name))
                            {
                                _cameraCapabilitiesList.Add(item.Name, new List<VideoCapabilities>());
                            }
                            _cameraCapabilitiesList[item.Name].AddRange(list);
                        }
                    }
                }
            }

        }

        private void CmbWebCamListSelectedIndexChanged(object sender, EventArgs e)
        {
            // During a refresh, BtnRefreshClick calls SelectNewSetting itself. A user choice
            // passes an empty old value, so the first resolution gets selected.
            if (!_isInRefreshMode)
            {
                SelectNewSetting(string.Empty, cmbWebCamList.SelectedItem as string);
            }
        }

        private void btnStartCamera_Click(object sender, EventArgs e)
        {
            calrinixPreviewPlayer1.Play();
        }
    }
}
