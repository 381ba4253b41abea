/*
 * Thrown when an offset lies beyond the MFT's total data size; its message reports both the offset
 * and the size in bytes.
 */
namespace NtfsSharp.MFT.Exceptions
{
    public class OffsetOutOfDataBoundsException : MftParsingException
    {
        public OffsetOutOfDataBoundsException(ulong offset, ulong totalDataSizeInBytes) : base(GetMessage(offset, totalDataSizeInBytes))
        {
        }

        /// <summary>
        /// Static so it can run inside the base constructor call.
        /// </summary>
        static string GetMessage(ulong offset, ulong totalDataSizeInBytes)
        {
            return $"Offset: {offset} is outside of the MFT total data size: {totalDataSizeInBytes} Bytes.";
        }
    }
}
