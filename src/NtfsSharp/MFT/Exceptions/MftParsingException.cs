/*
 * Common base of the MFT parsing exceptions, so a catch on it also catches each derived type.
 */
using System;

namespace NtfsSharp.MFT.Exceptions
{
    public class MftParsingException : Exception
    {
        public MftParsingException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public MftParsingException(string message) : base(message)
        {
        }
    }
}
