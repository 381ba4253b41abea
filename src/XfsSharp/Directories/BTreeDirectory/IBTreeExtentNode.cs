using System.Collections.Generic;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Directories.BTreeDirectory
{
    /// <summary>
    /// A block of an inode's extent-map B+tree.
    /// </summary>
    internal interface IBTreeExtentNode
    {
        /// <summary>
        /// The extents this block and the blocks under it map, in file order.
        /// </summary>
        List<Extent> GetAllExtents();
    }
}
