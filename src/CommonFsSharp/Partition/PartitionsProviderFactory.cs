/*
 * Picks the partition scheme for a disk by trying the MBR parser first, then the GPT parser, and
 * otherwise returning an EmptyPartitionProvider. A protective MBR makes the MBR parser decline, so
 * GPT disks reach the second branch.
 */
using CommonFsSharp.Interfaces;

namespace CommonFsSharp.Partition
{
    public class PartitionsProviderFactory : IPartitionsProviderFactory
    {
        public IPartitionsProvider Create(IDiskContentProvider disk)
        {
            if (MbrPartitionsProvider.TryParse(disk, out var mbrParser))
            {
                return mbrParser;
            }
            else if (GptPartitionsProvider.TryParse(disk, out var gptParser))
            {
                return gptParser;
            }

            return new EmptyPartitionProvider();
        }
    }
}
