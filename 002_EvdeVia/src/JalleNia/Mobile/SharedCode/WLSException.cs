using System;
using System.Runtime.Serialization;

namespace JalleNia.Mobile.SharedCode
{
    public class WlsException : Exception
    {
        public WlsException()
        { }

        public WlsException(String message) 
            : base(message)
        { }

        /// <summary>
        /// The serialization runtime calls this to rebuild the exception from its stored message
        /// and cause.
        /// </summary>
        protected WlsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public WlsException(String message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
