/*
 * Wraps vSphere SOAP operations for virtual machines and datastores inside the partial Basics
 * class. It covers power changes, clone, snapshot and revert, host auto-start, property reads over
 * many objects, OVF deployment and datastore file work. Most methods hand the work to
 * m_basicsConnector, and where a task result is needed they read the task's "info" property. A
 * VMwareFaultException goes to HandleVMwareFault and any other exception goes to Error; if either
 * returns, the method falls through to a fallback value such as null or TaskInfoState.error. State
 * checks read the VM's "runtime" or "summary" property, and multi-object reads choose a per-object
 * path for API version 4.0 and a batched one otherwise.
 */
using Vim25Api;
using Vim25Service;
using Ixdavan.Infra.Concurrency.Utils;
using Ixdavan.Infra.Log;
using Ixdavan.Infra;
using static VCenterConnectionLayer.VCTasksUtilFor40;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using static VCenterConnectionLayer.TokenExchangedDeployer;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <summary>
        /// Walks everything under rootFolder with full traversal and maps each found object to its
        /// requested field values; the fields dictionary is passed to the connector unchanged. Each
        /// returned element must be an object array whose first item is the reference and the rest
        /// are values, e.g. [vm-12, "web01", poweredOn] becomes key vm-12 with value ["web01",
        /// poweredOn].
        /// </summary>
        public Dictionary<ManagedObjectReference, object[]> RecursivelyGetFields(ManagedObjectReference rootFolder, Dictionary<string, string[]> fields)
        {
            var results = new Dictionary<ManagedObjectReference, object[]>();

            // ToArray runs the traversal once so the loop works on a fixed snapshot of the
            // results.
            object[] moRefsAndIncludedFields = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(rootFolder, fields, TraversalFlags.FullTraversal).ToArray();

            foreach (object moRefWithFields in moRefsAndIncludedFields)
            {
                object[] moRefWithFieldsArray = (object[])moRefWithFields;
                ManagedObjectReference moRef = (ManagedObjectReference)moRefWithFieldsArray[0];
                object[] fieldsArray = moRefWithFieldsArray.Skip(1).ToArray();
                // Dictionary.Add throws ArgumentException if the traversal yields the same
                // reference twice.
                results.Add(moRef, fieldsArray);
            }

            return results;
        }

        /// <summary>
        /// Checks the state first, so an already-running VM is logged and skipped rather than sent
        /// a power-on task; the check throws VMBasicsException when runtime info can't be read.
        /// </summary>
        public void VMPowerOn(ManagedObjectReference vmMor)
        {
            if (!IsVmPoweredOn(vmMor))
                VMPowerOperation(vmMor, VMPowerOps.On);
            else
                s_logger.Info("VM {0} is already on, skip power on", vmMor.Value);
        }

        /// <summary>
        /// Runs VmPowerOffAction through RetryUtils, retrying on any Exception with the configured
        /// ChangePowerStateAttempts count and a 2000 ms pause; the empty lambda is the callback
        /// slot RetryUtils expects.
        /// </summary>
        public void VMPowerOff(ManagedObjectReference vmMor)
        {
            int sleepTimeBetweenRetriesInMilliSeconds = 2000;
            RetryUtils.RetryAction<Exception>(() => VmPowerOffAction(vmMor),
                () => { },
                (int)m_tweaksRepository.ChangePowerStateAttempts,
                sleepTimeBetweenRetriesInMilliSeconds);
        }

        /// <summary>
        /// Suspend is accepted only in the exact poweredOn state; an off or already suspended VM is
        /// logged and rejected with VMBasicsInvalidPowerException, unlike VMPowerOn which silently
        /// skips.
        /// </summary>
        public void VMSuspend(ManagedObjectReference vmMor)
        {
            if (IsVmPoweredOn(vmMor))
                VMPowerOperation(vmMor, VMPowerOps.Suspend);
            else
            {
                string error = string.Format("VM {0} isn't on, can't suspend", vmMor.Value);
                s_logger.Error(error);
                throw new VMBasicsInvalidPowerException(error);
            }
        }

        /// <summary>
        /// Same guard as VMSuspend: a reset is only sent to a VM whose power state is poweredOn,
        /// otherwise VMBasicsInvalidPowerException is thrown.
        /// </summary>
        public void VMReset(ManagedObjectReference vmMor)
        {
            if (IsVmPoweredOn(vmMor))
                VMPowerOperation(vmMor, VMPowerOps.Reset);
            else
            {
                string error = string.Format("VM {0} isn't on, can't reset", vmMor.Value);
                s_logger.Error(error);
                throw new VMBasicsInvalidPowerException(error);
            }
        }

        /// <summary>
        /// Clones into the source VM's parent folder with an empty relocate spec, so placement is
        /// left to the server, and the copy is neither powered on nor marked as a template.
        /// </summary>
        public ManagedObjectReference CloneVM(ManagedObjectReference vmMor, string name, int timeoutInSec)
        {
            var folder = GetVmParentFolder(vmMor, true);

            var cloneSpec = new VirtualMachineCloneSpec { location = new VirtualMachineRelocateSpec(), powerOn = false, template = false };
            try
            {
                var taskRef = m_basicsConnector.CloneVmTask(vmMor, name, timeoutInSec, folder, cloneSpec);
                TaskInfo info = m_basicsConnector.GetDynamicProperty<TaskInfo>(taskRef, "info");
                // The new VM reference is the result of the clone task, read from its info
                // property after CloneVmTask returns.
                ManagedObjectReference newVmMor = (ManagedObjectReference)info.result;
                s_logger.Info("Succeeded to clone VM {0} to {1}", vmMor.Value, newVmMor.Value);
                return newVmMor;
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(string.Format("Failed to clone VM {0}", vmMor.Value), e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to clone VM {0}", vmMor.Value);
            }
            // Reached only when a fault handler returns instead of throwing, so callers must be
            // ready for null.
            return null;
        }

        public ManagedObjectReference CreateSnapshot(ManagedObjectReference vmMor, string name, int timeoutInSec)
        {
            try
            {
                // The description string is fixed for every snapshot; only the name comes from the
                // caller, and the two true flags are forwarded unchanged to the connector.
                var taskRef = m_basicsConnector.CreateSnapshot_Task(vmMor, name, "VMCreateSnapshort", true, true, timeoutInSec);
                TaskInfo info = m_basicsConnector.GetDynamicProperty<TaskInfo>(taskRef, "info");
                ManagedObjectReference snapshotMor = (ManagedObjectReference)info.result;
                s_logger.Info("Succeeded to CreateSnapshot VM {0}", vmMor.Value);
                return snapshotMor;
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(string.Format("Failed to CreateSnapshot VM {0}", vmMor.Value), e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to CreateSnapshot VM {0}", vmMor.Value);
            }
            // As with CloneVM, null comes back only when the fault handling path returns without
            // throwing.
            return null;
        }


        /// <summary>
        /// Always reverts to the VM's current snapshot; name is used only in log and error
        /// messages. Returns the revert task's final state, or TaskInfoState.error when a handled
        /// failure falls through.
        /// </summary>
        public TaskInfoState RevertToCurrentSnapshot(ManagedObjectReference vmMor, string name, int timeoutInSec)
        {
            try
            {
                // The host may be null here, because GetVmHostFromRuntimeInfo swallows web and
                // SOAP failures and returns null.
                var host = GetVmHostFromRuntimeInfo(vmMor);
                var taskRef = m_basicsConnector.RevertToCurrentSnapshotTask(vmMor, timeoutInSec, host);
                TaskInfo info = m_basicsConnector.GetDynamicProperty<TaskInfo>(taskRef, "info");
                var state = info.state;
                // Enum.GetName turns the state into its member name for the log, e.g. success or
                // error.
                s_logger.Info("Finished to revert VM {0} to snapshot {1} with result {2}", vmMor.Value, name, Enum.GetName(typeof(TaskInfoState), state));
                return state;
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault("Failed to revert VM " + vmMor.Value + " to snapshot " + name, e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to revert VM {0} to snapshot {1}", vmMor.Value, name);
            }
            return TaskInfoState.error;
        }
        /// <summary>
        /// Dispatches one power change to the matching connector task; the timeout, -1 by default,
        /// is forwarded as is to each task call.
        /// </summary>
        private void VMPowerOperation(ManagedObjectReference vmMor, VMPowerOps vmPowerOperation, int timeoutInMilliseconds = -1)
        {
            
            s_logger.Info("Start vm power operation {0}", vmPowerOperation);
            try
            {
                switch (vmPowerOperation)
                {
                    case VMPowerOps.On:
                        // Only power-on needs a target host, taken from the VM's runtime summary.
                        ManagedObjectReference hostMor = GetVmHostFromRuntimeInfo(vmMor);
                        s_logger.Info("Powering up VM {0} on host {1}", vmMor.Value, hostMor.Value);
                        m_basicsConnector.PowerOnVmTask(vmMor, hostMor, timeoutInMilliseconds);
                        break;
                    case VMPowerOps.Off:
                        m_basicsConnector.PowerOffVmTask(vmMor, timeoutInMilliseconds);
                        break;
                    case VMPowerOps.Suspend:
                        m_basicsConnector.SuspendVmTask(vmMor, timeoutInMilliseconds);
                        break;
                    case VMPowerOps.Reset:
                        m_basicsConnector.ResetVmTask(vmMor, timeoutInMilliseconds);
                        break;
                    // Every VMPowerOps value used by the public methods has a case; anything else
                    // returns early without starting a task.
                    default:
                        // Shouldn't happen, return without logging success
                        return;
                }
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(string.Format("Failed setting VM {0} to power state {1}", vmMor.Value, vmPowerOperation), e);
            }
            catch (Exception e)
            {
                Error(e, "Failed setting VM {0} to power state {1}", vmMor.Value, vmPowerOperation);
            }
            s_logger.Info("Succeeded to power vm {0}", vmPowerOperation);
        }

        /// <summary>
        /// Gets the host that a given VM is registered to/is stored on from its runtime info.
        /// </summary>
        /// <param name="vmMor">The VM of interest.</param>
        private ManagedObjectReference GetVmHostFromRuntimeInfo(ManagedObjectReference vmMor)
        {
            // Starts as null and stays null when the summary, its runtime part or the read itself
            // fails.
            ManagedObjectReference vmHostMor = null;

            // Only WebException and SoapException are caught and logged at Info level; any other
            // exception type reaches the caller.
            try
            {
                VirtualMachineSummary vmSummary = m_basicsConnector.GetDynamicProperty<VirtualMachineSummary>(vmMor, "summary");

                if (vmSummary?.runtime != null)
                {
                    // runtime.host is the host the VM is currently registered on according to the
                    // summary.
                    vmHostMor = vmSummary.runtime.host;
                }
            }
            catch (WebException e)
            {
                s_logger.Info(e, "Failed getting summary for VM " + vmMor.Value + " (WebException) - returning null host");
            }
            catch (SoapException e)
            {
                s_logger.Info(e, "Failed getting summary for VM " + vmMor.Value + " (SoapException) - returning null host");
            }

            return vmHostMor;
        }

        /// <summary>
        /// attempt to set the VM to powerOn whenever the host starts up. do nothing if fails.
        /// </summary>
        public void SetAutoPowerOn(ManagedObjectReference hostMor, ManagedObjectReference vmMor)
        {
            try
            {
                // The host's configManager property holds the reference to its auto-start manager,
                // which is the object reconfigured below.
                var hostConfigManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
                var autoStartManagerMor = hostConfigManager.autoStartManager;

                // Puts this VM first in start order with a powerOn start action; startDelay -1 and
                // stopAction "systemDefault" are sent as given.
                var powerInfo = new AutoStartPowerInfo() { key = vmMor, startAction = "powerOn", startDelay = -1, startOrder = 1, stopAction = "systemDefault" };
                // enabledSpecified must be set alongside enabled, since XmlSerializer omits a
                // value type field whose Specified flag is false.
                var defaults = new AutoStartDefaults() { enabled = true, enabledSpecified = true };

                // Only this VM's entry is listed in powerInfo, together with defaults that switch
                // auto-start on for the host.
                var haConfig = new HostAutoStartManagerConfig() { defaults = defaults, powerInfo = new AutoStartPowerInfo[] { powerInfo } };

                m_basicsConnector.ReconfigureAutostart(autoStartManagerMor, haConfig);
            }
            catch (Exception e)
            {
                // Failures of any kind are passed to Error with the VM's reference value in the
                // message.
                Error(e, "Failed setting VM {0} to auto-powerup", vmMor.Value);
            }
        }

        public void ShutdownGuest(ManagedObjectReference vmMor)
        {
            // No state check or fault wrapping here; connector exceptions reach the caller
            // directly.
            m_basicsConnector.ShutdownGuest(vmMor);
        }

        public bool IsVmPoweredOn(ManagedObjectReference vmMor)
        {
            // An exact match on poweredOn, so a suspended VM counts as not powered on.
            return CheckVmPoweredState(vmMor, VirtualMachinePowerState.poweredOn);
        }

        public bool IsConnectedToVC(ManagedObjectReference vmMor)
        {
            // Compares the runtime connectionState, not the power state, with connected.
            return CheckVmConnectionState(vmMor, Vim25Api.VirtualMachineConnectionState.connected);
        }

        public bool IsVmPoweredOff(ManagedObjectReference vmMor)
        {
            return CheckVmPoweredState(vmMor, VirtualMachinePowerState.poweredOff);
        }

        public bool IsVmSuspended(ManagedObjectReference vmMor)
        {
            return CheckVmPoweredState(vmMor, VirtualMachinePowerState.suspended);
        }

        /// <summary>
        /// Shared by all the Is* power checks, so each of them throws VMBasicsException when the
        /// runtime property comes back null.
        /// </summary>
        private bool CheckVmPoweredState(ManagedObjectReference vmMor, VirtualMachinePowerState requiredState)
        {
            VirtualMachineRuntimeInfo runtimeInfo = m_basicsConnector.GetDynamicProperty<VirtualMachineRuntimeInfo>(vmMor, "runtime");
            if (runtimeInfo == null)
            {
                string msg = "Failed to get runtimeInfo for VM " + vmMor.Value;
                s_logger.Error(msg);
                throw new VMBasicsException(msg);
            }

            return (runtimeInfo.powerState == requiredState);
        }

        /// <summary>
        /// Same null handling as CheckVmPoweredState, but compares connectionState instead of
        /// powerState.
        /// </summary>
        private bool CheckVmConnectionState(ManagedObjectReference vmMor, Vim25Api.VirtualMachineConnectionState requiredState)
        {
            VirtualMachineRuntimeInfo runtimeInfo = m_basicsConnector.GetDynamicProperty<VirtualMachineRuntimeInfo>(vmMor, "runtime");
            if (runtimeInfo == null)
            {
                string msg = "Failed to get runtimeInfo for VM " + vmMor.Value;
                s_logger.Error(msg);
                throw new VMBasicsException(msg);
            }

            return (runtimeInfo.connectionState == requiredState);
        }

        /// <summary>
        /// Gets the current apparent CPU a VM is using.
        /// </summary>
        /// <param name="vmMors">The vmMors.</param>
        /// <returns>an enumerable of int, where an item <i>i</i> represent the current CPU usage (in MHz) of the machine corresponding to item <i>i</i>  in vmMors </returns>
        public IEnumerable<int> GetVMsCpuUsageInMHz(IEnumerable<ManagedObjectReference> vmMors)
        {
            // Reads summaries through GetObjectsProperty, which keeps one entry per input
            // reference in input order.
            IEnumerable<VirtualMachineSummary> summaries = GetObjectsProperty<VirtualMachineSummary>(vmMors, "summary");
            if (summaries == null)
            {
                // vmMors is enumerated again here only to build the log text.
                s_logger.Error("GetDynamicPropertyForMultipleObjects returned null vmMors={0}", vmMors.ToList().ListAsString());
                return null;
            }
            // A null summary, for example a VM not found under API 4.0, maps to 0 so positions
            // still line up: summaries [1200 MHz, null] give [1200, 0].
            return summaries.Select(summary => summary?.quickStats.overallCpuUsage ?? 0).ToList();
        }

        public IEnumerable<string[]> GetDisableMethods(IEnumerable<ManagedObjectReference> vmMors)
        {
            // Reads each VM's disabledMethod list, the names of API methods currently blocked on
            // that VM.
            IEnumerable<string[]> disabledMethods = GetObjectsProperty<string[]>(vmMors, "disabledMethod");
            if (disabledMethods == null)
            {
                s_logger.Error("GetDynamicPropertyForMultipleObjects returned null vmMors={0}", vmMors.ToList().ListAsString());
                return null;
            }
            return disabledMethods;
        }

        /// <summary>
        /// Looks only at the first VM's list. Returns true only when both UnregisterVM and
        /// Destroy_Task are disabled, and false for an empty input or a null first entry.
        /// </summary>
        public bool IsVmDeletionDisabled(IEnumerable<ManagedObjectReference> vmMors)
        {
            string[] vmsDisabledMethods = GetDisableMethods(vmMors).FirstOrDefault();
            const string unregisterMethodName = "UnregisterVM";
            const string destroyMethodName = "Destroy_Task";
            if (null != vmsDisabledMethods)
            {
                // Both names must be present; a list holding only Destroy_Task gives false.
                bool isDeletionDisabled = vmsDisabledMethods.Any(name => name.Equals(unregisterMethodName)) &&
                                          vmsDisabledMethods.Any(n => n.Equals(destroyMethodName));
                s_logger.Info("{0} and {1} methods are {2} ", unregisterMethodName, destroyMethodName, isDeletionDisabled ? "disabled" : "enabled");
                return isDeletionDisabled;
            }
            return false;
        }

        /// <summary>
        /// Like IsVmDeletionDisabled, checks only the first VM and needs both MigrateVM_Task and
        /// RelocateVM_Task to be disabled to return true.
        /// </summary>
        public bool IsVMMigrationDisabled(IEnumerable<ManagedObjectReference> vmMors)
        {
            string[] vmsDisabledMethods = GetDisableMethods(vmMors).FirstOrDefault();
            const string relocateMethodName = "RelocateVM_Task";
            const string migrateMethodName = "MigrateVM_Task";
            
            if (null != vmsDisabledMethods)
            {
                bool isDeletionDisabled = vmsDisabledMethods.Any(name => name.Equals(migrateMethodName)) &&
                                          vmsDisabledMethods.Any(n => n.Equals(relocateMethodName));
                s_logger.Info("{0} and {1} methods are {2} ", relocateMethodName, migrateMethodName, isDeletionDisabled ? "disabled" : "enabled");
                return isDeletionDisabled;
            }
            return false;
        }

        /// <summary>
        /// Checks the first VM's list for UnregisterVM alone, so it is true even when Destroy_Task
        /// is still allowed.
        /// </summary>
        public bool IsVMDeleteionFromInvoentoryDisabled(IEnumerable<ManagedObjectReference> vmMors)
        {
            string[] vmsDisabledMethods = GetDisableMethods(vmMors).FirstOrDefault();
            const string unregisterMethodName = "UnregisterVM";
            
            if (null != vmsDisabledMethods)
            {
                bool isDeletionDisabled = vmsDisabledMethods.Any(name => name.Equals(unregisterMethodName));
                s_logger.Info("{0} method is {1} ", unregisterMethodName, isDeletionDisabled ? "disabled" : "enabled");
                return isDeletionDisabled;
            }
            return false;
        }
        public IEnumerable<VirtualMachineSummary> GetVMsSummary(IEnumerable<ManagedObjectReference> vmMors)
        {
            // Returns one summary per input reference, with the same null handling as
            // GetObjectsProperty.
            var summaries = GetObjectsProperty<VirtualMachineSummary>(vmMors, "summary");
            if (summaries == null)
            {
                s_logger.Error("GetDynamicPropertyForMultipleObjects returned null vmMors={0}", vmMors.ToList().ListAsString());
                return null;
            }
            return summaries;
        }

        /// <summary>
        /// Picks the batched reader unless the connection uses API version 4.0, where each object
        /// is read one at a time.
        /// </summary>
        public IEnumerable<T> GetObjectsProperty<T>(IEnumerable<ManagedObjectReference> objects, string property)
        {
            if (!IsApiVersion40())
            {
                // it starts from vc 4.1 and therefore only use 4.1 api version
                return GetObjectPropertyFor41AndUp<T>(objects, property);
            }
            //fallback for 4.0 and as implemented beofre
            return GetObjectsPropertyFor40<T>(objects, property);
        }

        private IEnumerable<T> GetObjectPropertyFor41AndUp<T>(IEnumerable<ManagedObjectReference> objects, string property)
        {
            // Fetches the property for all objects in one connector call; the third argument is
            // forwarded as true.
            var properties = m_basicsConnector.GetDynamicPropertyForMultipleObjects<T>(objects.ToList(), property, true);
            if (properties == null)
            {
                s_logger.Error("GetDynamicPropertyForMultipleObjects returned null objects={0}", objects.ToList().ListAsString());
                return null;
            }
            return properties;
        }

        /// <summary>
        /// Reads each object separately in input order. An object that no longer exists yields
        /// default(T), which is null for reference types, so output positions still match input;
        /// any other SOAP fault is rethrown.
        /// </summary>
        private IEnumerable<T> GetObjectsPropertyFor40<T>(IEnumerable<ManagedObjectReference> objects, string property)
        {
            var properties = new List<T>();
            foreach (var moRef in objects)
            {
                try
                {
                    properties.Add(m_basicsConnector.GetDynamicProperty<T>(moRef, property));
                }
                catch (SoapException e)
                {
                    if (SoapExceptionUtils.IsSoapExceptionOfType(e, "ManagedObjectNotFoundFault"))
                    {
                        // Keeps a placeholder for the missing object instead of dropping it, so
                        // index i of the output always belongs to object i.
                        properties.Add(default(T));
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return properties;
        }

        public ManagedObjectReference GetResourcePoolMor(ManagedObjectReference vmMor)
        {
            // Plain property read with no fault handling; connector exceptions reach the caller.
            ManagedObjectReference resourcePoolMor = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(vmMor, "resourcePool");
            return resourcePoolMor;
        }
        public ManagedObjectReference DeployOvf(ManagedObjectReference hostMor, ManagedObjectReference datastoreMor, ManagedObjectReference computeResourceMor,
            ManagedObjectReference[] networkMors, string ovfFile, ManagedObjectReference folderMor, string newEntityName, int timeoutMs)
        {
            // Overload that adds the managed-by marker and uses thick rather than thin
            // provisioning.
            return DeployOvf(hostMor, datastoreMor, computeResourceMor, networkMors, ovfFile, folderMor, newEntityName, true, false, timeoutMs);
        }

        public ManagedObjectReference DeployOvf(ManagedObjectReference hostMor, ManagedObjectReference datastoreMor, ManagedObjectReference computeResourceMor,
            ManagedObjectReference[] networkMors, string ovfFile, ManagedObjectReference folderMor, string newEntityName, bool addManagedBy, bool isThinProvisioning, int timeoutMs)
        {
            // OvfDeployer receives this instance and does the import in Execute; the three options
            // must be set before Execute is called.
            OvfDeployer ovfDeployer = new OvfDeployer(this, hostMor, datastoreMor, computeResourceMor, networkMors, ovfFile, folderMor, newEntityName);
            ovfDeployer.AddManagedBy = addManagedBy;
            ovfDeployer.IsThinProvisioning = isThinProvisioning;
            ovfDeployer.TimeoutInMilliSeconds = timeoutMs;

            var newVm = ovfDeployer.Execute();

            return newVm;
        }

        public void MoveFile(String sourceFile, ManagedObjectReference sourceDatacenter, String targetFile, ManagedObjectReference targetDatacenter)
        {
            // Both datacenter references must be non-null, since their Value is read for this log
            // line before the try block.
            s_logger.Info("MoveFile called, sourceFile = '{0}', sourceDatacenter = '{1}', targetFile = '{2}', targetDatacenter = '{3}'", sourceFile, sourceDatacenter.Value, targetFile, targetDatacenter.Value);
            // The limiter caps how many moves run at once; leaving the using block releases the
            // slot even when an exception escapes.
            using (m_moveFileConcurrencyLimiter.EnterLimitedZone())
            {
                try
                {
                    // Timeout in seconds comes from the MoveFileTimeoutInSecs setting, cast to
                    // int.
                    int timeoutInSeconds = (int)m_tweaksRepository.MoveFileTimeoutInSecs;
                    m_basicsConnector.MoveDatastoreFileTask(sourceFile, sourceDatacenter, targetFile, targetDatacenter, timeoutInSeconds);
                }
                catch (VMwareFaultException e)
                {
                    HandleVMwareFault(string.Format("Failed moving '{0}' to '{1}'", sourceFile, targetFile), e);
                }
                catch (Exception e)
                {
                    Error(e, "Failed moving '{0}' to '{1}'", sourceFile, targetFile);
                }
            }
        }

        public void MoveVirtualDisk(String sourceFile, ManagedObjectReference sourceDatacenter, String targetFile, ManagedObjectReference targetDatacenter)
        {
            // Unlike MoveFile this runs without the concurrency limiter, and its timeout comes
            // from MoveVirtualDiskTimeoutInSecs.
            s_logger.Info("MoveVirtualDisk called, sourceFile = '{0}', sourceDatacenter = '{1}', targetFile = '{2}', targetDatacenter = '{3}'", sourceFile, sourceDatacenter.Value, targetFile, targetDatacenter.Value);
            try
            {
                int timeoutInSeconds = (int)m_tweaksRepository.MoveVirtualDiskTimeoutInSecs;
                m_basicsConnector.MoveVirtualDiskTask(sourceFile, sourceDatacenter, targetFile, targetDatacenter, timeoutInSeconds);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(string.Format("Failed moving '{0}' to '{1}'", sourceFile, targetFile), e);
            }
            catch (Exception e)
            {
                Error(e, "Failed moving '{0}' to '{1}'", sourceFile, targetFile);
            }
        }

        /// <summary>
        /// Lists a datastore directory with a default search spec. Returns the file array, or null
        /// when the search helper reports empty results, when the directory is not found, or on a
        /// handled error.
        /// </summary>
        public FileInfo[] GetFilesOnDisk(ManagedObjectReference datastoreMor, string vmwareDirectory)
        {
            try
            {
                s_logger.Info("GetFilesOnDisk called, datastore = {0}, vmwareDirectory = {1}", datastoreMor.Value, vmwareDirectory);
                // GetDatastoreBrowserSearchResults returns null for a missing directory, so the
                // emptiness check below also has to handle that case.
                HostDatastoreBrowserSearchResults result = GetDatastoreBrowserSearchResults(datastoreMor, vmwareDirectory, new HostDatastoreBrowserSearchSpec());

                if (IsHostDatastoreBrowserSearchResultsEmpty(result))
                {
                    return null;
                }

                return result.file;
            }
            catch (Exception e)
            {
                Error(e, "Failed in GetFilesOnDisk");
            }

            return null;
        }

        public void MakeDirectory(String directory, ManagedObjectReference datacenter)
        {
            // Logs the datacenter object itself rather than its Value, so a null datacenter does
            // not fail at this point.
            s_logger.Info("MakeDirectory called, file = '{0}', datacenter = '{1}'", directory, datacenter);
            // The lock lets only one directory creation run at a time across all callers sharing
            // this instance; the two true flags are forwarded unchanged.
            lock (m_makeDirectoryLock)
            {
                try
                {
                    m_basicsConnector.MakeDirectory(directory, datacenter, true, true);
                }
                catch (VMwareFaultException e)
                {
                    HandleVMwareFault(string.Format("Failed making directory '{0}'", directory), e);
                }
                catch (Exception e)
                {
                    Error(e, "Failed making directory '{0}'", directory);
                }
            }
        }

        public void CopyFile(String sourceFile, ManagedObjectReference sourceDatacenter, String targetFile, ManagedObjectReference targetDatacenter)
        {
            s_logger.Info("CopyFile called, sourceFile = '{0}', sourceDatacenter = '{1}', targetFile = '{2}', targetDatacenter = '{3}'", sourceFile, sourceDatacenter.Value, targetFile, targetDatacenter.Value);
            try
            {
                // Whether an existing target is overwritten depends on the OverwriteFile setting,
                // cast to bool.
                bool overwriteExistingFile = (bool)m_tweaksRepository.OverwriteFile;
                m_basicsConnector.CopyDatastoreFileTask(sourceFile, sourceDatacenter, targetFile, targetDatacenter, overwriteExistingFile);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(string.Format("Failed copying '{0}' to '{1}'", sourceFile, targetFile), e);
            }
            catch (Exception e)
            {
                Error(e, "Failed copying '{0}' to '{1}'", sourceFile, targetFile);
            }
        }

        public bool IsFileExists(ManagedObjectReference datastoreMor, string vmwareDirectory, string filename)
        {
            // True only when an entry in vmwareDirectory has a path exactly equal to filename,
            // after trailing slashes are removed.
            return SearchDatastore(datastoreMor, vmwareDirectory, filename);
        }

        public bool IsDirectoryEmpty(ManagedObjectReference datastoreMor, string vmwareDirectory)
        {
            // "*" asks whether any entry exists, so an empty directory gives true; a missing
            // directory also gives true, because its search returns null.
            return !SearchDatastore(datastoreMor, vmwareDirectory, "*");
        }

        /// <summary>
        /// Searches vmwareDirectory once, then tests either for any entry or for an exact path
        /// match; the log text says IsFileExists for both callers.
        /// </summary>
        private bool SearchDatastore(ManagedObjectReference datastoreMor, string vmwareDirectory, string filename)
        {
            s_logger.Info("IsFileExists called, datastore = {0}, vmwareDirectory = {1}, filename = {2}", datastoreMor.Value, vmwareDirectory, filename);
            HostDatastoreBrowserSearchSpec searchSpec = new HostDatastoreBrowserSearchSpec();

            HostDatastoreBrowserSearchResults result = GetDatastoreBrowserSearchResults(datastoreMor, vmwareDirectory, searchSpec);

            // Strips every trailing slash before the comparison: "logs/" and "logs//" both become
            // "logs".
            if (filename.EndsWith("/")) filename = filename.TrimEnd('/');

            // Empty or null results give false. For "*" any entry gives true; otherwise the path
            // must match exactly with case-sensitive Equals, so "Disk.vmdk" does not match
            // "disk.vmdk".
            var res = IsHostDatastoreBrowserSearchResultsEmpty(result) ? false : (filename == "*" ? result.file.Length != 0 : result.file.Any(fileInfo => fileInfo.path.Equals(filename)));
            s_logger.Info("Returning {0}", res);
            return res;
        }

        /// <summary>
        /// Builds the full datastore path from the datastore's name and vmwareDirectory, runs a
        /// search through the datastore's browser, and returns the task result. Calls are limited
        /// by a separate concurrency limiter.
        /// </summary>
        private HostDatastoreBrowserSearchResults GetDatastoreBrowserSearchResults(ManagedObjectReference datastoreMor, string vmwareDirectory, HostDatastoreBrowserSearchSpec searchSpec)
        {
            using (m_searchDatastoreConcurrencyLimiter.EnterLimitedZone())
            {
                try
                {
                    ManagedObjectReference searchTask;
                    // The search runs against the datastore's browser object, not the datastore
                    // itself, so that reference is read first.
                    var datastoreBrowserMor = m_basicsConnector.GetMoRefProp(datastoreMor, "browser");

                    string targetFullDiskFileName = GetDiskFullFileName(GetDatastoreName(datastoreMor), vmwareDirectory);

                    searchTask = m_basicsConnector.SearchDatastoreTask(searchSpec, datastoreBrowserMor, targetFullDiskFileName);

                    TaskInfo info = m_basicsConnector.GetDynamicProperty<TaskInfo>(searchTask, "info");

                    // The task's info.result holds the search results; a null result is passed on
                    // to the caller unchanged.
                    return (HostDatastoreBrowserSearchResults)info.result;
                }
                catch (VMwareFaultException e)
                {
                    // HandleVMwareFault turns a not-found fault into
                    // VMBasicsFileNotFoundException; catching it here makes a missing file or
                    // folder a null result rather than an error.
                    try
                    {
                        HandleVMwareFault("got vmware fault", e);
                    }
                    catch (VMBasicsFileNotFoundException)
                    {
                        s_logger.Info("file or folder {0} Not found ", vmwareDirectory);
                        return null;
                    }
                }
                catch (Exception e)
                {
                    Error(e, "Failed in GetDatastoreBrowserSearchResults");
                }
                // Reached when HandleVMwareFault or Error returns without throwing, so callers
                // treat null as "nothing found".
                return null;
            }
        }
    }
}
