/*
 * Declares an exception type with no members of its own; each constructor passes its arguments
 * unchanged to Exception, so callers can catch it separately.
 */
using System;
using System.Runtime.Serialization;

namespace JalleNia.Mobile.SharedCode
{
    public class NorrimexException : Exception
    {
        public NorrimexException()
        { }

        public NorrimexException(String message) 
            : base(message)
        { }

        /// <summary>
        /// Used when the exception is deserialized, to rebuild it from the stored serialization
        /// data.
        /// </summary>
        protected NorrimexException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public NorrimexException(String message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
