/*
 * Lists the entries of a directory whose inode holds its extent map as a B+tree, by gathering
 * every extent from that tree and handing them to the base extent-based reader.
 */
using System.Collections.Generic;
using System.Diagnostics;
using CommonFsSharp.Interfaces;
using XfsSharp.Inode;
using XfsSharp.Inode.Btree;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Directories.BTreeDirectory
{
    internal class BTreeDirectoryEntryReader : DirEntryReader
    {
        public BTreeDirectoryEntryReader(XfsSharp.Inode.XfsInode inode) : base(inode)
        {
            // Only a debug check; release builds do not reject an inode of another format.
            Debug.Assert(inode.Format == XfsSharp.Inode.InodeFormat.Btree);
        }
        
        public override IEnumerable<IDirEntry> ReadEntries()
        {
            var extentMap = new BTreeExtentRoot(m_inode);
            List<Extent> extents = extentMap.GetAllExtents();
            return ReadEntries(extents);
        }
    }
}
