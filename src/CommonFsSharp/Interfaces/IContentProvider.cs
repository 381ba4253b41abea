namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Disk interface (e.g. HDD, CDROM) to read logical units, starting with LBA 0.
    /// Exists for reading only !
    /// </summary>
    public interface IContentProvider
    {
        /// <summary>
        /// Read a specified amount of bytes at a starting absolute offset
        /// within an object. Reads less data if not enough data is available respectively.
        /// </summary>
        /// <param name="offsetInDiskInBytes">The absolute offset in bytes within an object from 0.</param>
        /// <param name="lengthBytes">The amount of logical bytes to read.</param>
        /// <returns>The actual amount of bytes read.</returns>
        uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes);
    }
}
