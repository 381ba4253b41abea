using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using VCenterConnectionLayer;
using Vim25Api;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// Datastore files, HTTP transfer and guest operations through 008's Basics against the vCenter stand-in.
    /// </summary>
    [Collection("Tweaks")]
    public class VCenterDatastoreFilesTests : IClassFixture<VCenterStandInProcess>, IDisposable
    {
        /// <summary>
        /// A datastore URL in the vSAN form; the conversion test expects a folder name under it to
        /// be replaced by that folder's object id.
        /// </summary>
        private const string c_vsanUrl = "ds:///vmfs/volumes/vsan:52a1b2c3d4e5f607-8192a3b4c5d6e7f8/";

        private readonly VCenterStandInProcess m_vcenter;
        private readonly Basics m_basics;
        private readonly ManagedObjectReference m_dc;
        private readonly ManagedObjectReference m_ds;
        /// <summary>
        /// The VM the guest-operation tests act on; the wrong-credentials test keeps the same user
        /// and changes only the password.
        /// </summary>
        private readonly ManagedObjectReference m_vm = new ManagedObjectReference { type = "VirtualMachine", Value = "vm-31" };
        private readonly NamePasswordAuthentication m_guest = new NamePasswordAuthentication { username = "ixdavan", password = "guest-pass" };
        /// <summary>
        /// A local scratch directory unique to each test instance.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ixd-dsfiles-" + Guid.NewGuid().ToString("N"));

        public VCenterDatastoreFilesTests(VCenterStandInProcess vcenter)
        {
            m_vcenter = vcenter;
            m_basics = new Basics(vcenter.Host, vcenter.Connect());
            m_dc = m_basics.GetDataCenterMor("dc1");
            m_ds = m_basics.GetDatastoreMor(m_dc, "ds-shared");
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Returns the path of a file in the scratch directory. With content it also writes the
        /// file; without content the path serves as a download target.
        /// </summary>
        private string Local(string name, string content = null)
        {
            string path = Path.Combine(m_dir, name);
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            return path;
        }

        [Fact]
        public void FilePutOnADatastoreIsFoundDownloadedMovedAndDeleted()
        {
            string folder = "put-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // folder does not exist yet, and the later listing expects sub inside it, so this call
            // makes both.
            m_basics.MakeDirectory("[ds-shared] " + folder + "/sub", m_dc);
            // A run of uploads, each of which must let its connection go, and the calls after them.
            for (int i = 0; i < 3; i++)
            {
                // Uploads and downloads take a datastore-relative path starting with "/", while
                // directory, move and copy calls take "[ds-shared] " paths.
                m_basics.PutFileWithTimeout(m_dc, m_ds, "/" + folder + "/sub/a.bin", Local("a.bin", "datastore bytes"), null, 10000);
            }

            Assert.True(m_basics.IsFileExists(m_ds, folder + "/sub", "a.bin"));
            Assert.Equal(new[] { "sub" }, m_basics.GetSubFoldersFromFolder(m_ds, folder));
            // GetFilesOnDisk returns entries holding bare file names, not paths under the
            // datastore.
            Assert.Equal("a.bin", m_basics.GetFilesOnDisk(m_ds, folder + "/sub").Single().path);
            m_basics.GetFile(m_dc, m_ds, "/" + folder + "/sub/a.bin", Local("down.bin"));
            Assert.Equal("datastore bytes", File.ReadAllText(Local("down.bin")));

            m_basics.MoveFile("[ds-shared] " + folder + "/sub/a.bin", m_dc, "[ds-shared] " + folder + "/b.bin", m_dc);
            // After the move and the copy, sub holds only c.bin, which is why it is still not
            // empty once b.bin is deleted.
            m_basics.CopyFile("[ds-shared] " + folder + "/b.bin", m_dc, "[ds-shared] " + folder + "/sub/c.bin", m_dc);
            Assert.False(m_basics.IsFileExists(m_ds, folder + "/sub", "a.bin"));
            Assert.True(m_basics.IsFileExists(m_ds, folder, "b.bin"));
            m_basics.DeleteFile(m_ds, folder + "/b.bin");
            Assert.False(m_basics.IsFileExists(m_ds, folder, "b.bin"));
            Assert.False(m_basics.IsDirectoryEmpty(m_ds, folder + "/sub"));

            m_basics.DeleteDirectoryAndItsContents(m_dc, m_ds, folder);
            // A folder that no longer exists is reported as null, not as an empty list.
            Assert.Null(m_basics.GetFilesOnDisk(m_ds, folder));
        }

        [Fact]
        public async Task RefreshedDatastoreCountsItsFilesInItsFreeSpace()
        {
            m_basics.RefreshDatastore(m_ds);
            // Refreshing first makes before the free space with none of this test's files counted.
            long before = m_basics.GetDatastoreSummary(m_ds).freeSpace;
            string folder = "free-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            m_basics.MakeDirectory("[ds-shared] " + folder, m_dc);
            m_basics.PutFileOldFashion(m_dc, m_ds, "/" + folder + "/a.bin", Local("a.bin", new string('x', 1000)), 10000);
            // An upload alone does not change the reported free space; only a refresh does.
            Assert.Equal(before, m_basics.GetDatastoreSummary(m_ds).freeSpace);

            AsyncCompletedEventArgs completed = null;
            var done = new ManualResetEventSlim();
            // RefreshDatastoreAsync reports completion through this event, which carries the
            // folder passed in as UserState; the test waits up to 10 seconds for it.
            m_basics.RegisterRefreshDatastoreComplete((sender, e) =>
            {
                completed = e;
                done.Set();
            });
            await Task.Run(() => m_basics.RefreshDatastoreAsync(m_ds, folder));
            Assert.True(done.Wait(10000));
            Assert.Null(completed.Error);
            Assert.Equal(folder, completed.UserState);
            // After the refresh the 1000-byte file is counted, so free space is exactly 1000
            // lower.
            Assert.Equal(before - 1000, m_basics.GetDatastoreSummary(m_ds).freeSpace);

            m_basics.DeleteDirectoryAndItsContents(m_dc, m_ds, folder);
            // Once the folder is deleted, refreshing the storage info brings free space back to
            // the first reading.
            m_basics.RefreshDatastoreStorageInfo(m_ds);
            Assert.Equal(before, m_basics.GetDatastoreSummary(m_ds).freeSpace);
        }

        [Fact]
        public void VirtualDiskIsListedWithItsCapacityAndMovesWithItsExtent()
        {
            string folder = "disk-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            m_basics.MakeDirectory("[ds-shared] " + folder, m_dc);
            // The descriptor declares one extent of 4096 sectors, while the flat file holds only
            // 100 bytes.
            m_basics.PutFileOldFashion(m_dc, m_ds, "/" + folder + "/web.vmdk", Local("web.vmdk", "# Disk DescriptorFile\nRW 4096 VMFS \"web-flat.vmdk\"\n"), 10000);
            m_basics.PutFileOldFashion(m_dc, m_ds, "/" + folder + "/web-flat.vmdk", Local("web-flat.vmdk", new string('x', 100)), 10000);

            BasicVmdkFolderContent content = m_basics.GetVmdkFilesAndSubFoldersFromFolder(m_ds, folder);
            // The size comes from the descriptor, not from the extent's length: 4096 sectors of
            // 512 bytes is 2,097,152 bytes, or 2048 × 1024.
            Assert.Equal(2048UL * 1024, content.Files.Single().Size);
            Assert.Equal(2048L * 1024, m_basics.GetFileSizeInBytes(m_ds, folder, "web.vmdk"));

            // Moving the disk renames both files and rewrites the extent name inside the
            // descriptor, as the download that follows checks.
            m_basics.MoveVirtualDisk("[ds-shared] " + folder + "/web.vmdk", m_dc, "[ds-shared] " + folder + "/db.vmdk", m_dc);
            Assert.Equal(new[] { "db-flat.vmdk", "db.vmdk" }, m_basics.GetFilesOnDisk(m_ds, folder).Select(f => f.path).OrderBy(p => p, StringComparer.Ordinal));
            m_basics.GetFile(m_dc, m_ds, "/" + folder + "/db.vmdk", Local("db.vmdk"));
            Assert.Contains("\"db-flat.vmdk\"", File.ReadAllText(Local("db.vmdk")));
        }

        [Fact]
        public void VsanTopLevelFolderIsMadeFoundByNameAndItsPathConverted()
        {
            ManagedObjectReference dc = m_basics.GetDataCenterMor("dc-vsan");
            ManagedObjectReference vsan = m_basics.GetDatastoreMor(dc, "vsanDatastore");
            // This vSAN datastore does not support making top-level directories the ordinary way.
            // TryCreateTopLevelDirectory is used instead and returns the object id the folder is
            // stored under.
            Assert.False(m_basics.IsTopLevelDirectoryCreateSupported(vsan));
            // The browser property comes back as a SOAP result, from which the managed object
            // reference is extracted.
            Assert.Equal("datastoreBrowser-datastore-23", m_basics.GetMorefFromSoapResult(m_basics.GetSoapDynamicProperty(vsan, "browser")).Value);

            string name = "ns-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string objectId;
            Assert.True(m_basics.TryCreateTopLevelDirectory(vsan, name, out objectId));
            Assert.Equal(objectId, m_basics.SearchDatastoreVSanTopLevelFolderObjectIdByName(vsan, name));
            Assert.True(m_basics.CheckIfObjectIdIsVSanTopLevelFolder(vsan, objectId));
            // Conversion replaces the folder name in a namespace path with its object id and keeps
            // the rest of the path.
            Assert.Equal(c_vsanUrl + objectId + "/vm.vmx", m_basics.ConvertNamespacePathToUuidPath(dc, c_vsanUrl + name + "/vm.vmx"));
            Assert.Contains(name, m_basics.GetFilesAndSubfoldersWithNamesMapping(vsan, "", name).SubFolders);

            // Deletion takes the object id, not the name, in datastore path form.
            m_basics.DeleteTopLevelDirectory(vsan, "[vsanDatastore] " + objectId);
            Assert.False(m_basics.CheckIfObjectIdIsVSanTopLevelFolder(vsan, objectId));
        }

        [Fact]
        public void FileThatIsNotThereIsReportedAsNotFound()
        {
            ManagedObjectReference vsan = m_basics.GetDatastoreMor(m_basics.GetDataCenterMor("dc-vsan"), "vsanDatastore");
            Assert.Null(m_basics.SearchDatastoreVSanTopLevelFolderObjectIdByName(vsan, "no-such-folder"));
            // The datastore root is expected to hold no disk files; the disk test puts its files
            // in a folder of its own.
            Assert.Empty(m_basics.GetVmdkFilesFromFolder(m_ds, ""));
            Assert.Null(m_basics.GetFilesOnDisk(m_ds, "no-such-folder"));
            // Missing items give -1 for a size and null for listings and folder lookups. Move
            // throws a file-not-found exception, download throws a general VMBasicsException, and
            // guest operations raise a SOAP fault.
            Assert.Equal(-1, m_basics.GetFileSizeInBytes(m_ds, "no-such-folder", "a.vmdk"));
            Assert.Throws<VMBasicsFileNotFoundException>(() => m_basics.MoveFile("[ds-shared] no-such.bin", m_dc, "[ds-shared] other.bin", m_dc));
            Assert.Throws<VMBasicsException>(() => m_basics.GetFile(m_dc, m_ds, "/no-such.bin", Local("none.bin")));
            Assert.Throws<SoapException>(() => m_basics.BeginDownloadFile(m_vm, m_guest, "/tmp/no-such.txt"));
        }

        [Fact]
        public void GuestFileIsUploadedListedAndDownloadedAndAProcessStartedAndReadBack()
        {
            string dir = "/tmp/ixd-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // dir does not exist yet, and the listing further on expects bin inside it, so both
            // are made here.
            m_basics.MakeDirectory(m_vm, m_guest, dir + "/bin", true);
            byte[] script = Encoding.UTF8.GetBytes("#!/bin/sh\necho hello\n");
            // Returns the URL the bytes are sent to; the size passed is the script's length, and
            // the content arrives only with the PUT that follows.
            string upload = m_basics.BeginUploadFile(m_vm, m_guest, dir + "/bin/run.sh", new GuestFileAttributes(), script.Length, false);
            using (var client = new WebClient())
            {
                client.UploadData(upload, "PUT", script);
                Assert.Equal(new[] { "bin" }, m_basics.ListFiles(m_vm, m_guest, dir, null, null, null).files.Select(f => f.path));
                // The last argument is a regular expression on file names; only run.sh matches
                // \.sh$.
                Assert.Equal(script.Length, m_basics.ListFiles(m_vm, m_guest, dir + "/bin", null, null, "\\.sh$").files.Single().size);

                FileTransferInformation download = m_basics.BeginDownloadFile(m_vm, m_guest, dir + "/bin/run.sh");
                Assert.Equal(script.Length, download.size);
                // The bytes downloaded from the URL given by BeginDownloadFile must equal the
                // uploaded script.
                Assert.Equal(script, client.DownloadData(download.url));
            }

            long pid = m_basics.RunProcess(m_vm, m_guest, dir + "/bin/run.sh", "--now", dir);
            GuestProcessInfo process = m_basics.GetProcess(m_vm, m_guest, pid);
            // The process runs under the guest user named in the credentials.
            Assert.Equal(new object[] { pid, "run.sh", "ixdavan" }, new object[] { process.pid, process.name, process.owner });

            m_basics.MoveFile(m_vm, m_guest, dir + "/bin/run.sh", dir + "/run.sh", false);
            m_basics.DeleteFile(m_vm, m_guest, dir + "/run.sh");
            // bin is still inside dir, so the non-recursive delete fails with a SOAP fault and
            // only the recursive one succeeds.
            Assert.Throws<SoapException>(() => m_basics.DeleteDirectory(m_vm, m_guest, dir, false));
            m_basics.DeleteDirectory(m_vm, m_guest, dir, true);
            // files may be null when nothing matches, hence the empty array; no ixd- folder may be
            // left in /tmp.
            Assert.Empty(m_basics.ListFiles(m_vm, m_guest, "/tmp", null, null, "^ixd-").files ?? new GuestFileInfo[0]);
        }

        [Fact]
        public void WrongGuestCredentialsAreRefused()
        {
            var wrong = new NamePasswordAuthentication { username = "ixdavan", password = "wrong" };
            var e = Assert.Throws<SoapException>(() => m_basics.RunProcess(m_vm, wrong, "/bin/sh", "", null));
            // The kind of fault is read from the first child of the SOAP detail element.
            Assert.Equal("InvalidGuestLoginFault", e.Detail.ChildNodes[0].LocalName);
            Assert.Throws<SoapException>(() => m_basics.ListFiles(m_vm, wrong, "/tmp", null, null, null));
        }
    }
}
