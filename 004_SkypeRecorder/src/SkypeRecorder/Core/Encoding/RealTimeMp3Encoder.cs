using System.ComponentModel;
using System.Threading;

namespace SkypeRecorder.Core.Encoding
{
    /// <summary>
    /// Encodes the recording to MP3 while it is made.
    /// </summary>
    public static class RealTimeMp3Encoder
    {
        /// <summary>Writes the microphone and the speakers to files of their own as well.</summary>
        public static bool SplitMp3Channels { get; set; }

        /// <summary>The window that the encoder's thread errors are raised on.</summary>
        public static ISynchronizeInvoke SynchronizeInvoke { get; set; }

        public static event ThreadExceptionEventHandler ThreadException;
    }
}
