/*
 * After a recording is saved, asks whether to upgrade to Premium, and opens the buy link when
 * MessageForm returns 1, which this code takes as the Upgrade button.
 */
using System;
using System.Diagnostics;
using SkypeRecorder.Core;

namespace SkypeRecorder
{
    /// <summary>
    /// Offers the premium version after a recording made with the free one.
    /// </summary>
    public static class RequestForPremiumUpgrade
    {
        public static void ShowRequestForPremiumUpgrade()
        {
            if (MessageForm.ShowMessage(LocalSettings.ProductName,
                    "Your recording is saved." + Environment.NewLine +
                    "Upgrade to " + LocalSettings.ProductName + " Premium to record video calls and screencasts.",
                    "Upgrade", "Not now", false) == 1)
            {
                // The returned Process is disposed at once; that releases only this handle.
                using (Process.Start(LocalSettings.Default.GetBuyLink()))
                {
                }
            }
        }
    }
}
