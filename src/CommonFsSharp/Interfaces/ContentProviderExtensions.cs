/*
 * Turns the short-read contract of IContentProvider into all-or-nothing reads that throw when
 * fewer bytes are returned than were asked for.
 */
namespace CommonFsSharp.Interfaces
{
    public static class ContentProviderExtensions
    {
        public static byte[] ReadFully(this IContentProvider content, ulong offset, uint bytesToRead)
        {
            var result = new byte[bytesToRead];
            content.ReadFully(result, 0, offset, bytesToRead);
            return result;
        }

        public static void ReadFully(this IContentProvider content, byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            ulong actualRead = content.Read(arr, startOffsetInArr, offsetInDiskInBytes, lengthBytes);
            // A short read can happen only when the content ends before offset plus length, so any
            // shortfall is reported as the end of content.
            if (actualRead < lengthBytes)
            {
                throw new FsSharpReachedEndOfContentException("Cannot read all of the content");
            }
        }
    }
}
