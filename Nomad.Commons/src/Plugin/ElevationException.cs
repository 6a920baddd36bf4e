/*
 * Defines an exception derived from SystemException with the four usual constructors, including
 * the protected one that restores an instance during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Nomad.Commons.Plugin
{
    public class ElevationException : SystemException
    {
        public ElevationException() { }

        public ElevationException(String message) : base(message) { }

        public ElevationException(String message, Exception innerException) : base(message, innerException) { }

        protected ElevationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
