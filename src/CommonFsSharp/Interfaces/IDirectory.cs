using System.Collections.Generic;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Contains a listing of FS objects
    /// </summary>
    public interface IDirectory
    {
        /// <summary>
        /// Get all directory entries
        /// </summary>
        IEnumerable<IDirEntry> GetEntries();

        /// <summary>
        /// Find a directory entry by its name, which is case-insensitive
        /// </summary>
        /// <param name="name">The name of the directory entry, e.g. "System32"</param>
        /// <returns>Resolved directory entries, empty set if nothing was found</returns>
        IEnumerable<IDirEntry> GetEntries(string name);
    }
}
