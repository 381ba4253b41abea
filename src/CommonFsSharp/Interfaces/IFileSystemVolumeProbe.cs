namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Call IsMatching first, because Construct expects a match. The id passed to Construct is the
    /// one the file system uses.
    /// </summary>
    public interface IFileSystemVolumeProbe
    {
        /// <summary>
        /// Test if this probe can operate on this provider
        /// </summary>
        /// <param name="contentProvider"></param>
        /// <returns></returns>
        bool IsMatching(IVolume contentProvider);

        /// <summary>
        /// Used to create the actual volume, if <see cref="IsMatching"/> returned true.
        /// </summary>
        /// <param name="fsVolume"></param>
        /// <param name="id">The Id to use for the filesystem</param>
        /// <returns></returns>
        IFileSystem Construct(IVolume fsVolume, string id);
    }
}
