/*
 * Exception for invalid metadata, with an optional message and inner exception. The protected
 * constructor lets the base Exception rebuild its state from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace NtfsSharp
{
    [Serializable]
    internal class InvalidMetadataException : Exception
    {
        public InvalidMetadataException()
        {
        }

        public InvalidMetadataException(string message) : base(message)
        {
        }

        public InvalidMetadataException(string message, Exception inner) : base(message, inner)
        {
        }

        protected InvalidMetadataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
