using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CommonFsSharp;
using CommonFsSharp.Partition;
using XfsSharp;
using XfsSharp.Directories;
using XfsSharp.Directories.BTreeDirectory;
using XfsSharp.Inode;
using XfsSharp.Inode.Btree;
using XfsSharp.Metadata.Records;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// A version 4 volume without directory file types and a version 5 one (sparse inodes, file types),
    /// both filled by mkfs.xfs from a protofile: "small" fits one block, "mid" spreads over a few
    /// extents, "big" over more extents than the inode holds (B+tree form); files' data lies between
    /// their directory blocks.
    /// </summary>
    public sealed class XfsImageFixture : IDisposable
    {
        public readonly FsImages Images = new FsImages();
        public readonly Dictionary<int, string> Image = new Dictionary<int, string>();

        public XfsImageFixture()
        {
            string data = Images.Path_("one.txt");
            File.WriteAllText(data, "data\n");
            var proto = new StringBuilder("/dev/null\n0 0\nd--755 0 0\nsmall d--755 0 0\n");
            for (int i = 0; i < 20; i++)
            {
                proto.Append($"file{i:00}_name_padding ---644 0 0 {data}\n");
            }
            foreach (var dir in new[] { Tuple.Create("mid", 60), Tuple.Create("big", 800) })
            {
                proto.Append("$\n" + dir.Item1 + " d--755 0 0\n");
                for (int i = 0; i < dir.Item2; i++)
                {
                    proto.Append($"f{i:0000}_{new string('x', 194)} ---644 0 0 {data}\n");
                }
            }
            File.WriteAllText(Images.Path_("proto"), proto + "$\n$\n");
            foreach (var version in new[] { 4, 5 })
            {
                Image[version] = Images.Blank($"xfs{version}.img", 320 << 20);
                FsImages.Run("mkfs.xfs", $"-q -f {(version == 4 ? "-m crc=0 -n ftype=0" : "")} -p {Images.Path_("proto")} {Image[version]}");
            }
        }

        public void Dispose() => Images.Dispose();
    }

    public class XfsSharpTests : IClassFixture<XfsImageFixture>
    {
        private readonly XfsImageFixture m_fixture;

        public XfsSharpTests(XfsImageFixture fixture)
        {
            m_fixture = fixture;
        }

        private static string Db(string image, params string[] commands) =>
            FsImages.Run("xfs_db", "-r " + string.Join(" ", commands.Select(c => $"-c \"{c}\"")) + " " + image);

        /// <summary>
        /// xfs_db's listing of a directory without "." and "..": offset, inode, type, hash, name length, name.
        /// </summary>
        private static List<string[]> Ls(string image, string path) =>
            Db(image, "ls " + path).Split('\n').Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(f => f.Length >= 6 && f[5] != "." && f[5] != "..").ToList();

        private static ulong InodeOf(string image, string dir) => ulong.Parse(Ls(image, "/").Single(f => f[5] == dir)[1]);

        private static Xfs Open(FileDisk disk) => new Xfs(new PartitionOverRawSample(disk, disk.Size.Bytes, "xfs"));

        [Theory]
        [InlineData(4, "small", InodeFormat.Extents)]  // block form, entries without file type
        [InlineData(5, "small", InodeFormat.Extents)]  // block form, version 5 header, file types
        [InlineData(4, "mid", InodeFormat.Extents)]    // data blocks of a leaf directory over several extents
        [InlineData(5, "mid", InodeFormat.Extents)]
        [InlineData(4, "big", InodeFormat.Btree)]      // extent map in a B+tree of BMAP leaves
        [InlineData(5, "big", InodeFormat.Btree)]      // ... of BMA3 leaves
        public void DirectoryListsAsXfsDbListsIt(int version, string dir, InodeFormat format)
        {
            string image = m_fixture.Image[version];
            using (var disk = new FileDisk(image))
            {
                var xfs = Open(disk);
                ulong inode = InodeOf(image, dir);
                var expected = Ls(image, "/" + dir);

                var entries = xfs.ReadDirectory(inode).Cast<XfsDirEntry>().ToList();

                Assert.Equal((uint)version, xfs.SuperBlock.SbVersion);
                Assert.Equal(format, xfs.GetInode(inode).Format);
                Assert.Equal(expected.Select(f => f[5]), entries.Select(e => e.Name));
                Assert.Equal(expected.Select(f => ulong.Parse(f[1])), entries.Select(e => e.InodeNumber));
                Assert.All(entries, e => Assert.True(e.IsFile && !e.IsDirectory && !e.IsLink));
            }
        }

        [Theory]
        [InlineData(4)]
        [InlineData(5)]
        public void InodeBTreeLeafRecordsMatchTheAgi(int version)
        {
            string image = m_fixture.Image[version];
            using (var disk = new FileDisk(image))
            {
                var xfs = Open(disk);
                var sb = xfs.SuperBlock;
                ulong ag = InodeOf(image, "big") >> (sb.AgBlockLog + sb.InodesPerBlockLog);
                ulong root = ulong.Parse(Db(image, $"agi {ag}", "p root").Split('=')[1]);
                // "n:[startino,(holemask,count,)freecount,free]"
                var expected = Db(image, $"agi {ag}", "addr root", "p recs").Split('\n').Where(l => l.Contains(":["))
                    .Select(l => l.Substring(l.IndexOf('[') + 1).TrimEnd(' ', ']').Split(',')).ToList();
                byte[] block = xfs.ReadBlocks((ag << sb.AgBlockLog) | root, 1);

                var leaf = new BTreeInodeLeaf(block, sb);

                var records = (BTreeInodeRecordStruct[])typeof(BTreeInodeLeaf).GetField("Records", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(leaf);
                Assert.True(records.Length > 10);
                Assert.All(records, r => Assert.IsType(version == 5 ? typeof(BTreeInodeSparseRecord) : typeof(BTreeInodeRecord), r));
                Assert.Equal(expected.Select(f => uint.Parse(f[0])), records.Select(r => r.StartInode));
                Assert.Equal(expected.Select(f => Convert.ToUInt64(f.Last(), 16)),
                    records.Select(r => Enumerable.Range(0, 64).Where(i => r.Free[i]).Aggregate(0UL, (mask, i) => mask | (1UL << i))));
                // the other version's header is no inode B+tree block to the reader
                Assert.Throws<BadPartitionMetadata>(() => new BTreeHeader(block, version == 5 ? 4u : 5u));
            }
        }
        [Theory]
        [InlineData(4)]
        [InlineData(5)]
        public void AnExtentMapNodeReachesItsLeaves(int version)
        {
            // mkfs.xfs -p stops at a root over leaves, so the test writes the interior block itself:
            // magic, level 1, one record; key 0 and the pointer to the volume's leaf of "big".
            string image = m_fixture.Image[version];
            using (var disk = new FileDisk(image))
            {
                var xfs = Open(disk);
                var inode = xfs.GetInode(InodeOf(image, "big"));
                ulong leaf = ulong.Parse(Db(image, "path /big", $"p {(version == 5 ? "u3" : "u")}.bmbt.ptrs").Split('=')[1]);
                int header = version == 5 ? 72 : 24, maxRecords = (4096 - header) / 16;
                var node = new byte[4096];
                Encoding.ASCII.GetBytes(version == 5 ? "BMA3" : "BMAP").CopyTo(node, 0);
                node[5] = 1;
                node[7] = 1;
                BitConverter.GetBytes(leaf).Reverse().ToArray().CopyTo(node, header + maxRecords * 8);

                IBTreeExtentNode reader = version == 5 ? new BTreeExtentNodeV5(xfs, node) : new BTreeExtentNode(xfs, node);

                Assert.Equal(new BTreeExtentRoot(inode).GetAllExtents().Select(e => e.StartBlock), reader.GetAllExtents().Select(e => e.StartBlock));
                Assert.Equal(48, reader.GetAllExtents().Count);
                // the other version's magic is refused
                Assert.Throws<BadPartitionMetadata>(() => version == 5 ? new BTreeExtentNode(xfs, node) : new BTreeExtentNodeV5(xfs, node));
            }
        }
    }
}
