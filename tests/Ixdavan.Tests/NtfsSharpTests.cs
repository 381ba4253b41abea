using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Partition;
using Ixdavan.Infra.DataStructures;
using Ixdavan.Vba.Infra;
using NtfsSharp;
using NtfsSharp.FileParsers;
using NtfsSharp.MFT;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// One NTFS image for the NTFS tests: files written through ntfs-3g, then a change journal put in
    /// place with ntfscp.
    /// </summary>
    public sealed class NtfsImageFixture : IDisposable
    {
        public readonly FsImages Images = new FsImages();
        public readonly string Image;
        public readonly Dictionary<string, byte[]> Contents = new Dictionary<string, byte[]>();
        public readonly List<string> HardLinks = Enumerable.Range(0, 14).Select(i => $"hard-link-with-a-rather-long-name-{i:00}.bin").ToList();

        public NtfsImageFixture()
        {
            Contents["small.txt"] = System.Text.Encoding.ASCII.GetBytes("hello ntfs");
            Contents["dir1/inner.bin"] = FsImages.Bytes(20000, 1);
            Contents["sparse.bin"] = new byte[(1 << 20) + 5000];
            FsImages.Bytes(100, 2).CopyTo(Contents["sparse.bin"], 0);
            FsImages.Bytes(5000, 3).CopyTo(Contents["sparse.bin"], 1 << 20);
            Contents["linked.bin"] = FsImages.Bytes(6000, 4);
            Image = Images.Ntfs("ntfs.img", 8 << 20, Fill);

            // The journal: a zero-filled first cluster, two rows, zeros to the cluster's end, a third row.
            var journal = new byte[3 * 4096];
            UsnRow(1000, "first.txt", ReasonsEnum.FileCreate).CopyTo(journal, 4096);
            UsnRow(1080, "second.txt", ReasonsEnum.DataExtend).CopyTo(journal, 4096 + 80);
            UsnRow(8192, "third.txt", ReasonsEnum.FileDelete).CopyTo(journal, 8192);
            File.WriteAllBytes(Images.Path_("one"), new byte[1]);
            File.WriteAllBytes(Images.Path_("j"), journal);
            FsImages.Run("ntfscp", $"-f {Image} {Images.Path_("one")} /$Extend/$UsnJrnl");
            FsImages.Run("ntfscp", $"-f -N $J {Image} {Images.Path_("j")} /$Extend/$UsnJrnl");
        }

        private void Fill(string mnt)
        {
            File.WriteAllBytes(Path.Combine(mnt, "small.txt"), Contents["small.txt"]);
            FsImages.SetXattr(Path.Combine(mnt, "small.txt"), "user.alt", System.Text.Encoding.ASCII.GetBytes("alternate data"));
            Directory.CreateDirectory(Path.Combine(mnt, "dir1"));
            File.WriteAllBytes(Path.Combine(mnt, "dir1/inner.bin"), Contents["dir1/inner.bin"]);
            using (var f = File.Create(Path.Combine(mnt, "sparse.bin")))
            {
                f.Write(Contents["sparse.bin"], 0, 100);
                f.Position = 1 << 20;
                f.Write(Contents["sparse.bin"], 1 << 20, 5000);
            }
            Directory.CreateDirectory(Path.Combine(mnt, "cdir"));
            FsImages.SetXattr(Path.Combine(mnt, "cdir"), "system.ntfs_attrib_be", new byte[] { 0, 0, 0x08, 0x10 });
            File.WriteAllBytes(Path.Combine(mnt, "cdir/c.txt"), new byte[20000]);
            // A relative symlink to "x": substitute and print names, flags 1, then both names.
            var symlink = new byte[] { 0, 0, 2, 0, 2, 0, 2, 0, 1, 0, 0, 0, (byte)'x', 0, (byte)'x', 0 };
            foreach (var reparse in new[] { ("dedup.bin", 0x80000013u, new byte[8]), ("wof.bin", 0x80000017u, new byte[8]), ("symlink.bin", 0xA000000Cu, symlink) })
            {
                File.WriteAllBytes(Path.Combine(mnt, reparse.Item1), new byte[10]);
                FsImages.SetXattr(Path.Combine(mnt, reparse.Item1), "system.ntfs_reparse_data", FsImages.Reparse(reparse.Item2, reparse.Item3));
            }
            File.WriteAllBytes(Path.Combine(mnt, "linked.bin"), Contents["linked.bin"]);
            foreach (var name in HardLinks)
            {
                FsImages.Run("ln", $"{Path.Combine(mnt, "linked.bin")} {Path.Combine(mnt, name)}");
            }

            // Fill the volume with one-cluster files and free every other one, so the next file is fragmented.
            Directory.CreateDirectory(Path.Combine(mnt, "fill"));
            int count = 0;
            try
            {
                for (; ; count++)
                {
                    File.WriteAllBytes(Path.Combine(mnt, $"fill/f{count:0000}"), new byte[4096]);
                }
            }
            catch (IOException)
            {
            }
            for (int i = 0; i < count; i += 2)
            {
                File.Delete(Path.Combine(mnt, $"fill/f{i:0000}"));
            }
            Contents["frag.bin"] = FsImages.Bytes(Math.Min(300, count / 2 - 40) * 4096, 5);
            File.WriteAllBytes(Path.Combine(mnt, "frag.bin"), Contents["frag.bin"]);
        }

        private static byte[] UsnRow(long usn, string name, ReasonsEnum reason)
        {
            var row = new byte[(60 + name.Length * 2 + 7) / 8 * 8];
            BitConverter.GetBytes(row.Length).CopyTo(row, 0);
            BitConverter.GetBytes((ushort)2).CopyTo(row, 4);
            BitConverter.GetBytes(70UL | (1UL << 48)).CopyTo(row, 8);
            BitConverter.GetBytes(5UL | (5UL << 48)).CopyTo(row, 16);
            BitConverter.GetBytes(usn).CopyTo(row, 24);
            BitConverter.GetBytes(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToFileTimeUtc()).CopyTo(row, 32);
            BitConverter.GetBytes((uint)reason).CopyTo(row, 40);
            BitConverter.GetBytes((uint)FileAttributeFlags.Archive).CopyTo(row, 52);
            BitConverter.GetBytes((ushort)(name.Length * 2)).CopyTo(row, 56);
            BitConverter.GetBytes((ushort)60).CopyTo(row, 58);
            FsImages.Utf16(name).CopyTo(row, 60);
            return row;
        }

        public void Dispose() => Images.Dispose();
    }

    public class NtfsSharpTests : IClassFixture<NtfsImageFixture>
    {
        private static readonly NtfsSettings s_noJournal = new NtfsSettings { DisableJournalProcessing = true };
        private readonly NtfsImageFixture m_fixture;

        public NtfsSharpTests(NtfsImageFixture fixture)
        {
            m_fixture = fixture;
        }

        internal static Ntfs Open(FileDisk disk, NtfsSettings settings = null)
        {
            var volume = new PartitionOverRawSample(disk, disk.Size.Bytes, "raw");
            return new Ntfs(volume, disk.Size, settings ?? s_noJournal, "vol");
        }

        private static IDirEntry Find(Ntfs ntfs, string path)
        {
            var parts = path.Split('/');
            IDirectory dir = ntfs.GetRootDir();
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = dir.GetEntries(parts[i]).Single().AsDirectory();
            }
            return dir.GetEntries(parts.Last()).Single();
        }

        [Fact]
        public void ProbeOpensTheVolumeAndListsItsRoot()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            using (var zeros = new FileDisk(m_fixture.Images.Blank("zeros.img", 1 << 20)))
            {
                var probe = new NtfsFsPartitionProbe();
                Assert.False(probe.IsMatching(new PartitionOverRawSample(zeros, 1 << 20, "zeros")));
                Assert.True(probe.IsMatching(new PartitionOverRawSample(disk, disk.Size.Bytes, "raw")));

                var ntfs = Open(disk);
                var names = ntfs.GetRootDir().GetEntries().Select(e => e.Name).ToList();
                Assert.Subset(new HashSet<string>(names), new HashSet<string> { "small.txt", "dir1", "sparse.bin", "frag.bin", "linked.bin", "cdir", "fill" });
                Assert.DoesNotContain("$MFT", names);
                Assert.True(ntfs.GetRootDir().GetEntries("DIR1").Single().IsDirectory);
                Assert.Equal("fsTest", ntfs.Name);
                Assert.Equal(FsType.Ntfs, ntfs.FileSystemInfo.Type);
            }
        }

        [Theory]
        [InlineData("small.txt")]       // resident
        [InlineData("dir1/inner.bin")]  // non-resident
        [InlineData("sparse.bin")]      // a hole between two runs
        [InlineData("frag.bin")]        // many runs
        [InlineData("linked.bin")]      // names spill into an extension record through an attribute list
        public void FileContentReadsBackAsWritten(string path)
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var file = Find(Open(disk), path).AsFile();
                Assert.Equal((ulong)m_fixture.Contents[path].Length, file.SizeInBytes);
                using (var stream = file.GetDataStream())
                {
                    Assert.Equal(m_fixture.Contents[path], CommonFsSharp.Streams.StreamExtensions.ToArray(stream));
                }
                Assert.Equal(path == "sparse.bin" ? FileFlags.Sparse : FileFlags.None, file.Flags);
            }
        }

        [Fact]
        public void NamedStreamReadsAndHardLinksShareTheirContent()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var ntfs = Open(disk);
                var file = Find(ntfs, "small.txt").AsFile();
                var stream = (Stream)file.GetType().GetMethod("GetDataStream", new[] { typeof(string) }).Invoke(file, new object[] { "alt" });
                Assert.Equal("alternate data", System.Text.Encoding.ASCII.GetString(CommonFsSharp.Streams.StreamExtensions.ToArray(stream)));
                var linked = Find(ntfs, m_fixture.HardLinks.Last()).AsFile();
                Assert.Equal(m_fixture.Contents["linked.bin"], CommonFsSharp.Streams.StreamExtensions.ToArray(linked.GetDataStream()));
            }
        }

        [Fact]
        public void CompressedFileIsRefused()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var file = Find(Open(disk), "cdir/c.txt").AsFile();
                Assert.Equal(FileFlags.Compressed, file.Flags);
                Assert.False(file.IsContentAvailable);
                var ex = Assert.Throws<FileContentUnavailableException>(() => file.GetDataStream());
                Assert.Contains("Compressed", ex.Message);
            }
        }

        [Theory]
        [InlineData("dedup.bin", "IO_REPARSE_TAG_DEDUP", FileFlags.ReparsePoint)]
        [InlineData("wof.bin", "IO_REPARSE_TAG_WOF", FileFlags.IsPlaceHolder)]
        [InlineData("symlink.bin", "IO_REPARSE_TAG_SYMLINK", FileFlags.None)]
        public void ReparseTagsShowAsAttributesAndFlags(string name, string tag, FileFlags flags)
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var entry = Find(Open(disk), name);
                Assert.True(entry.IsLink);
                Assert.Equal("Reparse Tag = " + tag, entry.SpecialAttributes.Single().Value);
                var file = entry.AsFile();
                Assert.Equal(flags, file.Flags);
                Assert.False(file.IsContentAvailable);
            }
        }

        [Fact]
        public void EnumerationGivesEveryNameWithItsFullPathAndASummary()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var ntfs = Open(disk);
                var entries = new List<Fallible<IFileSystemEntry>>();
                var enumerator = ntfs.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    entries.Add(enumerator.Current);
                }

                Assert.Empty(entries.Where(e => !e.IsValid).Select(e => e.Exception.ToString()));
                var paths = entries.Select(e => e.Object.FullPath.ToString()).ToList();
                Assert.Subset(new HashSet<string>(paths), new HashSet<string>(new[] { "/small.txt", "/dir1", "/dir1/inner.bin", "/cdir/c.txt", "/fill/f0001", "/linked.bin" }
                    .Concat(m_fixture.HardLinks.Select(n => "/" + n))));
                Assert.DoesNotContain(paths, p => p.Contains("$"));
                Assert.Equal((ulong)20000, entries.Single(e => e.Object.FullPath.EntryName == "inner.bin").Object.SizeBytes);

                var summary = (MftPartitionParsingSummary)enumerator.GetType().GetMethod("GetSummary").Invoke(enumerator, null);
                Assert.Equal(entries.Count, summary.ValidEntriesCount);
                Assert.Equal("fsTest", summary.PartitionName);
                // Every in-use base record counts, the skipped system ones too; the hard links add names, not records.
                Assert.True(summary.IteratedRecordCount > entries.Count - m_fixture.HardLinks.Count, summary.ToString());
            }
        }

        [Fact]
        public void ABrokenMftRecordBecomesAFailedEntry()
        {
            string copy = m_fixture.Images.Path_("broken.img");
            File.Copy(m_fixture.Image, copy, true);
            byte[] name = FsImages.Utf16("small.txt");
            using (var f = new FileStream(copy, FileMode.Open))
            {
                var boot = new byte[512];
                f.Read(boot, 0, 512);
                long mft = BitConverter.ToInt64(boot, 48) * 4096;
                var record = new byte[1024];
                for (long at = mft + 64 * 1024; ; at += 1024)
                {
                    f.Position = at;
                    f.Read(record, 0, 1024);
                    if (Enumerable.Range(0, 1024 - name.Length).Any(i => record.Skip(i).Take(name.Length).SequenceEqual(name)))
                    {
                        // A wrong sequence number at the end of the first sector fails the fixup.
                        f.Position = at + 510;
                        f.Write(new byte[] { 0xEE, 0xEE }, 0, 2);
                        break;
                    }
                }
            }

            using (var disk = new FileDisk(copy))
            {
                var entries = Open(disk).ToList();
                var failed = entries.Single(e => !e.IsValid);
                Assert.Contains("usn differs", failed.Exception.ToString());
                Assert.Contains(entries, e => e.IsValid && e.Object.FullPath.ToString() == "/dir1/inner.bin");
                Assert.DoesNotContain(entries, e => e.IsValid && e.Object.Name == "small.txt");
            }
        }

        [Fact]
        public void UsnJournalRowsAreReadAcrossZeroGaps()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var rows = new UsnJurnlParser(Open(disk)).ToList();
                Assert.Equal(new[] { "first.txt", "second.txt", "third.txt" }, rows.Select(r => r.FileName));
                Assert.Equal(new long[] { 1000, 1080, 8192 }, rows.Select(r => r.Usn));
                Assert.Equal(ReasonsEnum.DataExtend, rows[1].Reasons);
                Assert.Equal(70UL, rows[0].FileReference.RecordNumber);
                Assert.Equal(5UL, rows[0].ParentFileReference.RecordNumber);
                Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), rows[2].TimestampUtc);
            }
        }
    }
}
