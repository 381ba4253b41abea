/*
 * Parses an inode B+tree leaf block into fixed 16-byte records, after checking the level and that
 * all records fit in the block.
 */
using XfsSharp.Metadata.Records;

namespace XfsSharp.Inode.Btree
{
    internal class BTreeInodeLeaf : BTreeHeader
    {
        private readonly BTreeInodeRecordStruct[] Records;
        public BTreeInodeLeaf(byte[] block, SuperBlock superBlock) : base(block, superBlock.SbVersion)
        {
            if (this.m_level != 0)
            {
                throw new CommonFsSharp.BadPartitionMetadata("invalid B+tree level - expected 1");
            }
            // Version 5 blocks carry a longer header, so records start at byte 56 instead of 16.
            int recordOffset = (superBlock.SbVersion >= 5U) ? 56 : 16;
            // The sum is computed as long; for example, 100 records on version 5 need 56 + 1600 =
            // 1656 bytes.
            if (recordOffset + this.m_numberOfRecords * 16L > block.Length)
            {
                throw new CommonFsSharp.BadPartitionMetadata("invalid B+tree record count - records exceed block size");
            }
            this.Records = new BTreeInodeRecordStruct[this.m_numberOfRecords];
            for (int i = 0; i < this.m_numberOfRecords; i++)
            {
                // The superblock's sparse flag decides the record layout for every record in the
                // block.
                if (superBlock.IsSparse)
                {
                    this.Records[i] = new BTreeInodeSparseRecord(block, recordOffset);
                }
                else
                {
                    this.Records[i] = new BTreeInodeRecord(block, recordOffset);
                }
                recordOffset += 16;
            }
        }
    }
}
