// Stand-in for the vendor's licence service, which cannot be had here. It refuses every name and
// key: no licence, trial or premium state can be had through it.
using System;

namespace Calrinix.Licensing
{
    /// <summary>
    /// What the licence service answers for an accepted licence.
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>The licence state, as the program numbers its ApplicationVersionState.</summary>
        public int State { get; set; }
        public string RegName { get; set; }
        public int NumberOfLicenses { get; set; }
        public DateTime PurchaseDate { get; set; }
    }

    public static class LicenseServer
    {
        /// <summary>
        /// The licence for the name and key, or null when the service refuses them; this stand-in
        /// always refuses.
        /// </summary>
        public static LicenseInfo Check(string name, string key) => null;
    }
}
