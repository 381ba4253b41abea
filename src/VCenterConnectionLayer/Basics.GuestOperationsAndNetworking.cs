/*
 * Partial piece of Basics that hands guest-OS process and file work, property-collector calls,
 * datastore refreshes, and cluster, port group and VM network changes to the shared
 * m_basicsConnector. Guest operations first resolve the connector to the interface they need
 * through GetGuestOsBasics, log the request, then delegate unchanged. The other methods read
 * managed-object properties by name (resourcePool, owner, recentTask, config and so on), build
 * vSphere spec objects and submit them through ApplyConfigSpec or connector task calls. The
 * connector is shared state: PerformActionWithTimeout temporarily swaps its Timeout, and
 * CleanUpZalrolinTasks opens a task collector on it that is always destroyed afterwards.
 */
using System;
using System.Net;
using System.Collections.Generic;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.StorageInterfaces;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using System.Linq;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using Ixdavan.Zalrolin.Common.CheckpointEngine;
using VimSoapVirtualDiskManagerShim;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <summary>
        /// Casts the connector with 'as', so a connector that does not implement T makes every
        /// guest operation throw ApplicationException here, before anything is logged or sent.
        /// </summary>
        private T GetGuestOsBasics<T>()
            where T : class
        {
            T guestOsBasics = m_basicsConnector as T;
            if (guestOsBasics == null)
                throw new ApplicationException($"{typeof(T)} error - {nameof(m_basicsConnector)} perform guest service operations.");
            return guestOsBasics;
        }

        /// <summary>
        /// Returns the connector's long result unchanged; GetProcess below takes a long process id.
        /// vmMor.Value is read in the log line, so a null vmMor fails here before the connector is
        /// called, as in every guest method of this file.
        /// </summary>
        public long RunProcess(ManagedObjectReference vmMor, GuestAuthentication auth, string programPath, string programArguments, string workingDirectory)
        {
            IProcessGuestOsBasics processBasics = GetGuestOsBasics<IProcessGuestOsBasics>();
            s_logger.Info($"runing process path: {programPath} with arguments: {programArguments} , over vm:{vmMor.Value}");
            return processBasics.RunProcess(vmMor, auth, programPath, programArguments, workingDirectory);
        }

        public GuestProcessInfo GetProcess(ManagedObjectReference vmMor, GuestAuthentication auth, long processId)
        {
            IProcessGuestOsBasics processBasics = GetGuestOsBasics<IProcessGuestOsBasics>();
            s_logger.Info($"getting process status with pid: {processId} , over vm:{vmMor.Value}");
            return processBasics.GetProcess(vmMor, auth, processId);
        }

        public void MakeDirectory(ManagedObjectReference vmMoref, GuestAuthentication auth, string directory, bool createParentDirectories)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            s_logger.Info($"making directory: {directory} , over vm:{vmMoref.Value}");
            fileBasics.MakeDirectory(vmMoref, auth, directory, createParentDirectories);
        }

        /// <summary>
        /// Only obtains the transfer information from the connector; no file bytes are moved by
        /// this method.
        /// </summary>
        public FileTransferInformation BeginDownloadFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            s_logger.Info($"getting download file information '{guestFilePath}' from vm:{vmMor.Value}");
            return fileBasics.BeginDownloadFile(vmMor, auth, guestFilePath);
        }

        /// <summary>
        /// guestFileSize and overwriteExisting go to the connector as given, and its string result
        /// is returned without change.
        /// </summary>
        public string BeginUploadFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath, GuestFileAttributes guestFileAttributes, long guestFileSize, bool overwriteExisting)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            s_logger.Info($"getting upload file information '{guestFilePath}' to vm:{vmMor.Value}");
            return fileBasics.BeginUploadFile(vmMor, auth, guestFilePath, guestFileAttributes, guestFileSize, overwriteExisting);
        }

        /// <summary>
        /// skip and take stay nullable all the way to the connector, so leaving them null lets the
        /// connector decide on paging.
        /// </summary>
        public GuestListFileInfo ListFiles(ManagedObjectReference vmMor, GuestAuthentication auth, string guestDirectoryPath, int? skip, int? take, string searchPattern)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            s_logger.Info($"getting files / directories list information '{guestDirectoryPath}' from vm:{vmMor.Value}");
            return fileBasics.ListFiles(vmMor, auth, guestDirectoryPath, skip, take, searchPattern);
        }

        public void MoveFile(ManagedObjectReference vmMor, GuestAuthentication auth, string sourceGuestFilePath, string destinationGuestFilePath, bool overwriteExisting)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            s_logger.Info($"moving file '{sourceGuestFilePath}' to '{destinationGuestFilePath}' on vm:{vmMor.Value}");
            fileBasics.MoveFile(vmMor, auth, sourceGuestFilePath, destinationGuestFilePath, overwriteExisting);
        }

        public void DeleteFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            s_logger.Info($"deleting file '{guestFilePath}' on vm:{vmMor.Value}");
            fileBasics.DeleteFile(vmMor, auth, guestFilePath);
        }

        public void DeleteDirectory(ManagedObjectReference vmMor, GuestAuthentication auth, string directory, bool isRecursive)
        {
            IFileGuestOsBasics fileBasics = GetGuestOsBasics<IFileGuestOsBasics>();
            // nameof puts the literal parameter names 'directory' and 'isRecursive' into the log
            // text next to their values.
            s_logger.Info($"deleting {nameof(directory)} '{directory}' {nameof(isRecursive)}={isRecursive} on vm:{vmMor.Value}");
            fileBasics.DeleteDirectory(vmMor, auth, directory, isRecursive);
        }

        /// <summary>
        /// Reads the VM's recentTask list and keeps those tasks whose info has the given
        /// descriptionId and is in the running state; a null list gives an empty sequence.
        /// </summary>
        public IEnumerable<ManagedObjectReference> GetVmRunningTasks(ManagedObjectReference vmMor, string taskDescriptionId)
        {
            s_logger.Debug($"GetVmRunningTasks for vm {vmMor.Value}");

            ManagedObjectReference[] tasks = GetDynamicPropertyOrNull<ManagedObjectReference[]>(vmMor, "recentTask");

            if (tasks == null)
            {
                s_logger.Debug($"VM {vmMor.Value} tasks are null");
                return Enumerable.Empty<ManagedObjectReference>();
            }

            // String.Join writes each reference's ToString, separated by "; ", so the whole
            // recent-task list is logged before filtering.
            s_logger.Debug($"VM running tasks: {String.Join("; ", (object[])tasks)}");

            // Where is deferred: each task's info property is fetched only when the caller
            // enumerates, and again on every new enumeration. The 'is TaskInfo tmi' pattern also
            // drops tasks whose info comes back null.
            return tasks.Where(taskMor => GetDynamicProperty<TaskInfo>(taskMor, "info") is TaskInfo tmi
                                          && tmi.descriptionId == taskDescriptionId
                                          && tmi.state == TaskInfoState.running);
        }

        /// <summary>
        /// This method and the four after it pass straight to the connector with no logging or
        /// error handling, so any exception reaches the caller as is.
        /// </summary>
        public UpdateSet CheckForUpdates(ManagedObjectReference pcMor, string version)
        {
            return m_basicsConnector.CheckForUpdates(pcMor, version);
        }

        public UpdateSet WaitForUpdates(ManagedObjectReference pcMor, string version)
        {
            return m_basicsConnector.WaitForUpdates(pcMor, version);
        }

        public void CancelWaitForUpdate(ManagedObjectReference pcMor)
        {
            m_basicsConnector.CancelWaitForUpdates(pcMor);
        }

        public ManagedObjectReference CreateFilter(ManagedObjectReference pcMor, PropertyFilterSpec filterSpec, bool partialUpdates)
        {
            return m_basicsConnector.CreateFilter(pcMor, filterSpec, partialUpdates);
        }

        public void DestroyPropertyFilter(ManagedObjectReference pfs)
        {
            m_basicsConnector.DestroyPropertyFilter(pfs);
        }

        public ComputeResourceConfigInfo GetComputeResourceConfiguration(ManagedObjectReference computeResourceMor)
        {
            s_logger.Info("GetComputeResourceConfiguration called, computeResourceMor = {0}", computeResourceMor.Value);
            // Reads the configurationEx property of the compute resource; when it is null Error is
            // called, and should Error return instead of throwing, the caller gets null.
            ComputeResourceConfigInfo clusterConfigInfo = this.m_basicsConnector.GetDynamicProperty<ComputeResourceConfigInfo>(computeResourceMor, "configurationEx");
            if (clusterConfigInfo == null)
                Error("Can't get ConfigInfo");
            return clusterConfigInfo;
        }



        public void SetClusterConfiguration(ManagedObjectReference computeResourceMor, ClusterConfigSpecEx config)
        {
            s_logger.Info($"SetClusterConfiguration called, computeResourceMor = {computeResourceMor.Value}, config={config}");
            // VMware faults go to HandleVMwareFault with a message naming the cluster, all other
            // exceptions to Error. Any value the task call returns is not kept.
            try
            {
                m_basicsConnector.ReconfigureComputeResource_Task(computeResourceMor, config);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault($"Failed in reconfiguring cluster {computeResourceMor.Value}", e);
            }
            catch (Exception e)
            {
                Error(e, "Failed reconfigure cluster {0}", computeResourceMor.Value);
            }
            // Reached after the call returns, or after a catch handler returns without throwing.
            s_logger.Info($"Succeeded reconfigure cluster {computeResourceMor.Value}");
        }

        public bool IsVMInCluster(ManagedObjectReference vmMor)
        {
            // A VM's resource pool is owned either by a cluster or by a standalone compute
            // resource, so the owner's type string decides membership. Example: a pool owned by a
            // standalone host has owner type ComputeResource, giving false. A VM with no resource
            // pool also gives false.
            var rp = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(vmMor, "resourcePool");
            if (rp != null)
            {
                var owner = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(rp, "owner");
                return owner.type == "ClusterComputeResource";
            }
            return false;
        }

        public ManagedObjectReference GetVMCluster(ManagedObjectReference vmMor)
        {
            // Returns the pool's owner whatever its type, so for a VM on a standalone host this is
            // not a cluster. Use IsVMInCluster or check owner.type when a cluster is required.
            // Returns null when the VM has no resource pool.
            var rp = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(vmMor, "resourcePool");
            if (rp != null)
            {
                var owner = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(rp, "owner");
                return owner;
            }

            return null;
        }
        public ManagedObjectReference GetDataCenterVMFolerMor(ManagedObjectReference datacenterMor)
        {
            // Reads the datacenter's vmFolder property, the root folder under which that
            // datacenter's VMs are placed.
            return m_basicsConnector.GetMoRefProp(datacenterMor, "vmFolder");
        }

        public int CleanUpZalrolinTasks(Func<TaskInfo, bool> filterFunc)
        {
            // Only queued and running tasks reach the collector, so finished tasks are never
            // passed to filterFunc.
            var filter = new TaskFilterSpec { state = new[] {TaskInfoState.queued, TaskInfoState.running}};
            var collector = m_basicsConnector.CreateCollectorForTasks(filter);
            try
            {
                // Resets the collector's read position before paging forward, so reading starts
                // from the beginning of the matching tasks.
                m_basicsConnector.RewindCollector(collector);
                var batchSize = 10;
                var readNextTasks = m_basicsConnector.ReadNextTasks(collector, batchSize);

                int tasksCount = 0;
                int successfulCount = 0;
                int failedCount = 0;
            
                // Pages through the tasks ten at a time until the connector returns null or an
                // empty batch. Example: 23 matching tasks are read as 10, 10 and 3, then an empty
                // batch ends the loop, and the method returns 23. The return value counts every
                // task read, not only the cancelled ones.
                while (readNextTasks != null && readNextTasks.Length > 0)
                {
                    tasksCount += readNextTasks.Length;
                    for (int i = 0; i < readNextTasks.Length; ++i)
                    {
                        // An exception from filterFunc or from CancelTask counts that task as
                        // failed and moves on, so one bad task does not stop the cleanup of the
                        // rest.
                        try
                        {
                            if (filterFunc(readNextTasks[i]))
                            {
                                CancelTask(readNextTasks[i].task);
                                successfulCount++;
                            }
                        }
                        catch
                        {
                            s_logger.Info("Could not clean up task {0}, continuing", readNextTasks[i].descriptionId);
                            failedCount++;
                        }
                    }
                    readNextTasks = m_basicsConnector.ReadNextTasks(collector, batchSize);
                }
                s_logger.Info("{0} queued and running were found, {1} were canceled, {2} we failed to cancel", tasksCount, successfulCount, failedCount);
                return tasksCount;
            }
            finally
            {
                // Runs on every exit path, including an exception from ReadNextTasks, so the
                // server-side collector is not left open.
                m_basicsConnector.DestroyCollector(collector);
            }
        }

        public void SetVslaFilterParameters(ManagedObjectReference vmMor, int nicIndex,
            VslaFenceFilterParameters parameters)
        {
            // Builds three per-adapter extraConfig keys. Example: nicIndex 1 and FilterIndex 0
            // give ethernet1.filter0.name, ethernet1.filter0.param0 and ethernet1.filter0.param1.
            int i = parameters.FilterIndex;
            var pn = $"ethernet{nicIndex}.filter{i}.name";
            var p0 = $"ethernet{nicIndex}.filter{i}.param0";
            var p1 = $"ethernet{nicIndex}.filter{i}.param1";
            var extraConfigs = new[]
            {
                new OptionValue { key = pn, value = parameters.Name },
                new OptionValue { key = p0, value = parameters.Param0 },
                new OptionValue { key = p1, value = parameters.Param1 }

            };

            // ToDictionary would throw on a repeated key; the three keys here always differ
            // because of their name, param0 and param1 suffixes.
            s_logger.Info("extraConfigs: {0}", extraConfigs.ToDictionary(optionValue => optionValue.key, optionValue => optionValue.value).DictionaryAsString());

            var configSpec = new VirtualMachineConfigSpec { extraConfig = extraConfigs };

            // The spec sets only extraConfig, so ApplyConfigSpec changes just these three VM
            // options.
            ApplyConfigSpec(vmMor, configSpec);
        }

        private static bool IsVApp(ManagedObjectReference mor)
        {
            // Exact, case-sensitive comparison with the VirtualApp type name; any other managed
            // type counts as a VM entry for the recursion below.
            return mor.type.Equals("VirtualApp");
        }

        private static int CalculatePowerOnTimeoutInMsForVMInsideVApp(VAppEntityConfigInfo entity)
        {
            // Adds the tweak's per-VM value to the start delay turned from seconds to
            // milliseconds, but only when a startAction is set. Example: tweak 60000 and
            // startDelay 30 give 90000. The int cast applies to the tweak value alone.
            return (int) Tweaks.Get<ZTweaksRepository>().VAppPowerOnTimeoutPerVm + (entity.startAction != null ? 1000 * entity.startDelay : 0);
        }

        private static int CalculatePowerOffTimeoutInMsForVMInsideVApp(VAppEntityConfigInfo entity)
        {
            // Same as the power-on calculation, using stopAction and stopDelay. Example: tweak
            // 30000 and stopDelay 10 give 40000.
            return (int) Tweaks.Get<ZTweaksRepository>().VAppPowerOffTimeoutPerVm + (entity.stopAction != null ? 1000 * entity.stopDelay : 0);
        }

        private int RecursivelySumForVAppVMs(ManagedObjectReference vAppMor, Func<VAppEntityConfigInfo, int> vmFunc)
        {
            // Walks the vApp's entityConfig list, recursing into nested vApps and applying vmFunc
            // to every other entity. Example: a vApp holding two VMs and a child vApp with one VM
            // calls vmFunc three times and returns the sum. Either timeout calculator above fits
            // as vmFunc.
            return GetVAppConfigInfo(vAppMor).entityConfig.Sum(entity => IsVApp(entity.key) ? RecursivelySumForVAppVMs(entity.key, vmFunc) : vmFunc(entity));
        }

        private void PerformActionWithTimeout(Action action, int timeoutInMilliseconds)
        {
            // Saves the connector's current Timeout so the finally block can put it back after the
            // action.
            var originalTimeout = m_basicsConnector.Timeout;
            s_logger.Info("origTO={0} TO={1}", originalTimeout, timeoutInMilliseconds);
            try
            {
                // Timeout lives on the shared connector, so any other call made on it while action
                // runs also sees the temporary value.
                m_basicsConnector.Timeout = timeoutInMilliseconds;
                action();
            }
            catch (Exception e)
            {
                s_logger.Info(e, "caught exception");
                // A bare rethrow keeps the original stack trace; the catch only adds a log entry.
                throw;
            }
            finally
            {
                m_basicsConnector.Timeout = originalTimeout;
            }
        }

        public DateTime GetServerTime()
        {
            return m_basicsConnector.GetServerTime();
        }

        /// <summary>
        /// This method and the next three hand datastore refresh work straight to the connector.
        /// For the async form, userState is passed on unchanged, and
        /// RegisterRefreshDatastoreComplete gives a completion handler to that same connector.
        /// </summary>
        public void RefreshDatastore(ManagedObjectReference datastoreMor)
        {
            m_basicsConnector.RefreshDatastore(datastoreMor);
        }

        public void RefreshDatastoreStorageInfo(ManagedObjectReference datastoreMor)
        {
            m_basicsConnector.RefreshDatastoreStorageInfo(datastoreMor);
        }

        public void RefreshDatastoreAsync(ManagedObjectReference datastoreMor, object userState)
        {
            m_basicsConnector.RefreshDatastoreAsync(datastoreMor, userState);
        }

        public void RegisterRefreshDatastoreComplete(RefreshDatastoreCompletedEventHandler refreshDatastoreAsyncComplete)
        {
            m_basicsConnector.RegisterRefreshDatastoreComplete(refreshDatastoreAsyncComplete);
        }

        public void DisableSnapshots(ManagedObjectReference vmMor)
        {
            s_logger.Info("called for vm={0}", vmMor.Value);
            // Builds a spec whose only change is the snapshot.maxSnapshots extraConfig option set
            // to 0; fields left unset in a vSphere config spec are left unchanged on the VM.
            VirtualMachineConfigSpec ccs = new VirtualMachineConfigSpec();
            OptionValue[] extraconfigs = new OptionValue[] { new OptionValue() };
            extraconfigs[0].key = "snapshot.maxSnapshots";
            extraconfigs[0].value = 0;
            ccs.extraConfig = extraconfigs;
            ApplyConfigSpec(vmMor, ccs);
            s_logger.Info("finished");
        }

        public ManagedObjectReference[] GetVMsInsideResourcePool(ManagedObjectReference resourcePoolMor)
        {
            // Reads only the pool's direct vm property; VMs inside child pools or vApps come back
            // through GetVAppsAndResourcePoolsInsideResourcePool and a further call.
            ManagedObjectReference[] virtualMachines = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(resourcePoolMor, "vm");

            if (virtualMachines == null)
            {
                // When the property is null, Error is called; should it return, the caller gets an
                // empty array rather than null.
                Error("RP '{0}' vm info not found", resourcePoolMor.Value);
                return new ManagedObjectReference[0];
            }
            
            return virtualMachines;
        }

        public ManagedObjectReference[] GetVAppsAndResourcePoolsInsideResourcePool(ManagedObjectReference resourcePoolMor)
        {
            // The pool's resourcePool property holds its direct child pools and vApps together;
            // the caller tells them apart by type, for example with IsVApp.
            ManagedObjectReference[] vappsAndResourcePools = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(resourcePoolMor, "resourcePool");

            if (vappsAndResourcePools == null)
            {
                Error("RP '{0}' resource pool and vapp info not found", resourcePoolMor.Value);
                return new ManagedObjectReference[0];
            }

            return vappsAndResourcePools;
        }

        public HostConfigManager GetHostConfigManager(ManagedObjectReference hostMor)
        {
            // A null configManager is logged and returned as null, so callers must check before
            // passing it to GetISCSIPortInfo.
            HostConfigManager configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            if (configManager == null)
            {
                s_logger.Info("HostConfigManager object not found");
                return null;
            }
            return configManager;
        }

        public IscsiPortInfo[] GetISCSIPortInfo(HostConfigManager configManager, string hbaDevice)
        {
            // Guards that the reference really points to an IscsiManager before querying the bound
            // VMkernel adapters of the given HBA device.
            if (configManager.iscsiManager.type != "IscsiManager")
            {
                throw new Exception("Wrong type of object!");
            }
            return m_basicsConnector.QueryBoundVnics(configManager.iscsiManager, hbaDevice);

        }

        public IEnumerable<ManagedObjectReference> GetDistributedVirtualPortgroups(ManagedObjectReference hostMor)
        {
            // Keeps only the host's networks of type DistributedVirtualPortgroup, so standard port
            // groups are left out. The filter is deferred until the caller enumerates.
            var networks = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(hostMor, "network");
            return networks.Where(network => network.type == "DistributedVirtualPortgroup");
        }


        /// <summary>
        /// Changes policyToChange in place and returns that same object. When Enabled is false the
        /// three numbers are zeroed and every Specified flag, including enabledSpecified, is
        /// cleared, so those fields are left out of the serialized request. Example: Enabled with
        /// average 10000 gives averageBandwidth 10000 and averageBandwidthSpecified true.
        /// </summary>
        private static HostNetworkTrafficShapingPolicy SetTrafficPolicy(TrafficShapingPolicy setPolicy, HostNetworkTrafficShapingPolicy policyToChange)
        {
            var shapingPolicy = policyToChange;
            shapingPolicy.averageBandwidth = setPolicy.Enabled ? setPolicy.AverageBandwithKbitsPerSec : 0;
            shapingPolicy.peakBandwidth = setPolicy.Enabled ? setPolicy.PeakBandwithKbitsPerSec : 0;
            shapingPolicy.burstSize = setPolicy.Enabled ? setPolicy.BurstSizeKB : 0;
            shapingPolicy.enabled = setPolicy.Enabled;
            shapingPolicy.averageBandwidthSpecified = setPolicy.Enabled;
            shapingPolicy.peakBandwidthSpecified = setPolicy.Enabled;
            shapingPolicy.burstSizeSpecified = setPolicy.Enabled;
            shapingPolicy.enabledSpecified = setPolicy.Enabled;
            return shapingPolicy;
        }

        /// <summary>
        /// Same rule as the host overload, but on the nested value wrappers of the distributed
        /// switch policy, so averageBandwidth, peakBandwidth, burstSize and enabled must already be
        /// non-null objects.
        /// </summary>
        private static DVSTrafficShapingPolicy SetTrafficPolicy(TrafficShapingPolicy setPolicy, DVSTrafficShapingPolicy policyToChange)
        {
            var shapingPolicy = policyToChange;
            shapingPolicy.averageBandwidth.value = setPolicy.Enabled ? setPolicy.AverageBandwithKbitsPerSec : 0;
            shapingPolicy.peakBandwidth.value = setPolicy.Enabled ? setPolicy.PeakBandwithKbitsPerSec : 0;
            shapingPolicy.burstSize.value = setPolicy.Enabled ? setPolicy.BurstSizeKB : 0;
            shapingPolicy.enabled.value = setPolicy.Enabled;
            shapingPolicy.averageBandwidth.valueSpecified = setPolicy.Enabled;
            shapingPolicy.peakBandwidth.valueSpecified = setPolicy.Enabled;
            shapingPolicy.burstSize.valueSpecified = setPolicy.Enabled;
            shapingPolicy.enabled.valueSpecified = setPolicy.Enabled;
            return shapingPolicy;
        }

        public void UpdatePortgroupTrafficShapingPolicy(ManagedObjectReference networkSystem,
            HostPortGroup portGroup, TrafficShapingPolicy setPolicy)
        {
            // Changes the caller's portGroup.spec in place before sending it, so the passed
            // HostPortGroup shows the new shaping policy afterwards.
            HostPortGroupSpec spec = portGroup.spec;
            spec.policy.shapingPolicy = SetTrafficPolicy(setPolicy, spec.policy.shapingPolicy);
            // The port group to update is chosen by the spec's own name, which does not change
            // here.
            m_basicsConnector.UpdatePortGroup(networkSystem, spec.name, spec);
        }

        public void UpdateDVPortgroupTrafficShapingPolicies(ManagedObjectReference virtualPortGroup, TrafficShapingPolicy setPolicy)
        {
            var config = GetDynamicProperty<DVPortgroupConfigInfo>(virtualPortGroup, "config");
            // Allowing shaping overrides in the policy is set together with the new ingress and
            // egress defaults so that both are sent in the same reconfigure.
            config.policy.shapingOverrideAllowed = true;
            config.defaultPortConfig.inShapingPolicy = SetTrafficPolicy(setPolicy, config.defaultPortConfig.inShapingPolicy);
            config.defaultPortConfig.outShapingPolicy = SetTrafficPolicy(setPolicy, config.defaultPortConfig.outShapingPolicy);

            // Copies the current config into a spec, including configVersion, which vSphere
            // compares on reconfigure so that an update based on a stale read is rejected.
            // numPortsSpecified is forced true so numPorts is always sent.
            var spec = new DVPortgroupConfigSpec
            {
                autoExpand = config.autoExpand,
                autoExpandSpecified = config.autoExpandSpecified,
                configVersion = config.configVersion,
                defaultPortConfig = config.defaultPortConfig,
                description = config.description,
                name = config.name,
                numPorts = config.numPorts,
                numPortsSpecified = true,
                policy = config.policy,
                portNameFormat = config.portNameFormat,
                scope = config.scope,
                type = config.type,
                vendorSpecificConfig = config.vendorSpecificConfig
            };
            
            // Same fault handling as SetClusterConfiguration: VMware faults go to
            // HandleVMwareFault, other exceptions to Error, and the success log follows if neither
            // throws.
            try
            {
                m_basicsConnector.ReconfigureDVPortgroup_Task(virtualPortGroup, spec);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault($"Failed to reconfigure dv port group {spec.name}", e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to reconfigure dv port group {0}", spec.name);
            }
            s_logger.Info("Successfully reconfigured dv port group {0}", spec.name);
        }

        public void AddPortGroup(ManagedObjectReference hostNetworkSystem, HostPortGroup originPortGroup, string newPortgroupName)
        {
            // The new group takes the origin's VLAN, vSwitch and policy under a new name. The
            // policy object is shared by reference with originPortGroup.spec, not copied.
            var spec = new HostPortGroupSpec()
            {
                name = newPortgroupName,
                policy = originPortGroup.spec.policy,
                vlanId = originPortGroup.spec.vlanId,
                vswitchName = originPortGroup.spec.vswitchName,
            };

            m_basicsConnector.AddPortGroup(hostNetworkSystem, spec);
        }

        public void RemovePortGroup(ManagedObjectReference hostNetworkSystem, HostPortGroup portGroupToRemove)
        {
            // Port groups are removed by name, taken here from the given group's spec.
            m_basicsConnector.RemovePortGroup(hostNetworkSystem, portGroupToRemove.spec.name);
        }

        public void SwitchVmNetwork(ManagedObjectReference vmMor, string oldNetworkName, string newNetworkName)
        {
            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            var configSpecNewNetwork = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec[] newDevices = new VirtualDeviceConfigSpec[1];
            VirtualDeviceConfigSpec newNetwork = new VirtualDeviceConfigSpec();

            VirtualDevice[] virtualVMDevices = vmConfigInfo.hardware.device;
            // Only VirtualVmxnet3 adapters are searched, and the first whose deviceInfo summary
            // exactly equals oldNetworkName is chosen; adapters of other types never match.
            var vd = virtualVMDevices.OfType<VirtualVmxnet3>().FirstOrDefault(x => x.deviceInfo.summary == oldNetworkName);

            if (vd == null)
            {
                throw new Exception($"network {oldNetworkName} not found");
            } 

            // Sets the adapter's label and summary to the new network name, so a later call can
            // find it again by that name.
            vd.deviceInfo = new Description()
            {
                summary = newNetworkName,
                label = newNetworkName
            };
            newNetwork.device = vd;
            newNetwork.operation = VirtualDeviceConfigSpecOperation.edit;
            newNetwork.operationSpecified = true;
            // Replaces whatever backing the adapter had with a plain network backing named
            // newNetworkName, and sends the device as an edit so the adapter keeps its key and
            // place in the VM.
            newNetwork.device.backing = new VirtualEthernetCardNetworkBackingInfo()
            {
                deviceName = newNetworkName,
            };
            newDevices[0] = newNetwork;

            configSpecNewNetwork.deviceChange = newDevices;

            ApplyConfigSpec(vmMor, configSpecNewNetwork);
        }

        public void RegisterToIxdavanTaskCreated(HandleIxdavanVCenterTaskCreatedDelegate func)
        {
            // Passes the delegate to the connector, which holds the registration.
            m_basicsConnector.RegisterToIxdavanTaskCreated(func);
        }

        public IEnumerable<PbmProfileWitHDataStoreInfo> GetStorageProfiles(IEnumerable<string> vcdSpNames)
        {
            // When the connector reports a storage policy service, its profiles are copied into a
            // new List so the caller gets a materialized collection.
            if (m_basicsConnector.PbmExist)
            {
                return new List<PbmProfileWitHDataStoreInfo>(m_basicsConnector.GetStorageProfiles(vcdSpNames));
            }
            else
            {
                // Without that service, a tweak set to auto throws NotSupportedException; any
                // other setting quietly gives an empty list.
                if (m_tweaksRepository.IsPbmEnabled == Pbm.auto)
                {
                    throw new NotSupportedException("PBM Support: Try to reach pbm service, that is not supported in  version lower then 5.5");
                }
                return new List<PbmProfileWitHDataStoreInfo>();
            }
        }

        public string GetFullFilePathOnDatastore(ManagedObjectReference datastoreMor, string path)
        {
            // Builds the datastore-path form "[name] path". Example: datastore ds1 and path
            // vm/a.vmdk give "[ds1] vm/a.vmdk".
            return "[" + m_basicsConnector.GetDynamicProperty<string>(datastoreMor, "name") + "] " + path;
        }

        public CookieCollection GetCookies(Uri uri)
        {
            return m_basicsConnector.GetCookies(uri);
        }

        private void VmPowerOffAction(ManagedObjectReference vmMor)
        {
            // Powers off only a VM reported as on; in any other state the method just logs and
            // returns.
            if (IsVmPoweredOn(vmMor))
            {
                try
                {
                    // The tweak's seconds are cast to int and then multiplied into milliseconds.
                    // Example: 120 seconds give a 120000 ms timeout.
                    int timeoutInMs = (int) m_tweaksRepository.ChangePowerStateInSeconds * 1000;
                    VMPowerOperation(vmMor, VMPowerOps.Off, timeoutInMs);
                }
                catch (VMBasicsInvalidPowerException)
                {
                    // An invalid power state can mean the VM turned off by itself meanwhile, so
                    // the state is read again and only a VM that is still not off makes the
                    // exception propagate.
                    if (IsVmPoweredOff(vmMor))
                    {
                        s_logger.Info("Got VMBasicsInvalidPowerException, but VM {0} is powered off, continue", vmMor.Value);
                        return;
                    }

                    throw;
                }
            }
            else
            {
                s_logger.Info("VM {0} isn't on, can't turn off", vmMor.Value);
            }
        }

        public ManagedObjectReference ImportVApp(ManagedObjectReference resourcePoolMor, ImportSpec importSpec, ManagedObjectReference folderMor, ManagedObjectReference hostMor)
        {
            // Passes the import straight to the connector and returns the reference it gives back.
            return m_basicsConnector.ImportVApp(resourcePoolMor, importSpec, folderMor, hostMor);
        }
    }
}
