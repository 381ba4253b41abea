/*
 * Inode B+tree interior node that parses only the shared header.
 */
using XfsSharp.Metadata.Records;

namespace XfsSharp.Inode.Btree
{
    internal class BTreeInodeNode : BTreeHeader
    {
        public BTreeInodeNode(byte[] block, SuperBlock superBlock) : base(block, superBlock.SbVersion)
        {
        }
    }
}
