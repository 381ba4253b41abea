/*
 * Thrown for a record that falls outside the regular entries; its message holds the file reference
 * and the partition name, and it has no inner exception.
 */
namespace NtfsSharp.MFT.Exceptions
{
    public class IrregularMftRecordException : MftParsingException
    {
        public IrregularMftRecordException(ulong fileRef, string partitionName) : base(GetMessage(fileRef, partitionName))
        {
        }

        /// <summary>
        /// Static so it can run inside the base constructor call.
        /// </summary>
        static string GetMessage(ulong fileRef, string partitionName)
        {
            return $"This record is not of a regular entry and should not be parsed. File reference: {fileRef} VolumePartition: {partitionName}";
        }
    }
}
