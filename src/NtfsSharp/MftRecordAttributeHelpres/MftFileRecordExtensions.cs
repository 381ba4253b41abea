using System.Linq;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    internal static class MftFileRecordExtensions
    {
        /// <summary>
        /// The file name attribute with the longest name (the long name rather than the DOS one);
        /// null when the record has none.
        /// </summary>
        public static FileNameAttribute GetLongestFileNameAttribute(this IMftFileRecord record)
        {
            return record.GetAttributes(MftRecordAttribute.AttibuteType.FileName)
                .Select(attribute => attribute.CastToFileName())
                .OrderByDescending(fileName => fileName.FileName.Length)
                .FirstOrDefault();
        }
    }
}
