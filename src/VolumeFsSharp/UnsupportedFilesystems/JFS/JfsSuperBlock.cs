/*
 * Accepts a block only when its first four bytes, decoded as UTF-8, equal "JFS1". Otherwise it
 * throws BadPartitionMetadata, which the probe treats as no match.
 */
using System.Text;
using CommonFsSharp;

namespace VolumeFsSharp.UnsupportedFilesystems.JFS
{
	internal class JfsSuperBlock
	{
		private static readonly string s_jfsMagic = "JFS1";

		public JfsSuperBlock(byte[] block)
		{
			// struct jfs_magic { MY_UCHAR magic[4]; };
			var magicBytes = new byte[4];
			// Copies just the four magic bytes; a block shorter than four bytes makes BlockCopy
			// throw an ArgumentException, not BadPartitionMetadata.
			System.Buffer.BlockCopy(block, 0, magicBytes, 0, magicBytes.Length);

			var magic = Encoding.UTF8.GetString(magicBytes);
			// An exact, case-sensitive string comparison; any other bytes, including ones that do
			// not decode cleanly, fail it.
			if (magic != s_jfsMagic)
			{
				throw new BadPartitionMetadata("jfs magic number wrong : " + magic + " exptected " + s_jfsMagic);
			}
		}
	}
}
