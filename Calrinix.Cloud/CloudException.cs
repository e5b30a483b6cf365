/*
 * Defines an exception that can carry a numeric status alongside its message, and keeps the
 * standard exception constructors, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Calrinix.Cloud {
    [Serializable]
    public class CloudException : Exception {
        /// <summary>
        /// Stays zero unless the (int, string) constructor sets it.
        /// </summary>
        public int Status { get; private set; }

        public CloudException() {
        }

        public CloudException(int status, string message) : base(message) {
            this.Status = status;
        }
        public CloudException(string message)
            : base(message) {
        }
        public CloudException(string message, Exception innerException)
            : base(message, innerException) {
        }
        protected CloudException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
