using System;

namespace SkypeRecorder.Core
{
    /// <summary>
    /// Watches that a licence is not used on more copies than it counts. With no licence there is
    /// nothing to count, and it stays silent.
    /// </summary>
    public class Lvalidator
    {
        private static readonly Lvalidator Instance = new Lvalidator();

        public static Lvalidator GetInstance() => Instance;

        /// <summary>Raised when the licence is used beyond its count: recording stops and the program ends.</summary>
        public event EventHandler LicOverflowEvent;

        /// <summary>Raised to warn that the licence count is reached.</summary>
        public event EventHandler SendLicOverflowEvent;

        public bool IsLicOverflowReceived { get; private set; }
    }
}
