namespace CommonFsSharp.Interfaces
{
    public static class ContentProviderExtensions
    {
        public static byte[] ReadFully(this IContentProvider content, ulong offsetBytes, uint lengthBytes)
        {
            var result = new byte[lengthBytes];
            content.ReadFully(result, 0, offsetBytes, lengthBytes);
            return result;
        }

        public static void ReadFully(this IContentProvider content, byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            ulong actualRead = content.Read(arr, startOffsetInArr, offsetInDiskInBytes, lengthBytes);
            if (actualRead < lengthBytes)
            {
                throw new FsSharpReachedEndOfContentException("Cannot read all of the content");
            }
        }
    }
}
