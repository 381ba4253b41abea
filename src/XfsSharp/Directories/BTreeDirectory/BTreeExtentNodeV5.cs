/*
 * Interior extent B+tree node for version 5 blocks, which creates V5 children as the tree is
 * descended.
 */
using CommonFsSharp;

namespace XfsSharp.Directories.BTreeDirectory
{
    internal class BTreeExtentNodeV5 : BTreeExtentNode
    {
        public BTreeExtentNodeV5(Xfs partition, byte[] buffer) 
            : base(partition, buffer, new BTreeExtentHeaderV5(buffer))
        {
        }

        protected override IBTreeExtentNode CreateChildNode(byte[] block)
        {
            // A level-1 node points at leaves; higher levels point at further interior nodes.
            if (this.Header.Level == 1)
            {
                return new BTreeExtentLeafV5(Partition, block);
            }
            else
            {
                return new BTreeExtentNodeV5(Partition, block);
            }
        }
    }
}
