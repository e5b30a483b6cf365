/*
 * Contract for a settings UI part: its settings and a changed flag.
 */
using SkypeRecorder.Core;
using System.Windows.Forms;

namespace SkypeRecorder.UI
{
  public interface IUiSettingsPart
  {

    LocalSettings Settings { get; set; }
    bool IsChanged { get; set; }
  }
}
