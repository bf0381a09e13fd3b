using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer {
    /// <summary>
    /// This exception is thrown when a problem with the data is encountered
    /// during mapping from DB record to object or vise versa.
    /// </summary>
    public class NorrimexMappingException : NorrimexException {
        public NorrimexMappingException() {
        }

        public NorrimexMappingException(String message) : base(message) {
        }

        /// <summary>
        /// Wraps the error that made the mapping fail, so the original cause travels with this
        /// exception.
        /// </summary>
        public NorrimexMappingException(String message, Exception innerException)
            : base(message, innerException) {
        }
    }
}
