/*
 * Deploys a VM from a local OVF descriptor through vCenter's OVF import flow. Execute first
 * rejects a name clash in the target folder, builds an import spec from the descriptor, and starts
 * an import that yields an HttpNfc lease. It polls the lease until it is ready or in error,
 * uploads each referenced disk file over HTTP to the lease's device URLs while reporting progress,
 * and then completes the lease or aborts it. Fields that Execute fills (resource pool, import spec
 * result, total byte count) are read by later steps, so those steps depend on its order.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication;
using Ixdavan.Infra.Diagnostics;
using Ixdavan.Infra.Log;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// One instance performs one deployment: the constructor fixes the targets, the setters tune
    /// the run, and Execute does the work.
    /// </summary>
    internal class OvfDeployer
    {
        private readonly Basics m_basics;

        private readonly ManagedObjectReference m_hostMor;
        private readonly ManagedObjectReference m_datastoreMor;
        private readonly ManagedObjectReference m_computeResourceMor;
        private readonly ManagedObjectReference[] m_networkMors;

        /// <summary>
        /// Local path of the .ovf descriptor; disk files are resolved relative to its directory.
        /// </summary>
        private readonly string m_ovfFile;
        private readonly ManagedObjectReference m_folderMor;
        private readonly string m_newEntityName;
        /// <summary>
        /// Execute fills this from the import spec's file item sizes. It seeds OvfLeaseUpdater's
        /// total and must be non-zero before a lease is requested.
        /// </summary>
        private long m_ovfFileBytes;
        private ManagedObjectReference m_resourcePoolMor;
        /// <summary>
        /// Import spec result shared by Execute and Deploy; Deploy matches its fileItem entries to
        /// the lease's device URLs.
        /// </summary>
        private OvfCreateImportSpecResult m_ovfCreateImportSpec;

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public OvfDeployer(Basics basics,
            ManagedObjectReference hostMor,
            ManagedObjectReference datastoreMor,
            ManagedObjectReference computeResourceMor,
            ManagedObjectReference[] networkMors,
            string ovfFile,
            ManagedObjectReference folderMor,
            string newEntityName)
        {
            m_basics = basics;
            m_hostMor = hostMor;
            m_datastoreMor = datastoreMor;
            m_computeResourceMor = computeResourceMor;
            m_networkMors = networkMors;
            m_ovfFile = ovfFile;
            m_folderMor = folderMor;
            m_newEntityName = newEntityName;
        }

        internal bool AddManagedBy { private get; set; }
        internal bool IsThinProvisioning { private get; set; }
        internal int TimeoutInMilliSeconds { private get; set; }

        /// <summary>
        /// Creates the actual VM - files that reside in the host and actually consume hardware.
        /// </summary>
        /// <returns>A moref to the newly created vm</returns>
        internal ManagedObjectReference Execute()
        {
            s_logger.Info("Start create VM from OVF file");

            // Throws VMBasicsVMAlreadyExistsException before anything is created on the server.
            ValidationsBeforeOperation();

            // Must run before PrepareOvfCreateImportSpecResult, which passes m_resourcePoolMor to
            // CreateImportSpec.
            m_resourcePoolMor = m_basics.GetMoRefProp(m_computeResourceMor, "resourcePool");

            m_ovfCreateImportSpec = PrepareOvfCreateImportSpecResult();

            // Calls Basics.Error; the null return is reached only if that call returns.
            if (m_ovfCreateImportSpec == null)
            {
                Basics.Error("Can't initiate OvfCreateImportSpecResult");
                return null;
            }

            LogCreateImportSpecErrors(m_ovfCreateImportSpec);

            m_ovfFileBytes = CalculateOvfFileSize(m_ovfCreateImportSpec);
            // Zero comes from a missing, empty or all-zero-size fileItem list. Throwing here
            // happens before ImportVApp opens a lease, so there is nothing to abort.
            if (m_ovfFileBytes == 0)
            {
                throw new VMBasicsOfvImportSpecCreationException(
                    "Corrupt OVF import settings. Something is not supported on this environment ");
            }

            var httpNfcLeaseMor = m_basics.ImportVApp(m_resourcePoolMor, m_ovfCreateImportSpec.importSpec, m_folderMor, m_hostMor);

            // Blocks, polling every 500 ms with no upper limit, until the lease reports ready or
            // error.
            var state = OvfWaitUntilLeaseIsReady(httpNfcLeaseMor);

            if (state.Equals("ready"))
            {
                Deploy(httpNfcLeaseMor);
            }
            else if (state.Equals("error"))
            {
                Basics.Error("Error in receive lease to execute the deploy operation. check for errors in vCenter");
            }
            else
            {
                s_logger.Warn("unexpected httpNfcLeaseMor state: {0} (implementation changed?)", state);
            }

            // Looked up by name in the target folder rather than read from the lease; a null
            // result skips the ManagedBy step and is returned as is.
            var vmMor = m_basics.GetObjectInFolder(m_folderMor, m_newEntityName, false);
            if (vmMor != null && AddManagedBy)
            {
                AddManagedByToVMSpec(vmMor);
            }
            return vmMor;
        }

        /// <summary>
        /// Uploads every disk file the lease asks for, keeping the lease's progress updated, then
        /// completes the lease; on failure it aborts the lease and rethrows.
        /// </summary>
        private void Deploy(ManagedObjectReference httpNfcLeaseMor)
        {
            s_logger.Info("Lease is ready. Start upload files.");

            // Receives the total byte count from the import spec; each uploaded chunk length is
            // passed to its Update.
            var ovfLeaseUpdater = new OvfLeaseUpdater(m_basics, httpNfcLeaseMor, m_ovfFileBytes);

            var info = m_basics.GetDynamicProperty<HttpNfcLeaseInfo>(httpNfcLeaseMor, "info");

            // Each device URL has an importKey that pairs it with the OVF file items whose
            // deviceId matches.
            HttpNfcLeaseDeviceUrl[] deviceUrls = info.deviceUrl;

            // A non-zero tweak value lets a ProtocolViolationException during upload be tolerated,
            // subject to the byte-count check after the loop.
            bool isIgnoringProtocolViolationException = Tweaks.Get<ZTweaksRepository>().IgnoreProtocolViolationExceptionOnOvfDeployment.Value != 0;
            ProtocolViolationException realProtocolException = null;
            // bytesSent sums the chunks reported by the upload callback, and totalBytesToSend sums
            // the local file lengths; the two are compared only when a protocol violation was
            // tolerated.
            long bytesSent = 0;
            long totalBytesToSend = 0;
            try
            {
                if (deviceUrls != null)
                {
                    foreach (HttpNfcLeaseDeviceUrl deviceUrl in deviceUrls)
                    {
                        // When the URL's host part is a literal asterisk, the ESX host's name
                        // replaces it and the scheme and path are kept; a URL naming a real host
                        // does not match and stays unchanged.
                        var url = Regex.Replace(deviceUrl.url, "^(https://)(\\*)(/.*)$",
                            match => match.Groups[1].Value + m_basics.GetDynamicProperty<string>(m_hostMor, "name") + match.Groups[3].Value);

                        var hostName = m_basics.GetHostNameFromUrl(url);

                        // Certificate problems are ignored for this one host, which is why the
                        // name is taken from the rewritten URL.
                        Ixdavan.Infra.Communication.ServicePoint.CertificatesTrustManager.IgnoreCertificateProblemsOnHost(hostName);

                        // Several file items may match one device URL; each match is uploaded to
                        // that same URL in turn.
                        for (int j = 0; j < m_ovfCreateImportSpec.fileItem.Length; j++)
                        {
                            OvfFileItem ovfFileItem = m_ovfCreateImportSpec.fileItem[j];

                            if (deviceUrl.importKey.Equals(ovfFileItem.deviceId))
                            {
                                // Path.GetDirectoryName gives an empty string for a bare file
                                // name. With the descriptor in C:\ovf, an item path of disk1.vmdk
                                // takes the second branch and becomes C:\ovf\disk1.vmdk, while
                                // sub\disk1.vmdk takes the first branch and becomes
                                // C:\ovf\sub\disk1.vmdk.
                                var relativeUrlOfVmdk = Path.GetDirectoryName(ovfFileItem.path);
                                var vmdkFilePath = (relativeUrlOfVmdk != "") ? Path.Combine(Path.GetDirectoryName(m_ovfFile), ovfFileItem.path) :
                                    Path.GetDirectoryName(m_ovfFile) + Path.DirectorySeparatorChar + Path.GetFileName(ovfFileItem.path);

                                var fileInfo = new System.IO.FileInfo(vmdkFilePath);
                                // Counted from the local file length, not from the size the import
                                // spec reported for the item.
                                totalBytesToSend += fileInfo.Length;

                                try
                                {
                                    OvfUploadVmdkFile(ovfFileItem.create,
                                        url,
                                        vmdkFilePath,
                                        writtenBytes =>
                                        {
                                            ovfLeaseUpdater.Update(writtenBytes);
                                            bytesSent += writtenBytes;
                                        },
                                        TimeoutInMilliSeconds);
                                }
                                catch (ProtocolViolationException protocolViolation)
                                {
                                    s_logger.Error(protocolViolation, "Got protocol violation exception");
                                    // Without the tweak the exception propagates to the outer
                                    // catch, which aborts the lease.
                                    if (!isIgnoringProtocolViolationException)
                                    {
                                        throw;
                                    }

                                    realProtocolException = protocolViolation;
                                    s_logger.Warn("Ignoring protocol violation execption.");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure lands here, including a rethrown protocol violation. Progress is
                // pushed to 100, the lease is aborted with a generic fault, and the exception is
                // rethrown unchanged.
                s_logger.Error(e, "Failed to upload OVF file");
                // Abort lease
                m_basics.HttpNfcLeaseProgress(httpNfcLeaseMor, 100);

                var fault = new LocalizedMethodFault();
                fault.fault = new GenericVmConfigFault { reason = "Error" };
                m_basics.HttpNfcLeaseAbort(httpNfcLeaseMor, fault);
                throw;
            }

            // Runs outside the try, so throwing the saved exception here does not abort the lease.
            if (realProtocolException != null)
            {
                s_logger.Warn("Ignored protocol violation exception bytes sent={0} total bytes={1}", bytesSent, m_ovfFileBytes);
                // The violation is accepted only when the bytes reported by the callback equal the
                // summed local file lengths. For example, 2 GiB sent of 2 GiB passes, while 1.5
                // GiB of 2 GiB rethrows.
                if (bytesSent != totalBytesToSend)
                {
                    s_logger.Error("not all bytes had been sent");
                    throw realProtocolException;
                }

                s_logger.Warn("Got protocol violation exception although all bytes had sent. Considering OVF deployment successful.");
            }

            m_basics.HttpNfcLeaseProgress(httpNfcLeaseMor, 100);
            m_basics.HttpNfcLeaseComplete(httpNfcLeaseMor);
            s_logger.Info("Finished creating {0}", m_newEntityName);
        }

        /// <summary>
        /// Reads the descriptor text and sends it, with the resource pool, datastore and generated
        /// parameters, to vCenter's CreateImportSpec. A missing descriptor file raises
        /// FileNotFoundException.
        /// </summary>
        private OvfCreateImportSpecResult PrepareOvfCreateImportSpecResult()
        {
            ManagedObjectReference ovfManagerRef = m_basics.OvfManager;

            string ovfDescriptor = OvfReadTextFile(m_ovfFile);
            if (ovfDescriptor == null)
            {
                throw new FileNotFoundException("OVF Descriptor file was not found in path: " + m_ovfFile);
            }

            OvfCreateImportSpecParams importSpecParams = OvfGetImportSpecParams(
                m_newEntityName,
                m_hostMor,
                m_networkMors,
                IsThinProvisioning);

            s_logger.Info("Creating Ovf Import Spec");
            return m_basics.CreateImportSpec(ovfManagerRef,
                ovfDescriptor,
                m_resourcePoolMor,
                m_datastoreMor,
                importSpecParams);
        }

        private void ValidationsBeforeOperation()
        {
            if (m_basics.DoesClashingNameExistInFolder(m_folderMor, m_newEntityName))
            {
                var msg = $"object (VM VApp or folder) {m_newEntityName} already exist in folder {m_folderMor.Value}. Can't create an entity with the same name.";
                s_logger.Error(msg);
                throw new VMBasicsVMAlreadyExistsException(msg);
            }
        }

        /// <summary>
        /// Logs CreateImportSpec errors at error level and warnings at warn level; null or empty
        /// arrays are skipped, and nothing is thrown.
        /// </summary>
        private static void LogCreateImportSpecErrors(OvfCreateImportSpecResult ovfImportResult)
        {
            if (ovfImportResult.error != null && ovfImportResult.error.Length > 0)
            {
                var messages = ConcatenateTheMessages(ovfImportResult.error);
                s_logger.Error("Errors where returned from vCenter's CreateImportSpec: {0}", messages);
            }
            if (ovfImportResult.warning != null &&
                ovfImportResult.warning.Length > 0)
            {
                var messages = ConcatenateTheMessages(ovfImportResult.warning);
                s_logger.Warn("Warnings where returned from vCenter's CreateImportSpec: {0}", messages);
            }
        }

        /// <summary>
        /// Puts a newline before each fault's localized message, so faults with messages a and b
        /// give newline, a, newline, b; an empty array gives an empty string.
        /// </summary>
        private static string ConcatenateTheMessages(LocalizedMethodFault[] returnedMessages)
        {
            string concInformation = string.Empty;

            foreach (var currErr in returnedMessages)
            {
                concInformation = string.Format("{0}\n{1}", concInformation, currErr.localizedMessage);
            }
            return concInformation;
        }

        // Returns the contents of the Ovf descriptor .ovf file.
        private static string OvfReadTextFile(string filePath)
        {
            // A missing file yields null, which PrepareOvfCreateImportSpecResult turns into
            // FileNotFoundException; otherwise the whole file is read into memory.
            if (!File.Exists(filePath)) return null;

            using (TextReader reader = new StreamReader(filePath))
            {
                string text = reader.ReadToEnd();
                reader.Close();
                return text;
            }
        }

        private OvfCreateImportSpecParams OvfGetImportSpecParams(
            string newEntityName,
            ManagedObjectReference hostMor,
            ManagedObjectReference[] networkMors,
            bool isThinProvisioning)
        {
            var importSpecParams = new OvfCreateImportSpecParams();

            importSpecParams.hostSystem = hostMor;
            importSpecParams.locale = "US";
            importSpecParams.entityName = newEntityName;
            importSpecParams.deploymentOption = ""; // Passing "" means use the default from the OVF

            if (isThinProvisioning)
            {
                importSpecParams.diskProvisioning = "thin";
            }
            else
            {
                importSpecParams.diskProvisioning = "thick";
            }

            OvfNetworkMapping[] networkMap;

            if (networkMors != null)
            {
                networkMap = new OvfNetworkMapping[networkMors.Length];
                for (int j = 0; j < networkMap.Length; j++)
                {
                    networkMap[j] = new OvfNetworkMapping();
                    networkMap[j].network = networkMors[j];
                }
            }
            else
            {
                ManagedObjectReference[] networks = m_basics.GetDynamicProperty<ManagedObjectReference[]>(hostMor, "network");
                if (networks == null || networks.Length == 0)
                {
                    // Calls Basics.Error when the host has no networks; if that call returns, this
                    // method returns null.
                    Basics.Error("Can't find any network in host {0}", hostMor.Value);
                    return null;
                }
                var om = new OvfNetworkMapping();
                om.network = networks[0];
                // With no explicit networks, two mappings are made, and both point at the host's
                // first network.
                networkMap = new[] { om, new OvfNetworkMapping { network = networks[0] } };
            }

            for (int j = 0; j < networkMap.Length; j++)
            {
                // Names follow the index: 0 gives VM Network, 1 gives VM Network1 and 2 gives VM
                // Network2, so three networks map in that order.
                networkMap[j].name = "VM Network" + (j == 0 ? "" : j.ToString());
            }

            importSpecParams.networkMapping = networkMap;

            importSpecParams.propertyMapping = null;

            return importSpecParams;
        }

        /// <summary>
        /// Adds up the size of every file item in the import spec; a null or empty list logs an
        /// error and returns 0, which Execute rejects.
        /// </summary>
        private static long CalculateOvfFileSize(OvfCreateImportSpecResult ovfImportResult)
        {
            OvfFileItem[] ovfFileItems = ovfImportResult.fileItem;

            long totalSizeInBytes = 0;
            if (ovfFileItems != null && ovfFileItems.Length > 0)
            {
                foreach (OvfFileItem oFileItem in ovfFileItems)
                {
                    totalSizeInBytes += oFileItem.size;
                }

                s_logger.Info("Total bytes to copy {0}", totalSizeInBytes);
            }
            else
            {
                s_logger.Error("{0}! import operation is going to fail. Total bytes to copy 0", ovfFileItems != null ?
                    "ovfImportResult contains no files" : "ovfImportResult.fileItem was null");
            }

            return totalSizeInBytes;
        }

        /// <summary>
        /// Polls the lease state every 500 ms with no timeout or cancellation and returns only
        /// ready or error; any other state keeps the loop going. The state comes back as an XmlNode
        /// array, and the text of its second node is used.
        /// </summary>
        private string OvfWaitUntilLeaseIsReady(ManagedObjectReference httpNfcLeaseMor)
        {
            while (true)
            {
                var getState = m_basics.GetDynamicProperty<System.Xml.XmlNode[]>(httpNfcLeaseMor, "state");
                var state = getState[1].InnerText;
                s_logger.Info("Current state is:" + state);
                if (state.Equals("ready") || state.Equals("error"))
                {
                    return state;
                }
                Thread.Sleep(500);
            }
        }

        // This method actually uploads the file provided in the localFilePath to the esx/vCenter in this case - via the url specified in urlStr
        private void OvfUploadVmdkFile(bool isCreate, string urlStr, string localFilePath, UploadFileStatusDelegate uploadUpdateStatus, int timeoutMs)
        {
            // Only ProtocolViolationException escapes this method. Every other failure, including
            // a non-success HTTP response that GetResponse raises as WebException, is passed to
            // Basics.Error with the file path.
            try
            {
                s_logger.Info("Going to upload {0} to {1}", localFilePath, urlStr);
                using (var vmdkFileStream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                {
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(urlStr);
                    // An empty WebProxy has no address, so the request goes directly to the host
                    // rather than through the default system proxy.
                    httpRequest.Proxy = new WebProxy();
                    httpRequest.ServicePoint.Expect100Continue = true;
                    httpRequest.Method = isCreate ? "PUT" : "POST";
                    httpRequest.ContentType = "application/x-vnd.vmware-streamVmdk";
                    httpRequest.Timeout = timeoutMs;
                    // The content length is the full file size and write buffering is off, so the
                    // body streams from disk without being held in memory.
                    httpRequest.ContentLength = vmdkFileStream.Length;
                    httpRequest.AllowWriteStreamBuffering = false;

                    var written = 0;
                    using (Stream httpStream = httpRequest.GetRequestStream())
                    {
                        // The file is sent in chunks of up to 1 MiB (1,048,576 bytes); a 2.5 MiB
                        // file takes three writes and three callbacks.
                        byte[] buffer = new byte[1024 * 1024];
                        int len;
                        while ((len = vmdkFileStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            httpStream.Write(buffer, 0, len);
                            if (uploadUpdateStatus != null)
                            {
                                written += len;
                                uploadUpdateStatus(len);
                            }
                        }
                        vmdkFileStream.Close();
                        httpStream.Close();
                    }

                    using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                    {
                        s_logger.Info("Completed uploading file {0}. wrote {1} [bytes] response status: {2}", localFilePath, written, httpResponse.StatusCode);
                        httpResponse.Close();
                    }
                }
            }
            catch (ProtocolViolationException)
            {
                // re-throwing to be catched by the calling module
                throw;
            }
            catch (Exception e)
            {
                Basics.Error("error while inserting {0} into vm. Exception {1}", localFilePath, e);
            }
        }

        /// <summary>
        /// Returns without changes when the API version is too low or the plugin is not registered.
        /// Otherwise it applies a config spec whose only set field is managedBy, naming the
        /// plugin's extension key and the VirtualMachine type.
        /// </summary>
        private void AddManagedByToVMSpec(ManagedObjectReference vmMor)
        {
            string vmMorValue = vmMor?.Value ?? "unknown";
            if (!m_basics.IsApiVersionGreaterThan5X())
            {
                s_logger.Info("Skipped adding ManagedBy extension to vm={0}, since VC version is lower than 5.", vmMorValue);
                return;
            }

            if (!m_basics.IsPluginInstalled())
            {
                s_logger.Warn("Can't add ManagedBy extension to vm={0}, since Ixdavan's plugin is missing in VC, skipped. Maybe run Reconfigure from Diagnostic tool.", vmMorValue);
                return;
            }

            var managedByMorSpec = new ManagedByInfo();
            managedByMorSpec.extensionKey = "com.ixdavan.plugin";
            managedByMorSpec.type = "VirtualMachine";
            var vmSpec = new VirtualMachineConfigSpec();
            vmSpec.managedBy = managedByMorSpec;
            m_basics.ApplyConfigSpec(vmMor, vmSpec);
        }
    }
}
