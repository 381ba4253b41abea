/*
 * Builds one NTFS image through ntfs-3g and checks the NtfsSharp reader against it: probing, file
 * contents across resident, sparse, fragmented and extension-record layouts, named streams, hard
 * links, compressed and reparse-point files, MFT enumeration, the USN journal and $LogFile replay.
 * NtfsImageFixture creates the image once for the test class and keeps the expected bytes of each
 * file in Contents, which the tests compare with what the reader returns. Tests that damage the
 * image or need a journal first copy it, patch raw bytes located with FindRecord, and put a
 * hand-built $LogFile in place through LogRecord, WriteLogFile and Protect. Open switches journal
 * processing off unless settings are passed, since the fixture's own $LogFile is refused
 * otherwise.
 */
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
using NtfsSharp.Journal;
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
        /// <summary>
        /// Creates the image and the side files named through Path_; disposing the fixture disposes
        /// it.
        /// </summary>
        public readonly FsImages Images = new FsImages();
        public readonly string Image;
        /// <summary>
        /// Keyed by the path from the root with '/' separators, the form Find takes; the sparse
        /// files hold zeros where their holes are.
        /// </summary>
        public readonly Dictionary<string, byte[]> Contents = new Dictionary<string, byte[]>();
        /// <summary>
        /// Fourteen long names, so that one record cannot hold all the names of linked.bin.
        /// </summary>
        public readonly List<string> HardLinks = Enumerable.Range(0, 14).Select(i => $"hard-link-with-a-rather-long-name-{i:00}.bin").ToList();

        public NtfsImageFixture()
        {
            Contents["small.txt"] = System.Text.Encoding.ASCII.GetBytes("hello ntfs");
            Contents["dir1/inner.bin"] = FsImages.Bytes(20000, 1);
            // 1 MiB plus 5000 bytes of zeros; only the first 100 bytes and the 5000 bytes at 1 MiB
            // are filled, and Fill writes only those two ranges, so the space between them is
            // never written.
            Contents["sparse.bin"] = new byte[(1 << 20) + 5000];
            FsImages.Bytes(100, 2).CopyTo(Contents["sparse.bin"], 0);
            FsImages.Bytes(5000, 3).CopyTo(Contents["sparse.bin"], 1 << 20);
            Contents["linked.bin"] = FsImages.Bytes(6000, 4);
            try
            {
                // An 8 MiB image; Fill runs with the mount point of the volume.
                Image = Images.Ntfs("ntfs.img", 8 << 20, Fill);
            }
            catch
            {
                // Without this, a failed image build would leave the files made so far behind; the
                // exception still propagates.
                Images.Dispose();
                throw;
            }

            // The journal: a zero-filled first cluster, two rows, zeros to the cluster's end, a third row.
            var journal = new byte[3 * 4096];
            // Each row is 80 bytes here: "first.txt" gives 60 + 18 = 78, rounded up to 80, so the
            // second row follows at 4096 + 80 and ends at 4096 + 160, and zeros fill the rest of
            // that cluster up to 8192.
            UsnRow(1000, "first.txt", ReasonsEnum.FileCreate).CopyTo(journal, 4096);
            UsnRow(1080, "second.txt", ReasonsEnum.DataExtend).CopyTo(journal, 4096 + 80);
            UsnRow(8192, "third.txt", ReasonsEnum.FileDelete).CopyTo(journal, 8192);
            // A one-byte file is copied to $UsnJrnl first; the second ntfscp call then writes the
            // journal bytes into its attribute named $J through -N.
            File.WriteAllBytes(Images.Path_("one"), new byte[1]);
            File.WriteAllBytes(Images.Path_("j"), journal);
            FsImages.Run("ntfscp", $"-f {Image} {Images.Path_("one")} /$Extend/$UsnJrnl");
            FsImages.Run("ntfscp", $"-f -N $J {Image} {Images.Path_("j")} /$Extend/$UsnJrnl");
        }

        /// <summary>
        /// Populates the mounted volume; each layout here is one that a test reads back from the
        /// finished image.
        /// </summary>
        private void Fill(string mnt)
        {
            File.WriteAllBytes(Path.Combine(mnt, "small.txt"), Contents["small.txt"]);
            File.WriteAllBytes(Path.Combine(mnt, "undo.txt"), System.Text.Encoding.ASCII.GetBytes("new text!!"));
            // The user.alt attribute becomes the named stream "alt", which the tests open on
            // small.txt.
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
            // Marks cdir through ntfs-3g's attribute xattr; c.txt, created inside it next, is the
            // file the tests expect to be flagged compressed.
            FsImages.SetXattr(Path.Combine(mnt, "cdir"), "system.ntfs_attrib_be", new byte[] { 0, 0, 0x08, 0x10 });
            File.WriteAllBytes(Path.Combine(mnt, "cdir/c.txt"), new byte[20000]);
            // A relative symlink to "x": substitute and print names, flags 1, then both names.
            var symlink = new byte[] { 0, 0, 2, 0, 2, 0, 2, 0, 1, 0, 0, 0, (byte)'x', 0, (byte)'x', 0 };
            // Each tuple is a file name, a reparse tag and the tag's data; the tests expect these
            // three tags to be reported as IO_REPARSE_TAG_DEDUP, IO_REPARSE_TAG_WOF and
            // IO_REPARSE_TAG_SYMLINK.
            foreach (var reparse in new[] { ("dedup.bin", 0x80000013u, new byte[8]), ("wof.bin", 0x80000017u, new byte[8]), ("symlink.bin", 0xA000000Cu, symlink) })
            {
                File.WriteAllBytes(Path.Combine(mnt, reparse.Item1), new byte[10]);
                FsImages.SetXattr(Path.Combine(mnt, reparse.Item1), "system.ntfs_reparse_data", FsImages.Reparse(reparse.Item2, reparse.Item3));
            }
            File.WriteAllBytes(Path.Combine(mnt, "linked.bin"), Contents["linked.bin"]);
            foreach (var name in HardLinks)
            {
                // Each ln adds a name to linked.bin's record, so all fifteen names share one
                // record and one content.
                FsImages.Run("ln", $"{Path.Combine(mnt, "linked.bin")} {Path.Combine(mnt, name)}");
            }

            // Fill the volume with one-cluster files and free every other one, so the next file is fragmented.
            Directory.CreateDirectory(Path.Combine(mnt, "fill"));
            // Ends as the number of files written before the volume ran out of space and
            // WriteAllBytes threw.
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
            // Deleting the even-numbered files frees single clusters that alternate with clusters
            // still in use.
            for (int i = 0; i < count; i += 2)
            {
                File.Delete(Path.Combine(mnt, $"fill/f{i:0000}"));
            }
            // At most 300 clusters and 40 fewer than the clusters freed; for count 1000 this is
            // min(300, 460) * 4096 = 1228800 bytes, which can only be placed in many separate
            // runs.
            Contents["frag.bin"] = FsImages.Bytes(Math.Min(300, count / 2 - 40) * 4096, 5);
            File.WriteAllBytes(Path.Combine(mnt, "frag.bin"), Contents["frag.bin"]);

            // One-cluster runs between one-cluster holes: the runs spill into an extension record, holes and all.
            Contents["holes.bin"] = FsImages.Bytes(299 * 4096, 6);
            // Cluster 298, the last, is even and gets written, so the file ends at 299 * 4096
            // bytes, matching Contents without setting a length.
            using (var f = File.Create(Path.Combine(mnt, "holes.bin")))
            {
                for (int i = 0; i < 299; i++)
                {
                    // Odd clusters are skipped by seeking past them, which leaves holes; their
                    // expected bytes are cleared to zero in Contents.
                    if (i % 2 == 1)
                    {
                        Array.Clear(Contents["holes.bin"], i * 4096, 4096);
                        continue;
                    }
                    f.Position = i * 4096;
                    f.Write(Contents["holes.bin"], i * 4096, 4096);
                }
            }
        }

        /// <summary>
        /// Builds one version 2 USN record: length at 0, version at 4, file and parent references
        /// at 8 and 16, USN at 24, time stamp at 32, reasons at 40, attributes at 52, name length
        /// and offset at 56 and 58, then the UTF-16 name at 60.
        /// </summary>
        private static byte[] UsnRow(long usn, string name, ReasonsEnum reason)
        {
            // The length is rounded up to a multiple of 8: a nine-character name gives (60 + 18 +
            // 7) / 8 * 8 = 80.
            var row = new byte[(60 + name.Length * 2 + 7) / 8 * 8];
            BitConverter.GetBytes(row.Length).CopyTo(row, 0);
            BitConverter.GetBytes((ushort)2).CopyTo(row, 4);
            // Record number 70 sits in the low 48 bits and sequence number 1 above them; the
            // parent is record 5 with sequence 5, the numbers the journal test reads back.
            BitConverter.GetBytes(70UL | (1UL << 48)).CopyTo(row, 8);
            BitConverter.GetBytes(5UL | (5UL << 48)).CopyTo(row, 16);
            BitConverter.GetBytes(usn).CopyTo(row, 24);
            // Stored as a FILETIME, which the parser must turn back into the same UTC time.
            BitConverter.GetBytes(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToFileTimeUtc()).CopyTo(row, 32);
            BitConverter.GetBytes((uint)reason).CopyTo(row, 40);
            // The bytes at 44 and 48 stay zero.
            BitConverter.GetBytes((uint)FileAttributeFlags.Archive).CopyTo(row, 52);
            BitConverter.GetBytes((ushort)(name.Length * 2)).CopyTo(row, 56);
            BitConverter.GetBytes((ushort)60).CopyTo(row, 58);
            FsImages.Utf16(name).CopyTo(row, 60);
            return row;
        }

        /// <summary>
        /// Disposing the images removes the image shared by every test of the class.
        /// </summary>
        public void Dispose() => Images.Dispose();
    }

    /// <summary>
    /// Tests in the xUnit collection named Tweaks never run in parallel with each other, which
    /// matters because one test changes tweaks through TweaksCollection.
    /// </summary>
    [Collection("Tweaks")]
    public class NtfsSharpTests : IClassFixture<NtfsImageFixture>
    {
        /// <summary>
        /// The default for Open; the fixture image's $LogFile fails journal processing, as the
        /// probe test shows.
        /// </summary>
        private static readonly NtfsSettings s_noJournal = new NtfsSettings { DisableJournalProcessing = true };
        private readonly NtfsImageFixture m_fixture;

        public NtfsSharpTests(NtfsImageFixture fixture)
        {
            m_fixture = fixture;
        }

        /// <summary>
        /// Treats the whole image file as one partition named "raw" and opens it as the volume with
        /// id "vol".
        /// </summary>
        internal static Ntfs Open(FileDisk disk, NtfsSettings settings = null)
        {
            var volume = new PartitionOverRawSample(disk, disk.Size.Bytes, "raw");
            return new Ntfs(volume, disk.Size, settings ?? s_noJournal, "vol");
        }

        /// <summary>
        /// Walks the directories named by all but the last part; Single throws unless each name
        /// matches exactly one entry.
        /// </summary>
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

        /// <summary>
        /// Image offset of the first user MFT record holding the name (the MFT of a fresh image is contiguous).
        /// </summary>
        internal static long FindRecord(FileStream f, string fileName)
        {
            byte[] name = FsImages.Utf16(fileName);
            var boot = new byte[512];
            f.Position = 0;
            f.Read(boot, 0, 512);
            var record = new byte[1024];
            // The boot sector holds the MFT's first cluster at offset 48; with 4096-byte clusters
            // and 1024-byte records, adding 64 KiB skips the first 64 records.
            for (long at = BitConverter.ToInt64(boot, 48) * 4096 + 64 * 1024; ; at += 1024)
            {
                f.Position = at;
                // When no record holds the name, the read at the end of the image comes back short
                // and this assert ends the search.
                Assert.Equal(1024, f.Read(record, 0, 1024));
                // Looks for the UTF-16 bytes of the name at every offset of the record, so the
                // first record carrying the name anywhere is returned.
                if (Enumerable.Range(0, 1024 - name.Length).Any(i => record.Skip(i).Take(name.Length).SequenceEqual(name)))
                {
                    return at;
                }
            }
        }

        [Fact]
        public void ProbeOpensTheVolumeAndListsItsRoot()
        {
            // A 1 MiB image of zeros serves as the volume the probe must reject.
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
                // Looking up "DIR1" finds dir1, so lookups by name ignore case.
                Assert.True(ntfs.GetRootDir().GetEntries("DIR1").Single().IsDirectory);
                // Name comes from the volume, not from the "vol" id that Open passes.
                Assert.Equal("fsTest", ntfs.Name);
                Assert.Equal(FsType.Ntfs, ntfs.FileSystemInfo.Type);
            }
        }

        /// <summary>
        /// Construct reads the journal by default, so the fixture's $LogFile makes it throw; the
        /// t_disableJournalProcessing tweak lets it open the same volume.
        /// </summary>
        [Fact]
        public void ProbeConstructRefusesAnEmptyJournalUnlessTheTweakSwitchesItOff()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var volume = new PartitionOverRawSample(disk, disk.Size.Bytes, "raw");
                var ex = Assert.ThrowsAny<Exception>(() => new NtfsFsPartitionProbe().Construct(volume, "vol"));
                Assert.Contains("no good restart page", ex.Message);
                TweaksCollection.WithTweaks("t_disableJournalProcessing=1\n", () =>
                {
                    var fs = new NtfsFsPartitionProbe().Construct(volume, "vol");
                    Assert.Equal("vol", fs.Id);
                    Assert.Contains(fs.GetRootDir().GetEntries(), e => e.Name == "small.txt");
                });
            }
        }

        [Theory]
        [InlineData("small.txt")]       // resident
        [InlineData("sparse.bin")]      // a hole between two runs
        [InlineData("frag.bin")]        // many runs
        [InlineData("linked.bin")]      // names spill into an extension record through an attribute list
        [InlineData("holes.bin")]       // holes in the runs of an extension record
        public void FileContentReadsBackAsWritten(string path)
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                // Find walks subdirectories, so "dir1/inner.bin" and the root files go through one
                // path.
                var file = Find(Open(disk), path).AsFile();
                Assert.Equal((ulong)m_fixture.Contents[path].Length, file.SizeInBytes);
                using (var stream = file.GetDataStream())
                {
                    Assert.Equal(m_fixture.Contents[path], CommonFsSharp.Streams.StreamExtensions.ToArray(stream));
                }
                // Only the two files with holes carry the sparse flag; the fragmented and resident
                // files carry none.
                Assert.Equal(path == "sparse.bin" || path == "holes.bin" ? FileFlags.Sparse : FileFlags.None, file.Flags);
            }
        }

        [Fact]
        public void NamedStreamReadsAndHardLinksShareTheirContent()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                var ntfs = Open(disk);
                var file = Find(ntfs, "small.txt").AsFile();
                // The overload that takes a stream name is reached by reflection on the runtime
                // type of the file.
                var stream = (Stream)file.GetType().GetMethod("GetDataStream", new[] { typeof(string) }).Invoke(file, new object[] { "alt" });
                Assert.Equal("alternate data", System.Text.Encoding.ASCII.GetString(CommonFsSharp.Streams.StreamExtensions.ToArray(stream)));
                // The last hard link reads the whole content of linked.bin, through a name that
                // lives outside the base record.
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
                // The flag alone makes the content unavailable, and asking for the stream throws
                // instead of returning compressed bytes.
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
                // Every file here has a reparse tag, so each entry is a link with one special
                // attribute naming the tag, and none has readable content.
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
                // MoveNext and Current are used instead of foreach so that the enumerator object
                // stays at hand for GetSummary afterwards.
                var enumerator = ntfs.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    entries.Add(enumerator.Current);
                }

                // Lists the exceptions of any failed entries, so a failure shows them in the
                // assertion message.
                Assert.Empty(entries.Where(e => !e.IsValid).Select(e => e.Exception.ToString()));
                var paths = entries.Select(e => e.Object.FullPath.ToString()).ToList();
                Assert.Subset(new HashSet<string>(paths), new HashSet<string>(new[] { "/small.txt", "/dir1", "/dir1/inner.bin", "/cdir/c.txt", "/fill/f0001", "/linked.bin" }
                    .Concat(m_fixture.HardLinks.Select(n => "/" + n))));
                // No system file, which all have names starting with "$", is listed.
                Assert.DoesNotContain(paths, p => p.Contains("$"));
                Assert.Equal((ulong)20000, entries.Single(e => e.Object.FullPath.EntryName == "inner.bin").Object.SizeBytes);

                // GetSummary is reached by reflection on the enumerator's runtime type.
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
            // Damage goes to a copy, so the shared image stays intact for the other tests.
            string copy = m_fixture.Images.Path_("broken.img");
            File.Copy(m_fixture.Image, copy, true);
            using (var f = new FileStream(copy, FileMode.Open))
            {
                // A wrong sequence number at the end of the record's first sector fails the fixup.
                f.Position = FindRecord(f, "small.txt") + 510;
                // 0xEE 0xEE differs from the number the record's update sequence array holds for
                // this sector.
                f.Write(new byte[] { 0xEE, 0xEE }, 0, 2);
            }

            using (var disk = new FileDisk(copy))
            {
                // Enumerating the volume itself gives entries one by one, so one bad record fails
                // alone.
                var entries = Open(disk).ToList();
                var failed = entries.Single(e => !e.IsValid);
                Assert.Contains("usn differs", failed.Exception.ToString());
                Assert.Contains(entries, e => e.IsValid && e.Object.FullPath.ToString() == "/dir1/inner.bin");
                // The failed record's name never appears as a valid entry, while inner.bin in dir1
                // still does.
                Assert.DoesNotContain(entries, e => e.IsValid && e.Object.Name == "small.txt");
            }
        }

        [Fact]
        public void UsnJournalRowsAreReadAcrossZeroGaps()
        {
            using (var disk = new FileDisk(m_fixture.Image))
            {
                // The parser reads $J, which starts with a cluster of zeros and has zeros between
                // the second and third rows.
                var rows = new UsnJurnlParser(Open(disk)).ToList();
                Assert.Equal(new[] { "first.txt", "second.txt", "third.txt" }, rows.Select(r => r.FileName));
                // The USNs are the values written by UsnRow, not offsets in $J.
                Assert.Equal(new long[] { 1000, 1080, 8192 }, rows.Select(r => r.Usn));
                Assert.Equal(ReasonsEnum.DataExtend, rows[1].Reasons);
                Assert.Equal(70UL, rows[0].FileReference.RecordNumber);
                Assert.Equal(5UL, rows[0].ParentFileReference.RecordNumber);
                Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), rows[2].TimestampUtc);
            }
        }

        [Fact]
        public void JournalIsReadAndReplayedRedoingTheCommittedAndUndoingTheOpenTransaction()
        {
            string copy = m_fixture.Images.Path_("journal.img");
            File.Copy(m_fixture.Image, copy, true);
            var records = new Dictionary<string, byte[]>();
            var offsets = new Dictionary<string, long>();
            using (var f = new FileStream(copy, FileMode.Open))
            {
                // Reads the MFT record of each file as it is before the journal is written, for
                // the offsets and attribute positions of the log records.
                foreach (var name in new[] { "small.txt", "undo.txt" })
                {
                    offsets[name] = FindRecord(f, name);
                    records[name] = new byte[1024];
                    f.Position = offsets[name];
                    f.Read(records[name], 0, 1024);
                }
            }

            // Page 4 of the $LogFile holds an update of small.txt, its ForgetTransaction, and an update of undo.txt left open.
            var page = new byte[4096];
            var lsns = new List<ulong>();
            int at = 0x40;
            // Transaction 1 changes small.txt from "hello ntfs" to "HELLO NTFS" and is then ended
            // by ForgetTransaction; each next record starts at the 8-aligned end of the previous
            // one.
            at = Align8(at + LogRecord(page, at, lsns, 1, LogOperationTypes.UpdateResidentValue, offsets["small.txt"], records["small.txt"], "HELLO NTFS", "hello ntfs"));
            at = Align8(at + LogRecord(page, at, lsns, 1, LogOperationTypes.ForgetTransaction, 0, null, null, null));
            // Transaction 2 has no ForgetTransaction, so it stays open and its undo bytes "old
            // text!!" are the ones that apply.
            LogRecord(page, at, lsns, 2, LogOperationTypes.UpdateResidentValue, offsets["undo.txt"], records["undo.txt"], "new text!!", "old text!!");
            WriteLogFile(copy, page, lsns);

            using (var f = new FileStream(copy, FileMode.Open))
            {
                // small.txt's record is older than the journal (redo applies); undo.txt's is newer (undo applies).
                f.Position = offsets["small.txt"] + 8;
                f.Write(BitConverter.GetBytes(0UL), 0, 8);
                f.Position = offsets["undo.txt"] + 8;
                f.Write(BitConverter.GetBytes(lsns[2] + 1), 0, 8);
            }

            using (var disk = new FileDisk(copy))
            {
                // With journal processing off, the image still shows the text written by ntfs-3g.
                Assert.Equal("hello ntfs", ReadText(Open(disk), "small.txt"));
                var ntfs = Open(disk, new NtfsSettings());
                Assert.Equal("HELLO NTFS", ReadText(ntfs, "small.txt"));
                Assert.Equal("old text!!", ReadText(ntfs, "undo.txt"));

                // The parsed $LogFile must show the restart values and the three records exactly
                // as WriteLogFile and LogRecord put them.
                var logFile = ntfs.GetLogFile();
                Assert.Equal(4096u, logFile.RestartHeader.LogPageSizeBytes);
                Assert.Equal(lsns[0], logFile.RestartHeader.ClientOldestSln.RawLsn);
                Assert.Equal(lsns[2], logFile.Pages[4].LastLsn.RawLsn);
                Assert.Equal(lsns, logFile.LogRecords.Select(r => r.Lsn.RawLsn).ToList());
                Assert.Equal(new ushort[] { 1, 1, 2 }, logFile.LogRecords.Select(r => r.TransactionID));
                // Transactions come in the order of their first record; transaction 1 counts as
                // committed and holds only its update.
                var transactions = logFile.ToList();
                Assert.Equal(new[] { true, false }, transactions.Select(t => t.IsCommitted));
                Assert.Equal("HELLO NTFS", System.Text.Encoding.ASCII.GetString(transactions[0].Single().GetRedoData()));
                Assert.Equal("old text!!", System.Text.Encoding.ASCII.GetString(transactions[1].Single().GetUndoData()));
            }
        }

        [Theory]
        [InlineData(LogOperationTypes.UpdateResidentValue)]          // the value shrinks by 7 bytes, its attribute by 8
        [InlineData(LogOperationTypes.WriteEndofFileRecordSegment)]  // the record's end is written without the named stream
        public void RedoThatShrinksARecordLeavesItWhole(LogOperationTypes op)
        {
            string copy = m_fixture.Images.Path_($"shrink-{op}.img");
            // The copy is made before the record is read, so the offset is valid in both images.
            var (offset, record) = CopyWithRecord(copy, "small.txt");
            var page = new byte[4096];
            var lsns = new List<ulong>();
            int at = 0x40;
            if (op == LogOperationTypes.UpdateResidentValue)
            {
                at += LogRecord(page, at, lsns, 1, op, offset, record, "hi!", "hello ntfs");
            }
            else
            {
                // The unnamed $DATA attribute, with a new value, takes the place of itself and the stream "alt" after it.
                int data = Attribute(record, 0x80);
                int alt = data + BitConverter.ToUInt16(record, data + 4);
                var redo = record.Skip(data).Take(alt - data).ToArray();
                // The resident value offset sits at data + 0x14; the ten bytes there are replaced
                // with "HELLO NTFS".
                System.Text.Encoding.ASCII.GetBytes("HELLO NTFS").CopyTo(redo, BitConverter.ToUInt16(record, data + 0x14));
                // The undo bytes cover the $DATA attribute and the attribute after it, up to alt
                // plus its own length.
                var undo = record.Skip(data).Take(alt + BitConverter.ToUInt16(record, alt + 4) - data).ToArray();
                // The log record targets the record at the start of the $DATA attribute, with 0 as
                // the offset inside it.
                at += LogRecord(page, at, lsns, 1, op, op, offset, data, 0, redo, undo);
            }
            // The ForgetTransaction commits transaction 1, so replay redoes it.
            LogRecord(page, Align8(at), lsns, 1, LogOperationTypes.ForgetTransaction, 0, null, null, null);
            WriteLogFile(copy, page, lsns);
            // An LSN of 0 makes the record older than every log record, which selects redo.
            SetLsn(copy, offset, 0);

            using (var disk = new FileDisk(copy))
            {
                var ntfs = Open(disk, new NtfsSettings());
                // For WriteEndofFileRecordSegment only the new content of small.txt is checked.
                Assert.Equal(op == LogOperationTypes.UpdateResidentValue ? "hi!" : "HELLO NTFS", ReadText(ntfs, "small.txt"));
                if (op == LogOperationTypes.UpdateResidentValue)
                {
                    // After a shrink the attribute after $DATA must still parse, so the named
                    // stream reads back intact.
                    var file = Find(ntfs, "small.txt").AsFile();
                    var stream = (Stream)file.GetType().GetMethod("GetDataStream", new[] { typeof(string) }).Invoke(file, new object[] { "alt" });
                    Assert.Equal("alternate data", System.Text.Encoding.ASCII.GetString(CommonFsSharp.Streams.StreamExtensions.ToArray(stream)));
                }
            }
        }

        [Fact]
        public void UndoOfAnOpenRootIndexAdditionTakesTheEntryOut()
        {
            string copy = m_fixture.Images.Path_("undo-index.img");
            var (offset, record) = CopyWithRecord(copy, "dir1");
            // dir1's index root holds the entry of inner.bin, then the end entry.
            int root = Attribute(record, 0x90);
            // The node header follows the 16-byte index root header; its first field is the entry
            // offset relative to the node header.
            int node = BitConverter.ToUInt16(record, root + 0x14) + 0x10;
            // Offset of the first entry, the one of inner.bin, inside the attribute; the entry's
            // length sits at entry + 8.
            int entry = node + BitConverter.ToInt32(record, root + node);
            var added = record.Skip(root + entry).Take(BitConverter.ToUInt16(record, root + entry + 8)).ToArray();
            var page = new byte[4096];
            var lsns = new List<ulong>();
            // Redo adds the entry and undo deletes it; with no ForgetTransaction the transaction
            // stays open.
            LogRecord(page, 0x40, lsns, 1, LogOperationTypes.AddIndexEntryRoot, LogOperationTypes.DeleteIndexEntryRoot, offset, root, entry, added, null);
            WriteLogFile(copy, page, lsns);
            // One past the log record's LSN makes the record newer than the log, so the open
            // addition is undone.
            SetLsn(copy, offset, lsns[0] + 1);

            using (var disk = new FileDisk(copy))
            {
                // With inner.bin's entry undone, only the end entry remains and dir1 lists
                // nothing.
                Assert.Empty(Find(Open(disk, new NtfsSettings()), "dir1").AsDirectory().GetEntries());
            }
        }

        [Fact]
        public void UndoOfAnOpenRootIndexDeletionPutsTheEntryBack()
        {
            string copy = m_fixture.Images.Path_("undo-delete-index.img");
            var (offset, record) = CopyWithRecord(copy, "dir1");
            int root = Attribute(record, 0x90);
            int node = BitConverter.ToUInt16(record, root + 0x14) + 0x10;
            int entry = node + BitConverter.ToInt32(record, root + node);
            // A copy of the inner.bin entry; its name starts at 0x52, the 16-byte entry header
            // plus 0x42 into the file name key.
            var deleted = record.Skip(root + entry).Take(BitConverter.ToUInt16(record, root + entry + 8)).ToArray();
            // The deleted entry is named inner.bim, which sorts before inner.bin, the entry now at its place.
            deleted[0x52 + 2 * 8] = (byte)'m';
            var page = new byte[4096];
            var lsns = new List<ulong>();
            // Redo deletes the entry and undo adds it; both byte arrays are the altered entry.
            LogRecord(page, 0x40, lsns, 1, LogOperationTypes.DeleteIndexEntryRoot, LogOperationTypes.AddIndexEntryRoot, offset, root, entry, deleted, deleted);
            WriteLogFile(copy, page, lsns);
            // The record is made newer than the log record, so the open deletion is undone and the
            // entry goes back in.
            SetLsn(copy, offset, lsns[0] + 1);

            using (var disk = new FileDisk(copy))
            {
                // Undo takes this pairing only with the pairing check off.
                Assert.Equal(2, Find(Open(disk, new NtfsSettings { IgnoreRedoUndoMismatches = true }), "dir1").AsDirectory().GetEntries().Count());
            }
        }

        /// <summary>
        /// Reads the unnamed stream of a file in the root as ASCII text.
        /// </summary>
        private static string ReadText(Ntfs ntfs, string name)
        {
            return System.Text.Encoding.ASCII.GetString(CommonFsSharp.Streams.StreamExtensions.ToArray(Find(ntfs, name).AsFile().GetDataStream()));
        }

        /// <summary>
        /// Rounds up to a multiple of 8: 178 gives 184.
        /// </summary>
        private static int Align8(int value) => (value + 7) / 8 * 8;

        /// <summary>
        /// Writes a log record that changes the value of the first $DATA attribute of <paramref name="record"/>,
        /// or without a record one of the operation alone.
        /// </summary>
        private static int LogRecord(byte[] page, int at, List<ulong> lsns, ushort transaction, LogOperationTypes op, long recordOffset, byte[] record, string redo, string undo)
        {
            // A null record is used for ForgetTransaction: the record then carries only its
            // operation code.
            if (record == null)
            {
                return LogRecord(page, at, lsns, transaction, op, LogOperationTypes.Noop, 0, 0, 0, null, null);
            }
            // The $DATA attribute's offset, with the value offset at attribute + 0x14 giving the
            // place of the change inside the attribute.
            int attribute = Attribute(record, 0x80);
            return LogRecord(page, at, lsns, transaction, op, op, recordOffset, attribute, BitConverter.ToUInt16(record, attribute + 0x14),
                System.Text.Encoding.ASCII.GetBytes(redo), System.Text.Encoding.ASCII.GetBytes(undo));
        }

        /// <summary>
        /// Writes a log record at <paramref name="at"/> of page 4 and returns its length: the header, the
        /// operation header with one target cluster, then the redo and undo bytes.
        /// </summary>
        private static int LogRecord(byte[] page, int at, List<ulong> lsns, ushort transaction, LogOperationTypes op, LogOperationTypes undoOp,
            long recordOffset, int attribute, int inAttribute, byte[] redo, byte[] undo)
        {
            // The low bits are the record's byte offset in $LogFile divided by 8, page 4 being at
            // 16384; at 0x40 this is (16384 + 64) >> 3 = 2056, and with 1 << 14 set above it the
            // LSN is 18440.
            ulong lsn = (1UL << 14) | (ulong)((4 * 4096 + at) >> 3);
            // Every record's LSN is collected in order; WriteLogFile and the tests rely on this
            // list.
            lsns.Add(lsn);
            redo = redo ?? new byte[0];
            undo = undo ?? new byte[0];
            // The client data is the 0x28-byte operation header, the redo bytes padded to 8, then
            // the undo bytes; for ten bytes each this is 0x28 + 16 + 10 = 66.
            int clientLength = 0x28 + Align8(redo.Length) + undo.Length;
            BitConverter.GetBytes(lsn).CopyTo(page, at);
            BitConverter.GetBytes(clientLength).CopyTo(page, at + 0x18);
            // Record type 1 at 0x20, then the transaction id at 0x24.
            page[at + 0x20] = 1;
            BitConverter.GetBytes((uint)transaction).CopyTo(page, at + 0x24);
            int data = at + 0x30;
            BitConverter.GetBytes((ushort)op).CopyTo(page, data);
            // Records without a target, such as ForgetTransaction, get only the redo operation;
            // every other field of their client data stays zero.
            if (recordOffset != 0)
            {
                // Undo operation, redo offset and length, undo offset and length, a zero, the
                // count of one target cluster, the attribute's offset in the record, the offset
                // inside the attribute, and the 512-byte sector of the cluster where the record
                // starts.
                var fields = new ushort[] { (ushort)undoOp, 0x28, (ushort)redo.Length, (ushort)(0x28 + Align8(redo.Length)), (ushort)undo.Length, 0, 1,
                    (ushort)attribute, (ushort)inAttribute, (ushort)(recordOffset % 4096 / 512) };
                for (int i = 0; i < fields.Length; i++)
                {
                    BitConverter.GetBytes(fields[i]).CopyTo(page, data + 2 + 2 * i);
                }
                // The target cluster; a record at 1280 * 4096 + 1024 gives cluster 1280 and sector
                // 2.
                BitConverter.GetBytes((ulong)(recordOffset / 4096)).CopyTo(page, data + 0x20);
                redo.CopyTo(page, data + 0x28);
                undo.CopyTo(page, data + 0x28 + Align8(redo.Length));
            }
            // The full length, header of 0x30 bytes included; the caller aligns it to 8 for the
            // next record.
            return 0x30 + clientLength;
        }

        /// <summary>
        /// The offset in the record of its first attribute of the type.
        /// </summary>
        private static int Attribute(byte[] record, uint type)
        {
            // The offset of the first attribute is stored at offset 20 of the record.
            int attribute = BitConverter.ToUInt16(record, 20);
            while (BitConverter.ToUInt32(record, attribute) != type)
            {
                // Each attribute stores its length at offset 4, which leads to the next one.
                attribute += BitConverter.ToUInt16(record, attribute + 4);
            }
            return attribute;
        }

        /// <summary>
        /// Puts a $LogFile of 16 pages of 4 KiB in the image: restart page 0, version 1 (so records start at
        /// page 4), and <paramref name="page"/> as page 4.
        /// </summary>
        private void WriteLogFile(string image, byte[] page, List<ulong> lsns)
        {
            var log = new byte[16 * 4096];
            // Page 4 gets its signature and the last LSN at offsets 8 and 32 here, so the page
            // passed in is changed too.
            System.Text.Encoding.ASCII.GetBytes("RCRD").CopyTo(page, 0);
            BitConverter.GetBytes(lsns.Last()).CopyTo(page, 8);
            BitConverter.GetBytes(lsns.Last()).CopyTo(page, 32);
            Protect(page, 0x28).CopyTo(log, 4 * 4096);

            var restart = new byte[4096];
            System.Text.Encoding.ASCII.GetBytes("RSTR").CopyTo(restart, 0);
            // Restart page and restart area fields as offset and value pairs; the value at 0x60 is
            // read back as ClientOldestSln and the one at 0x30 is the last LSN.
            var fields = new (int, object)[] { (0x10, 4096u), (0x14, 4096u), (0x18, (ushort)0x30), (0x1C, (ushort)1),
                (0x30, lsns.Last()), (0x38, (ushort)1), (0x40, 50u), (0x44, (ushort)0x40), (0x46, (ushort)0x30), (0x48, (ulong)log.Length),
                (0x54, (ushort)0x30), (0x56, (ushort)0x40), (0x60, lsns[0]), (0x68, lsns[0]) };
            foreach (var (offset, value) in fields)
            {
                // Each value is written with the width of its boxed type: uint as 4 bytes, ushort
                // as 2, anything else as 8.
                var bytes = value is uint u ? BitConverter.GetBytes(u) : value is ushort us ? BitConverter.GetBytes(us) : BitConverter.GetBytes((ulong)value);
                bytes.CopyTo(restart, offset);
            }
            // The restart page takes the first page of the 64 KiB log; pages 1 to 3 and 5 to 15
            // stay zero.
            Protect(restart, 0x1E).CopyTo(log, 0);
            File.WriteAllBytes(m_fixture.Images.Path_("logfile"), log);
            // ntfscp replaces the content of $LogFile in the copied image.
            FsImages.Run("ntfscp", $"-f {image} {m_fixture.Images.Path_("logfile")} /$LogFile");
        }

        /// <summary>
        /// Copies the image and reads the MFT record holding the name: its image offset and bytes.
        /// </summary>
        private (long, byte[]) CopyWithRecord(string copy, string name)
        {
            // Overwrites any copy left by an earlier run.
            File.Copy(m_fixture.Image, copy, true);
            using (var f = new FileStream(copy, FileMode.Open))
            {
                long offset = FindRecord(f, name);
                var record = new byte[1024];
                f.Position = offset;
                f.Read(record, 0, 1024);
                return (offset, record);
            }
        }

        private static void SetLsn(string image, long recordOffset, ulong lsn)
        {
            using (var f = new FileStream(image, FileMode.Open))
            {
                // The record's LSN sits at offset 8; the journal replay compares it with the LSNs
                // of the log records.
                f.Position = recordOffset + 8;
                f.Write(BitConverter.GetBytes(lsn), 0, 8);
            }
        }

        /// <summary>
        /// Puts the update sequence array at <paramref name="table"/>: number 1, then the last two bytes of
        /// each 512-byte sector, which the number replaces (as the disk writes a protected page).
        /// </summary>
        private static byte[] Protect(byte[] page, int table)
        {
            // Array offset at 4 and count 9 at 6: the number itself plus one slot per sector of
            // the 4096-byte page.
            BitConverter.GetBytes((ushort)table).CopyTo(page, 4);
            BitConverter.GetBytes((ushort)9).CopyTo(page, 6);
            BitConverter.GetBytes((ushort)1).CopyTo(page, table);
            for (int i = 0; i < 8; i++)
            {
                // The sector's last two bytes are saved into the array before the number 1
                // replaces them; a reader checks each sector ends with 1 and puts the saved bytes
                // back.
                Array.Copy(page, (i + 1) * 512 - 2, page, table + 2 * (i + 1), 2);
                BitConverter.GetBytes((ushort)1).CopyTo(page, (i + 1) * 512 - 2);
            }
            return page;
        }
    }
}
