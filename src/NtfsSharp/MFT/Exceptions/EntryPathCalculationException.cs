/*
 * Exception whose text holds the entry reference and the inner exception's message, and which is
 * chained to that inner exception so its stack stays reachable.
 */
using System;

namespace NtfsSharp.MFT.Exceptions
{
    public class EntryPathCalculationException : MftParsingException
    {
        public EntryPathCalculationException(ulong entryRef, Exception innerException) : base(GetMessage(entryRef, innerException), innerException)
        {
        }

        /// <summary>
        /// Static because it runs inside the base constructor call. innerException must not be
        /// null, since its Message is read here.
        /// </summary>
        static string GetMessage(ulong entryRef, Exception innerException)
        {
            return $"Entry path could not be calculated because one of its parents is an ivalid record." +
                   $" entry: {entryRef}," +
                   $" inner exception: {innerException.Message}";
        }
    }
}
