using System.Text;
using CommonFsSharp.Util;

namespace XfsSharp.Directories.BlockDirectory
{
    /// <summary>
    /// A directory data entry: inode number 8 bytes, name length 1, the name, the file type byte where
    /// the volume keeps file types, and a 2-byte tag, padded to 8 bytes.
    /// </summary>
    public class BlockDirectoryEntry
    {
        public ulong InodeNumber { get; }
        public string Name { get; }
        public byte FileType { get; }
        public int Length { get; }

        public BlockDirectoryEntry(byte[] block, int offset, bool hasFileType)
        {
            InodeNumber = BigEndian.ToUInt64(block, (uint)offset);
            var nameLength = block[offset + 8];
            Name = Encoding.UTF8.GetString(block, offset + 9, nameLength);
            FileType = hasFileType ? block[offset + 9 + nameLength] : (byte)0;
            Length = (9 + nameLength + (hasFileType ? 1 : 0) + 2 + 7) & ~7;
        }
    }
}
