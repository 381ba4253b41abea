/*
 * A version 5 extent B+tree leaf: the base leaf parsed with the longer V5 header.
 */
using CommonFsSharp;

namespace XfsSharp.Directories.BTreeDirectory
{
    internal class BTreeExtentLeafV5 : BTreeExtentLeaf
    {
        public BTreeExtentLeafV5(Xfs partition, byte[] buffer) 
            : base(partition, buffer, new BTreeExtentHeaderV5(buffer))
        {
        }
    }
}
