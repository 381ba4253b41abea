/*
 * Wraps vCenter datastore and virtual machine operations: datastore browser searches that list
 * disk files and folders, file and directory deletion, HTTP upload and download of datastore
 * files, VM creation, and reading or upgrading VM hardware versions. Each search builds a
 * HostDatastoreBrowserSearchSpec and hands it, with the directory, to
 * GetDatastoreBrowserSearchResults, then maps the returned entries to paths and byte sizes.
 * Transfers cut the base address out of m_url, URL-encode the datacenter and datastore names
 * according to the server API version, and send the session cookie from GetCookie. Failures are
 * logged and passed to Error or HandleVMwareFault, or rethrown as VMBasics exceptions, depending
 * on the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using VCenterConnectionLayer.Abstractions;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        #region IBasics
        /// <summary>
        /// Returns the provisioned capacity of a disk file, taken from its capacityKb, not the
        /// bytes it uses on the datastore, or -1 when the search finds no matching disk entry.
        /// </summary>
        public long GetFileSizeInBytes(ManagedObjectReference datastoreMor, string vmwareDirectory, string filename)
        {
            var fileInfo = GetVmDiskFileInfo(datastoreMor, vmwareDirectory, filename);
            if (fileInfo != null)
            {
                // The multiplication is done in long, so large disks do not overflow: a capacityKb
                // of 10485760 gives 10737418240.
                return fileInfo.capacityKb * 1024;
            }
            return -1;
        }

        /// <summary>
        /// Searches vmwareDirectory for exactly one name and returns the first hit as
        /// VmDiskFileInfo. Returns null when nothing matches, when the hit is not a disk entry, on
        /// a file-not-found fault, or when Error returns.
        /// </summary>
        private VmDiskFileInfo GetVmDiskFileInfo(ManagedObjectReference datastoreMor, string vmwareDirectory, string filename)
        {
            try
            {
                s_logger.Info("GetFileInfo called, datastore = {0}, vmwareDirectory = {1}, filename = {2}", datastoreMor.Value, vmwareDirectory, filename);

                // A trailing slash is stripped so the match pattern compares against the bare
                // name: "disks/" becomes "disks".
                var fileDataIsFolder = filename.EndsWith("/");
                if (fileDataIsFolder)
                {
                    filename = filename.TrimEnd('/');
                }

                // The disk query asks for capacityKb. The search is case sensitive, and
                // searchCaseInsensitiveSpecified and fileOwnerSpecified are set so that their
                // false values are actually sent with the request.
                var hostDatastoreBrowserSearchSpec = new HostDatastoreBrowserSearchSpec
                {
                    query = new FileQuery[1]
                    {
                        new VmDiskFileQuery
                        {
                            details = new VmDiskFileQueryFlags {capacityKb = true}
                        }
                    },
                    matchPattern = new[] { filename },
                    searchCaseInsensitive = false,
                    searchCaseInsensitiveSpecified = true,
                    details = new FileQueryFlags
                    {
                        fileSize = true,
                        fileOwner = false,
                        fileOwnerSpecified = true,
                        fileType = true,
                        modification = false
                    }
                };
                var hostDatastoreBrowserSearchResults = GetDatastoreBrowserSearchResults(datastoreMor, vmwareDirectory, hostDatastoreBrowserSearchSpec);
                VmDiskFileInfo fileInfo = null;
                if (hostDatastoreBrowserSearchResults?.file != null)
                {
                    // Only the first entry is used. If it is a folder or another plain FileInfo,
                    // the "as" cast gives null.
                    fileInfo = hostDatastoreBrowserSearchResults.file.FirstOrDefault() as VmDiskFileInfo;
                }
                // When no entry was found the log shows "N/A" for the path and 0 for the capacity.
                s_logger.Info("Returning FileInfo = {0}, name = {1}, FileInfo.capacityKb = {2}", fileInfo, fileInfo?.path ?? "N/A", fileInfo?.capacityKb ?? 0L);
                return fileInfo;
            }
            catch (VMwareFaultException vmwareFaultException)
            {
                // HandleVMwareFault is given the fault. Only a VMBasicsFileNotFoundException it
                // throws is turned into null here; any other exception leaves this method.
                try
                {
                    HandleVMwareFault("got vmware fault", vmwareFaultException);
                }
                catch (VMBasicsFileNotFoundException)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // If Error returns instead of throwing, the method falls through to null.
                Error(e, "Failed in GetFileInfo");
            }
            return null;
        }

        /// <summary>
        /// Deletes one file through the datastore's browser object. The two property reads sit
        /// outside the try, so their failures reach the caller directly, while a failed delete goes
        /// to Error.
        /// </summary>
        public void DeleteFile(ManagedObjectReference datastoreMor, string datastorePath)
        {
            var fileManagerMor = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(datastoreMor, "browser");
            var dsName = m_basicsConnector.GetDynamicProperty<string>(datastoreMor, "name");
            // Builds bracket notation for a datastore path: datastore "ds1" and path "vm/a.vmdk"
            // give "[ds1] vm/a.vmdk".
            var fileName = "[" + dsName + "] " + datastorePath;

            try
            {
                m_basicsConnector.DeleteFile(fileManagerMor, fileName);
            }
            catch (Exception e)
            {
                Error(e, "Failed to delete file {0}", fileName);
            }
        }

        /// <summary>
        /// Lists the entries of a directory that match the disk query, sized from capacityKb.
        /// Returns an empty list when the search gives no result or no file array.
        /// </summary>
        public List<BasicFileAndSize> GetVmdkFilesFromFolder(ManagedObjectReference datastoreMor, string vmwareDirectory)
        {
            s_logger.Trace("called");

            var hostDatastoreBrowserSearchSpec = new HostDatastoreBrowserSearchSpec();
            var vmDiskFileQuery = new VmDiskFileQuery();
            vmDiskFileQuery.details = new VmDiskFileQueryFlags();
            vmDiskFileQuery.details.capacityKb = true;
            hostDatastoreBrowserSearchSpec.query = new FileQuery[] { vmDiskFileQuery };

            hostDatastoreBrowserSearchSpec.details = new FileQueryFlags
            {
                fileSize = true,
                fileOwner = false,
                fileOwnerSpecified = true,
                fileType = true,
                modification = false
            };

            var hostDatastoreBrowserSearchResults = GetDatastoreBrowserSearchResults(datastoreMor, vmwareDirectory, hostDatastoreBrowserSearchSpec);

            if (IsHostDatastoreBrowserSearchResultsEmpty(hostDatastoreBrowserSearchResults))
            {
                return new List<BasicFileAndSize>();
            }

            var res = new List<BasicFileAndSize>();
            foreach (var file in hostDatastoreBrowserSearchResults.file)
            {
                ulong @fileSize = 0;
                // An entry that is not VmDiskFileInfo is still added, with size 0. A disk entry
                // without capacityKbSpecified also gets 0.
                if (file is VmDiskFileInfo)
                {
                    var vmdkInfo = file as VmDiskFileInfo;
                    if (vmdkInfo.capacityKbSpecified)
                    {
                        // capacityKb 2048 becomes 2097152 bytes.
                        fileSize = (ulong)(vmdkInfo.capacityKb * 1024);
                    }
                }
                res.Add(new BasicFileAndSize(
                    file.path,
                    @fileSize));
            }
            return res;
        }

        /// <summary>
        /// Treats a null result and a null file array as empty. An empty array passes this check
        /// but makes the callers' loops add nothing.
        /// </summary>
        private static bool IsHostDatastoreBrowserSearchResultsEmpty(HostDatastoreBrowserSearchResults hostDatastoreBrowserSearchResults)
        {
            return hostDatastoreBrowserSearchResults?.file == null;
        }

        /// <summary>
        /// Lists the paths of entries matching a folder query, exactly as the browser reports them.
        /// No detail flags are requested, and an empty list is returned when the result is missing.
        /// </summary>
        public List<string> GetSubFoldersFromFolder(ManagedObjectReference datastoreMor, string vmwareDirectory)
        {
            s_logger.Trace("called");

            var hostDatastoreBrowserSearchSpec = new HostDatastoreBrowserSearchSpec();
            hostDatastoreBrowserSearchSpec.query = new FileQuery[] { new FolderFileQuery() };

            var hostDatastoreBrowserSearchResults = GetDatastoreBrowserSearchResults(datastoreMor, vmwareDirectory, hostDatastoreBrowserSearchSpec);

            if (IsHostDatastoreBrowserSearchResultsEmpty(hostDatastoreBrowserSearchResults))
            {
                return new List<string>();
            }

            var hostDatastoreBrowserSearchResultsList = hostDatastoreBrowserSearchResults.file.ToList();
            return hostDatastoreBrowserSearchResultsList.Select(t => t.path).ToList();
        }

        /// <summary>
        /// Resolves a directory given with friendly names before listing it. It looks up the
        /// entries under objectStorageRootDirectoryPattern and replaces a friendly name found in
        /// vmwareDirectory with that entry's Path. For example, "myvm/disks" with an entry whose
        /// FriendlyName is "myvm" and Path is "abc-123" becomes "abc-123/disks". An empty directory
        /// returns the friendly names as subfolders and no files.
        /// </summary>
        public BasicVmdkFolderContent GetFilesAndSubfoldersWithNamesMapping(ManagedObjectReference datastoreMor, string vmwareDirectory,
            string objectStorageRootDirectoryPattern)
        {
            List<VCenterSoapSDK.Entities.FileFolderInfoEx> allFilesInFolder = null;
            try
            {
                var hostDatastoreBrowserSearchResults =
                    GetHostDatastoreBrowserSearchResultsOfDatastoreById(datastoreMor, objectStorageRootDirectoryPattern);
                // First() throws on an empty sequence. That exception is caught below, leaving
                // allFilesInFolder null so the method returns empty content.
                allFilesInFolder = hostDatastoreBrowserSearchResults?.First()?.File;
            }
            catch (Exception e)
            {
                s_logger.Error(e.ToString());
            }
            if (allFilesInFolder == null)
            {
                s_logger.Warn($"Could not fetch datastore browser search results for [{datastoreMor}] {vmwareDirectory}");
                return new BasicVmdkFolderContent();
            }
            if (string.IsNullOrEmpty(vmwareDirectory))
            {
                return new BasicVmdkFolderContent(allFilesInFolder.Select(f => f.FriendlyName).ToList(), new List<BasicFileAndSize>());
            }
            // Contains matches any substring, and Find takes the first match in list order. A
            // short friendly name can therefore match inside a longer one.
            var pathToSearch = allFilesInFolder.Find(f => vmwareDirectory.Contains(f.FriendlyName));
            if (pathToSearch == null)
            {
                // With no friendly name found, the directory is listed exactly as given.
                return GetVmdkFilesAndSubFoldersFromFolder(datastoreMor, vmwareDirectory);
            }
            // Replace substitutes every occurrence of the friendly name, not just the first.
            var fixedPath = vmwareDirectory.Replace(pathToSearch.FriendlyName, pathToSearch.Path);
            return GetVmdkFilesAndSubFoldersFromFolder(datastoreMor, fixedPath);
        }

        /// <summary>
        /// Version comparison goes component by component, so a server reporting "6.5" compares
        /// lower than a reference with minor 7. A malformed API version string makes Version.Parse
        /// throw.
        /// </summary>
        public bool IsVCenter67OrLater()
        {
            Version version = GetVcenterApiVersion();
            return version >= HypervisorVersion.VCenter67.Version;
        }

        /// <summary>
        /// Lists disk files and subfolders in one search by combining a disk query and a folder
        /// query. Entries of any other type are skipped. Null arguments throw
        /// ArgumentNullException, and an empty search result gives empty content.
        /// </summary>
        public BasicVmdkFolderContent GetVmdkFilesAndSubFoldersFromFolder(ManagedObjectReference datastoreMor, string vmwareDirectory,
            bool extractActualFileSize = false)
        {
            if (datastoreMor == null)
            {
                throw new ArgumentNullException(nameof(datastoreMor));
            }
            if (vmwareDirectory == null)
            {
                throw new ArgumentNullException(nameof(vmwareDirectory));
            }

            s_logger.Trace("datastoreMor {0} vmwareDirectory {1} extractActualFileSize {2}", datastoreMor, vmwareDirectory, extractActualFileSize);

            var hostDatastoreBrowserSearchSpec = new HostDatastoreBrowserSearchSpec();
            var vmDiskFileQuery = new VmDiskFileQuery()
            {
                details = new VmDiskFileQueryFlags()
                {
                    capacityKb = true
                }
            };
            hostDatastoreBrowserSearchSpec.query = new FileQuery[] { vmDiskFileQuery, new FolderFileQuery() };

            hostDatastoreBrowserSearchSpec.details = new FileQueryFlags
            {
                fileSize = true,
                fileOwner = false,
                fileOwnerSpecified = true,
                fileType = true,
                modification = false
            };

            var hostDatastoreBrowserSearchResults = GetDatastoreBrowserSearchResults(datastoreMor, vmwareDirectory, hostDatastoreBrowserSearchSpec);

            if (IsHostDatastoreBrowserSearchResultsEmpty(hostDatastoreBrowserSearchResults))
            {
                return new BasicVmdkFolderContent();
            }

            var basicFilesAndSizes = new List<BasicFileAndSize>();
            var subDirectories = new List<string>();

            foreach (var file in hostDatastoreBrowserSearchResults.file)
            {
                if (file is VmDiskFileInfo)
                {
                    ulong @fileSize = 0;
                    VmDiskFileInfo vmdkInfo = file as VmDiskFileInfo;
                    // extractActualFileSize chooses between the fileSize the browser reports and
                    // the provisioned capacityKb times 1024. In either case an unspecified value
                    // leaves the size at 0.
                    if (extractActualFileSize)
                    {
                        if (vmdkInfo.fileSizeSpecified)
                        {
                            fileSize = (ulong)vmdkInfo.fileSize;
                        }
                    }
                    else
                    {
                        if (vmdkInfo.capacityKbSpecified)
                        {
                            fileSize = (ulong)(vmdkInfo.capacityKb * 1024);
                        }
                    }

                    basicFilesAndSizes.Add(new BasicFileAndSize(
                        file.path,
                        @fileSize));
                }

                if (file is FolderFileInfo)
                {
                    subDirectories.Add(file.path);
                }
            }
            return new BasicVmdkFolderContent(subDirectories, basicFilesAndSizes);
        }

        /// <summary>
        /// Deletes a datastore path through a task on the datacenter, using the same "[name] path"
        /// form as DeleteFile. The name lookup happens outside the try, and a failed task goes to
        /// Error.
        /// </summary>
        public void DeleteDirectoryAndItsContents(
            ManagedObjectReference datacenterMor,
            ManagedObjectReference datastoreMor,
            string datastorePath)
        {
            var dsName = m_basicsConnector.GetDynamicProperty<string>(datastoreMor, "name");
            var fileName = "[" + dsName + "] " + datastorePath;

            try
            {
                m_basicsConnector.DeleteDatastoreFileTask(datacenterMor, fileName);
            }
            catch (Exception e)
            {
                Error(e, "Failed to delete file {0}", fileName);
            }
        }

        /// <summary>
        /// Uploads a local file by streaming it in a chunked HTTP PUT to the server's /folder
        /// endpoint, reporting progress after each chunk. Network, socket and IO errors become
        /// VMBasicsConnectionException carrying only the message. Other exceptions go to Error.
        /// </summary>
        public void PutFileWithTimeout(
            ManagedObjectReference datacenterMor,
            ManagedObjectReference datastoreMor,
            string remoteFilePath,
            string localFilePath,
            UploadFileStatusDelegate numWrittenDelegate,
            int timeoutMs)
        {
            var datacenter = GetDataCenterNameWithAncestors(datacenterMor);
            var datastore = GetDatastoreName(datastoreMor);

            datacenter = EncodeString(datacenter);
            datastore = EncodeString(datastore);

            s_logger.Info(
                "Uploading file datacenterName = {0} datastoreName = {1} remoteFilePath = {2} localFilePath = {3}",
                datacenter,
                datastore,
                remoteFilePath,
                localFilePath);

            // Each read and write moves at most 1048576 bytes (1 MiB).
            const int bufferSize = 1048576;

            try
            {
                string urlStr = m_url;
                // Cuts from the last "sdk" and drops the character before it, so a URL ending in
                // "/sdk" loses "/sdk". Without "sdk", LastIndexOf gives -1, Substring throws, and
                // the general catch handles it.
                urlStr = urlStr.Substring(0, urlStr.LastIndexOf("sdk") - 1);
                // remoteFilePath is appended unencoded and must start with "/". Only the
                // datacenter and datastore names were encoded above.
                string url = urlStr + "/folder" + remoteFilePath + "?dcPath=" + datacenter + "&dsName=" + datastore;
                // Only backslash-space sequences are turned into %20. Other characters in
                // remoteFilePath pass through as they are.
                url = url.Replace("\\ ", "%20");
                s_logger.Info("Putting VM File " + url);

                var request = (HttpWebRequest) WebRequest.Create(url);
                request.Headers.Add(HttpRequestHeader.Cookie, GetCookie());
                request.Method = "PUT";
                // An empty WebProxy makes the request go direct instead of through the system
                // default proxy.
                request.Proxy = new WebProxy();

                request.Credentials = m_networkCredentials;
                request.ContentType = "application/octet-stream";
                // This timeout covers GetRequestStream and GetResponse, not the individual writes
                // of the stream.
                request.Timeout = timeoutMs;
                // Turning off write buffering together with chunked sending keeps the file out of
                // memory and means no content length has to be known in advance.
                request.AllowWriteStreamBuffering = false;
                request.SendChunked = true;

                using (var fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                {
                    var buf = new byte[bufferSize];
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        int bytesRead;
                        while ((bytesRead = fs.Read(buf, 0, buf.Length)) != 0)
                        {
                            requestStream.Write(buf, 0, bytesRead);
                            // The delegate receives the size of each chunk, not a running total,
                            // and may be null.
                            numWrittenDelegate?.Invoke(bytesRead);
                        }
                    }
                }

                // The upload completes only when the response is read. HTTP error statuses surface
                // here as WebException.
                using (request.GetResponse()) { }
            }
            catch (WebException webException)
            {
                throw new VMBasicsConnectionException(webException.Message);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                throw new VMBasicsConnectionException(se.Message);
            }
            catch (IOException ioe)
            {
                throw new VMBasicsConnectionException(ioe.Message);
            }
            catch (Exception exception)
            {
                s_logger.Info("PutFile exception of type {0}", exception.GetType());
                Error(
                    exception,
                    "error while putting {0}. Error={1} ({2}) ",
                    localFilePath,
                    exception.Message,
                    (exception.InnerException == null ? "null" : exception.InnerException.Message));
            }
        }

        /// <summary>
        /// Downloads a datastore file to localFilePath using the same URL scheme and cookie as the
        /// uploads. Every failure, including a bad m_url, goes to Error.
        /// </summary>
        public void GetFile(
            ManagedObjectReference datacenterMor,
            ManagedObjectReference datastoreMor,
            string remoteFilePath,
            string localFilePath)
        {
            var datacenter = GetDataCenterNameWithAncestors(datacenterMor);
            string datastore = GetDatastoreName(datastoreMor);

            datacenter = EncodeString(datacenter);
            datastore = EncodeString(datastore);

            try
            {
                var host = m_url;
                host = host.Substring(0, host.LastIndexOf("sdk") - 1);
                string urlPath = "/folder" + remoteFilePath + "?dcPath=" + datacenter + "&dsName=" + datastore;
                string url = host + urlPath;
                url = url.Replace("\\ ", "%20");

                s_logger.Info("Getting VM File " + url);

                using (var client = new WebClient())
                {
                    client.Credentials = m_networkCredentials;

                    client.Headers.Add(HttpRequestHeader.Cookie, GetCookie());
                    client.DownloadFile(url, localFilePath);
                }
            }
            catch (Exception exception)
            {
                Error(
                    exception,
                    "error while getting {0}. Error={1} ({2}) ",
                    localFilePath,
                    exception.Message,
                    (exception.InnerException == null ? "null" : exception.InnerException.Message));
            }
        }

        /// <summary>
        /// Uploads the whole file with a single WebClient PUT and uses the timeout given to
        /// MyWebClient. The name lookups and encoding run before the try, so their exceptions reach
        /// the caller unwrapped.
        /// </summary>
        public void PutFileOldFashion(
            ManagedObjectReference datacenterMor,
            ManagedObjectReference datastoreMor,
            string remoteFilePath,
            string localFilePath,
            int timeoutMs)
        {
            var datacenter = GetDataCenterNameWithAncestors(datacenterMor);
            var datastore = GetDatastoreName(datastoreMor);

            datacenter = EncodeString(datacenter);
            datastore = EncodeString(datastore);

            s_logger.Info(
                "Uploading file datacenterName = {0} datastoreName = {1} remoteFilePath = {2} localFilePath = {3}",
                datacenter,
                datastore,
                remoteFilePath,
                localFilePath);

            try
            {
                var host = m_url;
                host = host.Substring(0, host.LastIndexOf("sdk") - 1);
                string urlPath = "/folder" + remoteFilePath + "?dcPath=" + datacenter + "&dsName=" + datastore;
                var url = host + urlPath;
                url = url.Replace("\\ ", "%20");

                s_logger.Info("Putting VM File URL:{0}", url);

                // Any failure here, including a bad URL, becomes VMBasicsConnectionException.
                var client = new MyWebClient(timeoutMs);
                client.Credentials = m_networkCredentials;
                client.Headers.Add(HttpRequestHeader.Cookie, GetCookie());

                client.UploadFile(url, "PUT", localFilePath);
            }
            catch (Exception exception)
            {
                throw new VMBasicsConnectionException(exception.Message);
            }
        }

        /// <summary>
        /// Asks the connector for the API version on every call. A string such as "6.7.2" parses to
        /// Major 6, Minor 7, Build 2.
        /// </summary>
        private Version GetVcenterApiVersion()
        {
            var vcApiVersion = m_basicsConnector.GetServerApiVersion();
            return Version.Parse(vcApiVersion);
        }

        /// <summary>
        /// Encodes once when the Major.Minor version built here equals HypervisorVersion.VCenter67
        /// and Build is below 2; otherwise it encodes twice. A two-part version such as "6.7" has
        /// Build -1 and so counts as below 2. With HttpUtility.UrlEncode, "My DC" encoded once
        /// gives "My+DC" and twice gives "My%2bDC". Every call queries the server version again.
        /// </summary>
        private string EncodeString(string stringToEncode)
        {
            Version apiVersion = GetVcenterApiVersion();
            var hypervisorVersion = new HypervisorVersion(HypervisorType.vCenter, new Version(apiVersion.Major, apiVersion.Minor), GetServerVersionFullName());
            if (hypervisorVersion.Equals(HypervisorVersion.VCenter67) && apiVersion.Build < 2)
            {
                s_logger.Debug("VC version equals 6.7GA or 6.7.1, encoding once");
                stringToEncode = System.Web.HttpUtility.UrlEncode(stringToEncode);
            }
            else
            {
                s_logger.Debug("VC version differs from 6.7GA / 6.7.1, encoding twice");
                stringToEncode = System.Web.HttpUtility.UrlEncode(stringToEncode);
                stringToEncode = System.Web.HttpUtility.UrlEncode(stringToEncode);
            }

            return stringToEncode;
        }

        /// <summary>
        /// The cookie is looked up for m_url, the same address from which the transfer URLs are
        /// built.
        /// </summary>
        private string GetCookie()
        {
            return m_basicsConnector.GetCookie(m_url);
        }

        /// <summary>
        /// Validates in order: the destination folder, a name clash there, a host in the compute
        /// resource, its resource pool, and the datastore info. It then builds the config, adds the
        /// managed-by tag and starts CreateVM_Task. VMware faults go to HandleVMwareFault; other
        /// failures are wrapped in VMBasicsException.
        /// </summary>
        public void CreateVM(
            ManagedObjectReference computeResourceMor,
            ManagedObjectReference datastoreMor,
            string vmName,
            int volSizeMb,
            int memoryMb,
            int numCpus,
            VirtualSCSISharing scsiShareBusMode,
            ManagedObjectReference vmDestinationFolder)
        {
            if (vmDestinationFolder == null)
            {
                var error = "Null destinationFolder";
                s_logger.Info(error);
                throw new ArgumentException(error);
            }

            s_logger.Info("Creating new VM, computeResource={0} datastore={1} vmName={2} volSizeMB={3} memoryMB={4} numCpus={5} scsiShareBusMode={6} in folder={7}",
                computeResourceMor.Value, datastoreMor.Value, vmName, volSizeMb, memoryMb, numCpus, scsiShareBusMode, vmDestinationFolder.Value);

            if (DoesClashingNameExistInFolder(vmDestinationFolder, vmName))
            {
                var error = "object (VM VApp or folder) " + vmName + " already exists in folder " + vmDestinationFolder.Value;
                s_logger.Error(error);
                throw new VMBasicsVMAlreadyExistsException(error);
            }

            ManagedObjectReference[] hostMors = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(computeResourceMor, "host"); // Pick a host

            if (hostMors == null || hostMors.Length == 0)
            {
                string error = "No hosts found in compute resource " + computeResourceMor.Value;
                s_logger.Error(error);
                throw new VMBasicsHostNotFoundException(error);
            }

            // The first host in the compute resource's host array is always the one used.
            var hostMor = hostMors[0];

            var resourcePoolMor = m_basicsConnector.GetMoRefProp(computeResourceMor, "resourcePool");
            if (resourcePoolMor == null)
            {
                var error = "ResourcePool from ComputeResource " + computeResourceMor.Value + " not found";
                s_logger.Error(error);
                throw new VMBasicsException(error);
            }

            var info = m_basicsConnector.GetDynamicProperty<DatastoreInfo>(datastoreMor, "info");
            if (info == null)
            {
                var error = "DatastoreInfo from " + datastoreMor.Value + " not found";
                s_logger.Error(error);
                throw new VMBasicsException(error);
            }

            // The datastore name comes from its info object and is passed on to CreateVMConfig.
            string datastoreName = info.name;

            try
            {
                var config = CreateVMConfig(vmName, datastoreName, volSizeMb, computeResourceMor, hostMor, memoryMb, numCpus, scsiShareBusMode);

                AddManagedByToConfigSpec(config);
                m_basicsConnector.CreateVM_Task(vmDestinationFolder, config, resourcePoolMor, hostMor);
            }
            catch (VMwareFaultException vme)
            {
                HandleVMwareFault("Failed to create " + vmName, vme);
            }
            catch (Exception ex)
            {
                var error = "Failed to create " + vmName;
                s_logger.Error(ex, error);
                throw new VMBasicsException(error, ex);
            }

            s_logger.Info("Virtual Machine {0} Created Successfully", vmName);
        }

        /// <summary>
        /// Starts a hardware upgrade with no target version given. Only VMware faults are handled,
        /// through HandleVMwareFault; other exceptions propagate.
        /// </summary>
        public void UpgradeVmHw(ManagedObjectReference vmMor)
        {
            try
            {
                m_basicsConnector.UpgradeVM_Task(vmMor);
            }
            catch (VMwareFaultException vde)
            {
                HandleVMwareFault("Error while upgrading task", vde);
            }
        }

        /// <summary>
        /// Extracts a number from the config's version string using the configured pattern. For
        /// instance, a pattern of "vmx-(\d+)" applied to "vmx-13" returns 13.
        /// </summary>
        public int GetHwVersion(ManagedObjectReference vmMor)
        {
            var vmConfigInfo = GetVmConfigInfo(vmMor);

            string hwVersionString = vmConfigInfo.version;

            string pattern = m_tweaksRepository.VmHwVersionPattern;

            // The first capture group of the configured pattern must hold the number. A missing
            // group or a non-numeric value throws IxdavanException.
            var match = System.Text.RegularExpressions.Regex.Match(hwVersionString, pattern);
            var group = match.Groups[1];

            if (!group.Success)
            {
                throw new IxdavanException($"Unexpected format of hw version '{hwVersionString}'");
            }

            // TryParse also fails on numbers beyond the int range, which then throws as well.
            var r = int.TryParse(group.Value, out var res);
            if (!r)
            {
                throw new IxdavanException($"Couldn't parse number from '{group.Value}'");
            }

            return res;
        }

        /// <summary>
        /// Raises volSizeMb to c_vmCreateMinimalVolumeSizeMB when it is smaller, lets the connector
        /// build the base spec, and then overwrites the name, annotation, memory, CPU count and
        /// guest id.
        /// </summary>
        private VirtualMachineConfigSpec CreateVMConfig(
            string vmName,
            string datastoreName,
            int volSizeMb,
            ManagedObjectReference computeResourceMor,
            ManagedObjectReference hostMor,
            long memoryMb,
            int numCpus,
            VirtualSCSISharing scsiShareBusMode)
        {
            if (volSizeMb < c_vmCreateMinimalVolumeSizeMB)
            {
                s_logger.Info("CreateVM: volume size too small. Adjusting to " + c_vmCreateMinimalVolumeSizeMB + " MB");
                volSizeMb = c_vmCreateMinimalVolumeSizeMB;
            }

            var config = m_basicsConnector.CreateVmConfigSpec(vmName, datastoreName, volSizeMb, computeResourceMor, hostMor, scsiShareBusMode);

            config.name = vmName;
            config.annotation = "VirtualMachine Annotation";
            config.memoryMB = memoryMb;
            // The Specified flags must be set, or memoryMB and numCPUs are left out of the
            // request.
            config.memoryMBSpecified = true;

            config.numCPUs = numCpus;
            config.numCPUsSpecified = true;

            // The guest id is fixed and does not depend on any parameter.
            config.guestId = "winLonghornGuest";

            return config;
        }

        /// <summary>
        /// Marks the spec as managed by the plugin extension. It changes nothing when the API
        /// version check fails or when the plugin is not installed, and in both cases it only logs.
        /// </summary>
        private void AddManagedByToConfigSpec(VirtualMachineConfigSpec spec)
        {
            string vmName = spec?.name ?? "unknown";

            if (!IsApiVersionGreaterThan5X())
            {
                s_logger.Info("Skipped adding ManagedBy extension to vm={0} since VC version is lower than 5.", vmName);
                return;
            }

            if (!IsPluginInstalled())
            {
                s_logger.Warn("Can't add ManagedBy extension to vm={0} since Ixdavan's plugin is missing in VC, skipped. Maybe run Reconfigure from Diagnostic tool.", vmName);
                return;
            }

            var managedByForIxdavan = new ManagedByInfo();

            managedByForIxdavan.extensionKey = c_pluginKey;
            managedByForIxdavan.type = c_entityVirtualMachineType;

            spec.managedBy = managedByForIxdavan;
        }

        /// <summary>
        /// Clears the managed-by tag by applying a spec whose only content is a managed-by entry
        /// with an empty key and type. Unlike the add path, it runs without checking that the
        /// plugin is installed, and it does nothing when the API version check fails.
        /// </summary>
        public void RemoveManagedByFromVMSpec(ManagedObjectReference vmMor)
        {
            if (!IsApiVersionGreaterThan5X())
            {
                return;
            }

            var managedByForIxdavan = new ManagedByInfo();
            managedByForIxdavan.extensionKey = "";
            managedByForIxdavan.type = "";

            var vmSpec = new VirtualMachineConfigSpec();
            vmSpec.managedBy = managedByForIxdavan;
            ApplyConfigSpec(vmMor, vmSpec);
        }

        /// <summary>
        /// Returns the same key that AddManagedByToConfigSpec writes into new VM specs.
        /// </summary>
        public static string GetIxdavanPluginKey()
        {
            return c_pluginKey;
        }

        #endregion IBasics
    }
}
