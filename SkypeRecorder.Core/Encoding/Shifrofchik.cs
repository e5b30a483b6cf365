using System;
using Calrinix.Licensing;

namespace SkypeRecorder.Core.Encoding
{
    /// <summary>
    /// The licence states the screens tell apart. Free and FreewareVersion, AvailableTrialVersion and
    /// DemoPremium name the same state.
    /// </summary>
    public enum ApplicationVersionState
    {
        NotFilled = 0,
        Free = 1,
        FreewareVersion = 1,
        AvailableTrialVersion = 2,
        DemoPremium = 2,
        TrialVersionAndExpired = 3,
        Premium = 4
    }

    /// <summary>
    /// The licence state: the stored name and key as the licence service judged them. With no
    /// licence accepted the program is the free version.
    /// </summary>
    public static class Shifrofchik
    {
        private static LicenseInfo _licence;

        public static string RegName => _licence?.RegName ?? string.Empty;
        public static int NumberOfLicenses => _licence?.NumberOfLicenses ?? 0;
        public static DateTime PurchaseDate => _licence?.PurchaseDate ?? DateTime.MinValue;

        /// <summary>
        /// Has the licence service judge the stored name and key again. A settings file that cannot
        /// be read holds no key; the start's settings load then reports and resets it.
        /// </summary>
        public static void SinchronisirovatKluchi()
        {
            string key;
            try
            {
                key = LocalSettings.Default.LicenseKey;
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
                key = null;
            }
            _licence = string.IsNullOrEmpty(key) ? null : LicenseServer.Check(LocalSettings.Default.LicenseName, key);
        }

        public static ApplicationVersionState GetCurrentApplicationVersionState()
        {
            return _licence != null ? (ApplicationVersionState)_licence.State : ApplicationVersionState.Free;
        }

        /// <summary>
        /// Ends a running premium trial.
        /// </summary>
        public static void ZakrutTrial()
        {
            if (GetCurrentApplicationVersionState() == ApplicationVersionState.DemoPremium)
                _licence.State = (int)ApplicationVersionState.TrialVersionAndExpired;
        }

        /// <summary>
        /// Hands a name and key to the licence service; an accepted licence is stored and takes
        /// effect. Returns whether it was accepted.
        /// </summary>
        public static bool Activate(string name, string key)
        {
            var licence = LicenseServer.Check(name, key);
            if (licence == null)
                return false;
            _licence = licence;
            LocalSettings.Default.LicenseName = name;
            LocalSettings.Default.LicenseKey = key;
            LocalSettings.Default.Save();
            return true;
        }
    }
}
