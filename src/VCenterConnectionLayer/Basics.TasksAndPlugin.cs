/*
 * Wraps vCenter operations for hosts, virtual machines, resource pools, custom tasks, the vCenter
 * extension (plugin) record, alarms and host patch installation, and also runs local batch files.
 * Most public methods log the request and then hand one call to m_basicsConnector. They route
 * VMware faults to HandleVMwareFault and any other exception to Error. A custom task is used
 * through CreateTask, RunTask, UpdateTaskProgress and CompleteTask, all acting on the task
 * reference that CreateTask returns. Patch and VIB installs go through one lock, and VIB results
 * are read from the host's XML reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Infra.Concurrency;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Concurrency;
using Ixdavan.Zalrolin.StorageLayer;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <summary>
        /// Asks the host to reboot, passing force through unchanged. A VMwareFaultException goes to
        /// HandleVMwareFault with a host-specific message, and any other exception goes to Error.
        /// </summary>
        public void RebootHost(ManagedObjectReference hostMor, bool force)
        {
            try
            {
                s_logger.Info("Try to reboot host {0} force {1}", new object[] { hostMor.Value, force });
                m_basicsConnector.RebootHost_Task(hostMor, force);
            }
            catch (VMwareFaultException ex)
            {
                HandleVMwareFault("Failed to reboot host " + hostMor.Value,ex);
            }
            catch (Exception e)
            {
                Error(e, "Failed to reboot host {0}", hostMor.Value);
            }

            s_logger.Info("Succeeded to reboot host {0}", new object[] { hostMor.Value });
        }

        /// <summary>
        /// Same shape as RebootHost, but issues the shutdown task for the host.
        /// </summary>
        public void ShutdownHost(ManagedObjectReference hostMor, bool force)
        {
            try
            {
                s_logger.Info("Try to shutdown host {0} force {1}", new object[] { hostMor.Value, force });
                m_basicsConnector.ShutdownHost_Task(hostMor, force);
            }
            catch (VMwareFaultException ex)
            {
                HandleVMwareFault("Failed to shutdown host " + hostMor.Value, ex);
            }
            catch (Exception e)
            {
                Error(e, "Failed to shutdown host {0}", hostMor.Value);
            }
            
            s_logger.Info("Succeeded to shutdown host {0}", new object[] { hostMor.Value });
        }

        public void SetVMMemoryCapacityMB(ManagedObjectReference vmMor, long memoryInMB)
        {
            // memoryMBSpecified must be true, or the serialized spec leaves out memoryMB and the
            // VM's memory size is not changed.
            var conf = new VirtualMachineConfigSpec {memoryMB = memoryInMB, memoryMBSpecified = true};
            s_logger.Info("Setting memory capacity of VM {0} to {1}", new object[] { vmMor.Value, memoryInMB });

            ApplyConfigSpec(vmMor, conf);
        }
        /// <summary>
        /// Sets only the memory reservation in the spec, so other allocation fields are left out of
        /// the reconfigure request.
        /// </summary>
        public void ReserveMemoryForVM(ManagedObjectReference vmMor,long reservedMBs)
        {
            var config = new VirtualMachineConfigSpec { memoryAllocation = new ResourceAllocationInfo() };
            config.memoryAllocation.reservation = reservedMBs;
            config.memoryAllocation.reservationSpecified = true;

            // The locked-to-max flag comes from the tweak repository and is sent on every call,
            // overriding whatever the VM had.
            config.memoryReservationLockedToMax = Tweaks.Get<ZTweaksRepository>().MemoryReservationLockedToMax.Value;
            config.memoryReservationLockedToMaxSpecified = true;

            s_logger.Info("reserving {0} MB of memory for VM {1}", new object[] { reservedMBs, vmMor.Value });
            ApplyConfigSpec(vmMor, config);
        }


        /// <summary>
        /// Builds a single argument string from batchParams and runs the file without a shell,
        /// capturing both output streams into the log.
        /// </summary>
        public void RunBatch(string batchFileName, string[] batchParams)
        {
            var psi = new ProcessStartInfo(); // Configure the process using the StartInfo properties.
            psi.FileName = batchFileName;
            var paramsRow = "";
            foreach(var batchParam in batchParams)
            {
                s_logger.Info("batch argument {0}", new object[] { batchParam });
                // An argument containing a space or a parenthesis is wrapped in double quotes, and
                // any other argument is appended as is. Each argument is followed by a space, so
                // ["a", "b c"] becomes a "b c" with a trailing space.
                if (batchParam.Contains(" ") || batchParam.Contains("(") || batchParam.Contains(")")) //simple quote
                {
                    paramsRow += "\"" + batchParam + "\" ";
                }
                else
                {
                    paramsRow += batchParam + " ";
                }
            }
            s_logger.Info("running batch " + psi.FileName + " arguments=" + paramsRow);
            psi.Arguments = paramsRow;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            var process = new Process {StartInfo = psi};
            process.EnableRaisingEvents = true;
            try
            {
                process.Start(); 
                // Stderr is read asynchronously while stdout is read to the end synchronously, so
                // a full pipe on either stream cannot stall the child while the other stream is
                // being drained.
                var errorReader = process.StandardError.ReadToEndAsync();
                string result = process.StandardOutput.ReadToEnd();
                // Result blocks until the stderr read finishes, which happens once the process
                // closes the stream.
                string error = errorReader.Result;
                process.WaitForExit();
                s_logger.Info("*******************************************************************");
                s_logger.Info("Batch standard output                                             *");
                s_logger.Info("*******************************************************************");
                s_logger.Info(result);
                s_logger.Info("*******************************************************************");
                s_logger.Info("Batch standard error                                              *");
                s_logger.Info("*******************************************************************");
                s_logger.Info(error);
                // A non-zero exit code is reported through Error with the code. The output has
                // already been logged at that point, so it is available for diagnosis.
                if (process.ExitCode != 0)
                {
                    Error("Batch execution completed with error " + process.ExitCode);
                }
            }
            catch (Exception e)
            {
                // Covers failures to start the process and failures while reading its streams.
                // Only the exception message is passed on.
                Error("Batch file execution failed, error=" + e.Message);
            }
        }

        /// <summary>
        /// Searches the whole inventory, starting from a null root, for a Datacenter with the given
        /// name, then looks up the host inside it. It returns null if the datacenter is not found.
        /// </summary>
        public ManagedObjectReference GetHostMor(string dcName, string hostName)
        {
            ManagedObjectReference dcmor = m_basicsConnector.GetDecendentMoRef(null, "Datacenter", dcName);
            if (dcmor == null)
            {
                s_logger.Info("GetHostMor failed to get datacenter mor");
                return (null);
            }

            return GetHostMor(dcmor, hostName);
        }

        /// <summary>
        /// Looks up the datacenter's hostFolder property and searches below that folder for a
        /// HostSystem with the given name. It returns null when the folder cannot be read.
        /// </summary>
        public ManagedObjectReference GetHostMor(ManagedObjectReference dcmor, string hostName)
        {
            ManagedObjectReference hostFolder = m_basicsConnector.GetMoRefProp(dcmor, "hostFolder");
            if (hostFolder == null)
            {
                s_logger.Info("GetHostMor failed to get compute resource mor");
                return (null);
            }
            ManagedObjectReference hostmor = m_basicsConnector.GetDecendentMoRef(hostFolder, "HostSystem", hostName);
            return hostmor;
        }
        

        /// <summary>
        /// Starts the custom-task lifecycle. The returned TaskInfo's task reference is what
        /// RunTask, UpdateTaskProgress and CompleteTask expect. It returns null after reporting
        /// through Error if creation or setting the description fails.
        /// </summary>
        public TaskInfo CreateTask(string taskType, ManagedObjectReference vcenterObject, string taskDescription = "")
        {
            TaskInfo res;
            try
            {
                res = m_basicsConnector.CreateTask(vcenterObject, taskType, null, true, null);
                s_logger.Info("Creating task {0} of type {1} with description = '{2}'", new object[] { res.task.Value, taskType, taskDescription });
                // The description is stored under c_taskDescrKey only when it is non-empty.
                // UpdateTaskProgress and CompleteTask later read it back and rewrite it under the
                // same key.
                if (!string.IsNullOrEmpty(taskDescription))
                {
                    m_basicsConnector.SetTaskDescription(res.task, new LocalizableMessage
                    {
                        message = taskDescription,
                        key = c_taskDescrKey,
                    });
                }
            }
            catch (Exception e)
            {
                Error(e, "Failed to create task type " + taskType);
                return null;
            }

            return res;
        }

        public void CancelTask(ManagedObjectReference task)
        {
            try
            {
                s_logger.Info("Cancelling task {0}", new object[] { task.Value });
                m_basicsConnector.CancelTask(task);
            }
            catch (Exception e)
            {
                Error(e, "Failed to cancel task");
            }
        }

        /// <summary>
        /// Moves the task into the running state with no result and no fault.
        /// </summary>
        public void RunTask(ManagedObjectReference task)
        {
            try
            {
                s_logger.Info("Change task {0} state into {1}", new object[] { task.Value, TaskInfoState.running });
                m_basicsConnector.SetTaskState(task, TaskInfoState.running, null, null);
            }
            catch (Exception e)
            {
                Error(e, "Failed to run task");
            }
        }

        /// <summary>
        /// On success it sets the success state with no fault. On failure it sets the error state
        /// with a GenericVmConfigFault whose reason is "Error".
        /// </summary>
        public void CompleteTask(ManagedObjectReference task, bool success)
        {
            s_logger.Info("Completing task {0}, success = {1}", new object[] { task.Value, success });
            var newState = success ? TaskInfoState.success : TaskInfoState.error;

            var method = success ? null : new LocalizedMethodFault{fault = new GenericVmConfigFault{reason = "Error"}};
            try
            {
                // The current description is read and written back before the state change, so the
                // task keeps the text set by CreateTask or UpdateTaskProgress.
                var taskDescr = GetTaskDescription(task);
                if (taskDescr != null)
                {
                    m_basicsConnector.SetTaskDescription(task, taskDescr);
                }

                m_basicsConnector.SetTaskState(task, newState, null, method);
            }
            catch (Exception e)
            {
                Error(e, "Failed to complete task", e);
            }
        }

        /// <summary>
        /// Updates the percentage first, then the description, each inside its own try block with
        /// its own error message.
        /// </summary>
        public void UpdateTaskProgress(ManagedObjectReference task, int percentageDone, string description)
        {
            s_logger.Info("Updating progress of task {0} to {1}, description = '{2}'", new object[] { task.Value, percentageDone, description });
            LocalizableMessage newDescr;
            try
            {
                m_basicsConnector.UpdateProgress(task, percentageDone);
            }
            catch (Exception e)
            {
                Error(e, "Failed to update task " + task.Value);
            }

            // A non-empty description replaces the message under c_taskDescrKey. Otherwise the
            // task's current description is kept. If there is none, a message carrying only the
            // key and no text is written.
            newDescr = new LocalizableMessage {key = c_taskDescrKey};
            if (!string.IsNullOrEmpty(description))
            {
                newDescr.message = description;
            }
            else
            {
                var currDescr = GetTaskDescription(task);
                if (currDescr != null)
                {
                    newDescr = currDescr;
                }
            }

            try
            {
                m_basicsConnector.SetTaskDescription(task, newDescr);
            }
            catch (Exception e)
            {
                Error(e, "Failed to set task description " + task.Value);
            }
        }

        /// <summary>
        /// Formats an allocation for logging. It reads shares.shares and shares.level, so both
        /// allocations passed in must have shares set.
        /// </summary>
        private static string ResourceAllocationToString(ResourceAllocationInfo info)
        {
            return $"info: reservation={info.reservation}, expandableReservation={info.expandableReservation}, limit={info.limit}" +
                   $", overheadLimit={info.overheadLimit}, shares={info.shares.shares}:{info.shares.level.ToString()}";
        }

        /// <summary>
        /// Passes the new name and config to the connector unchanged. The log shows "null" for a
        /// missing name or config, and both allocations are formatted otherwise.
        /// </summary>
        public void UpdateConfig(ManagedObjectReference rpMor, string rpNewName, ResourceConfigSpec rpConfig)
        {
            string configString = "null";
            if (rpConfig != null)
            {
                configString = $"cpu - {ResourceAllocationToString(rpConfig.cpuAllocation)}, mem - {ResourceAllocationToString(rpConfig.memoryAllocation)}";
            }

            s_logger.Info("Updating configuration of resource pool {0}: name {1} config {2}", new object[] { rpMor.Value, rpNewName ?? "null", configString });
            try
            {
                m_basicsConnector.VimUpdateConfig(rpMor, rpNewName, rpConfig);
            }
            catch (Exception e)
            {
                Error(e, "Failed to update configuration of resource pool {0}", rpMor.Value);
            }
        }

        /// <summary>
        /// Reads the description from GetTaskInfo's result.
        /// </summary>
        public LocalizableMessage GetTaskDescription(ManagedObjectReference task)
        {
            var info = GetTaskInfo(task);
            return info.description;
        }

        /// <summary>
        /// Reads the task's "info" property. It returns null after reporting through Error when the
        /// read fails.
        /// </summary>
        public TaskInfo GetTaskInfo(ManagedObjectReference task)
        {
            try
            {
                return m_basicsConnector.GetDynamicProperty<TaskInfo>(task, "info");
            }
            catch (Exception e)
            {
                Error(e, "Failed to get task info");
            }

            return null;
        }

        /// <summary>
        /// Builds the extension's server entry. The label and summary hold resource keys, which the
        /// "extension" resource bundle built in RegisterPlugin maps to display text.
        /// </summary>
        private ExtensionServerInfo CreateExtensionServerInfo(string extUrl, string zalrolinHttpsCertificateThumbprint) =>
            new ExtensionServerInfo
            {
                url = extUrl,
                description = new Description { label = c_pluginServerLabel, summary = c_pluginServerSummary },
                company = "Ixdavan, Inc.",
                serverThumbprint = zalrolinHttpsCertificateThumbprint,
                type = c_pluginServerType,
                adminEmail = new []{ "info@vendor.example" }
            };

        /// <summary>
        /// Builds the full Extension record and registers it with vCenter in one call. Each input
        /// sequence becomes one part of the record: task, event and privilege resources become
        /// localized bundles, and the id lists become type lists.
        /// </summary>
        public void RegisterPlugin(IEnumerable<string> taskIds, IEnumerable<KeyValuePair<string, string>> taskResources,
            IEnumerable<string> eventIds, IEnumerable<KeyValuePair<string, string>> eventResources,
            IEnumerable<Tuple<string, string>> privGroupAndIds, IEnumerable<KeyValuePair<string, string>> privResources, IxdavanVersion ixdavanVersion,
            string extUrl = null, string zalrolinHttpsCertificateThumbprint = null)
        {
            string companyName = "Ixdavan, Inc.";
            string versionStr = ixdavanVersion.ToString();

            var dscr = new Description
            {
                label = c_pluginLabel,
                summary = c_pluginSummary
            };

            var ext = new Extension
            {
                description = dscr,
                key = c_pluginKey,
                version = versionStr,
                subjectName = "blank"
            };

            // A server entry is attached only when both the URL and the thumbprint are non-empty.
            // Otherwise the extension is registered without a server.
            if (!string.IsNullOrEmpty(extUrl) && !string.IsNullOrEmpty(zalrolinHttpsCertificateThumbprint))
            {
                ext.server = new[] { CreateExtensionServerInfo(extUrl, zalrolinHttpsCertificateThumbprint) };
            }

            // The heartbeat time is set to the current UTC time at registration.
            ext.lastHeartbeatTime = DateTime.UtcNow;
            ext.company = companyName;

            var resStr = new ExtensionResourceInfo
            {
                locale = "en",
                module = "extension",
                data = new[]
                {
                    new KeyValue
                    {
                        // The description's label and summary fields hold the keys c_pluginLabel
                        // and c_pluginSummary. These entries map those keys to the plugin's name
                        // and description text, and the two server entries do the same for the
                        // server description.
                        key = c_pluginLabel,
                        value = c_pluginName
                    },
                    new KeyValue
                    {
                        key = c_pluginSummary,
                        value = c_pluginDescription
                    },
                    new KeyValue
                    {
                        key = c_pluginServerLabel,
                        value = c_pluginName
                    },
                    new KeyValue
                    {
                        key = c_pluginServerSummary,
                        value = c_pluginDescription
                    }
                }
            };

            var resTasks = new ExtensionResourceInfo
            {
                locale = "en",
                module = "task",
                data = taskResources.Select(pair => new KeyValue { key = pair.Key, value = pair.Value }).ToArray(),
            };

            var resEvents = new ExtensionResourceInfo
            {
                locale = "en",
                module = "event",
                data = eventResources.Select(pair => new KeyValue { key = pair.Key, value = pair.Value }).ToArray(),
            };

            var resPriv = new ExtensionResourceInfo
            {
                locale = "en",
                module = "auth",
                data = privResources.Select(pair => new KeyValue { key = pair.Key, value = pair.Value }).ToArray(),
            };

            // Registers four English bundles in a fixed order: extension text, task text, event
            // text and privilege ("auth") text.
            ext.resourceList = new[] { resStr, resTasks, resEvents, resPriv };

            ext.taskList = taskIds.Select(tId => new ExtensionTaskTypeInfo { taskID = tId }).ToArray();

            ext.eventList = eventIds.Select(eId => new ExtensionEventTypeInfo { eventID = eId }).ToArray();
            
            // Item1 of each tuple is the privilege group name and Item2 is the privilege id.
            ext.privilegeList = privGroupAndIds.Select(pId => new ExtensionPrivilegeInfo { privGroupName = pId.Item1, privID = pId.Item2 }).ToArray();

            // Managed-entity info is added only when IsApiVersionGreaterThan5X reports a newer
            // API, and it marks the virtual machine entity type.
            if (IsApiVersionGreaterThan5X())
            {
                ext.managedEntityInfo = new[] {new ExtManagedEntityInfo {
                    type = c_entityVirtualMachineType, description = "This is a Ixdavan managed virtual machine",
                }};
            }

            m_basicsConnector.RegisterExtension(ext);
        }

        /// <summary>
        /// Fetches each alarm's info with one property read per alarm, and removes every alarm
        /// whose name starts with the prefix. An empty prefix matches every alarm.
        /// </summary>
        public void RemoveAlarms(string alarmsNamePrefix)
        {
            var alarms = m_basicsConnector.GetAlarms();
            foreach (var alarm in alarms)
            {
                var vcAlarm = m_basicsConnector.GetDynamicProperty<AlarmInfo>(alarm, "info");
                if (vcAlarm.name.StartsWith(alarmsNamePrefix))
                {
                    m_basicsConnector.RemoveAlarm(alarm);
                }
            }
        }

        /// <summary>
        /// Keeps only alarm states whose overall status is red, then reads their info in one
        /// batched property call. It returns an empty list when no alarm is red, which skips the
        /// batch call.
        /// </summary>
        public List<AlarmInfo> GetVcAlarmsOnInfo()
        {
            var alarmStates = m_basicsConnector.GetAlarmState();
            var alarmsOn = new List<ManagedObjectReference>();

            for (int i = 0; i < alarmStates.Length; i++)
            {
                var alarmState = alarmStates[i];

                if (alarmState.overallStatus == ManagedEntityStatus.red)
                {
                    alarmsOn.Add(alarmState.alarm);
                }
            }

            if (alarmsOn.Count > 0)
            {
                var propInfos = this.GetObjectsProperty<AlarmInfo>(alarmsOn, "info");

                return propInfos.ToList();
            }

            return new List<AlarmInfo>();
        }

        /// <summary>
        /// Reads info for every alarm state regardless of status. The Select is lazy and is
        /// enumerated inside GetObjectsProperty. The Length check skips the call when there are no
        /// states.
        /// </summary>
        public List<AlarmInfo> GetVcAlarmsInfo()
        {
            var alarmStates = m_basicsConnector.GetAlarmState();
            var alarms = alarmStates.Select(state => state.alarm);

            if (alarmStates.Length > 0)
            {
                var propInfos = this.GetObjectsProperty<AlarmInfo>(alarms, "info");

                return propInfos.ToList();
            }

            return new List<AlarmInfo>();
        }

        /// <summary>
        /// Builds an alarm that turns red when an event with onEventId arrives and green when an
        /// event with offEventId arrives. The two event expressions are combined with OR so that
        /// either one applies.
        /// </summary>
        public ManagedObjectReference CreateAlarm(string onEventId, string offEventId, string name, string description, AlarmAction action)
        {
            var onEvent = new EventAlarmExpression();
            onEvent.eventTypeId = onEventId;
            // EventEx as the event type lets the expression match custom events by their
            // eventTypeId.
            onEvent.eventType = "vim.event.EventEx"; // any event type for with the specified eventTypeId
            onEvent.status = ManagedEntityStatus.red;
            onEvent.statusSpecified = true;

            var offEvent = new EventAlarmExpression();
            offEvent.eventTypeId = offEventId;
            offEvent.eventType = "vim.event.EventEx"; // any event type for with the specified eventTypeId
            offEvent.status = ManagedEntityStatus.green;
            offEvent.statusSpecified = true;
            
            var comp1 = new OrAlarmExpression();
            comp1.expression = new AlarmExpression[]{onEvent, offEvent};


            var alarm = new AlarmSpec();
            alarm.expression = comp1;

            alarm.name = name;
            alarm.description = description;
            alarm.enabled = true;
            // When action is null the spec carries no action, so the alarm only changes status.
            if(action != null)
                alarm.action = action;

            s_logger.Info("about to create alarm in vc. name={0} description={1} ", new object[] { name, description });
            ManagedObjectReference alarmMor = m_basicsConnector.CreateAlarm(alarm);
            return alarmMor;
        }

        public void UnregisterPlugin()
        {
            m_basicsConnector.UnregisterPlugin();
        }

        public bool IsPluginInstalled()
        {
            Extension ext = m_basicsConnector.FindExtension();
            return ext != null;
        }

        /// <summary>
        /// Returns null when no extension is registered or it has no server entries. Otherwise it
        /// returns the URL of the first server entry.
        /// </summary>
        public string GetInstalledPluginUrl()
        {
            var ext = m_basicsConnector.FindExtension();
            if (ext?.server == null || !ext.server.Any())
            {
                return null;
            }

            var server = ext.server.First();
            return server.url;
        }

        /// <summary>
        /// Installs an offline bundle with dependency and signature checks disabled, and no result
        /// handler.
        /// </summary>
        public void InstallPatch(ManagedObjectReference hostMor, string offlineBundleUrl)
        {
            InstallUpdate(hostMor, offlineBundleUrl, null, null, "--nodeps --nosigcheck");
        }

        /// <summary>
        /// Installs a single VIB with signature checks disabled. The VibInstallationResultHandler
        /// inspects the host's reply.
        /// </summary>
        public void InstallVib(ManagedObjectReference hostMor, string vibUrl)
        {
            InstallUpdate(hostMor, null, vibUrl, null, "--nosigcheck", VibInstallationResultHandler);
        }

        /// <summary>
        /// The lock serializes every install that goes through m_patchManagerLock, so only one
        /// patch task is issued at a time.
        /// </summary>
        private void InstallUpdate(ManagedObjectReference hostMor, string offlineBundleUrl, string vibUrl, string metadataUrl, string cmdOption, Action<object> resultHander = null)
        {
            s_logger.Info("Waiting for patch manager lock");
            lock (m_patchManagerLock)
            {
                s_logger.Info("Acquired for patch manager lock");
                // The patch manager is found through the host's configManager property.
                var cfgMgrMor = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
                var patchManagerMor = cfgMgrMor.patchManager;
                var spec = new HostPatchManagerPatchManagerOperationSpec
                {
                    cmdOption = cmdOption
                };
                // Each URL array always has exactly one element, which may be null. For example,
                // InstallVib sends {null}, {null} and {vibUrl}.
                var metaUrls = new[] {metadataUrl};
                var bundleUrls = new[] {offlineBundleUrl};
                var vibUrls = new[] {vibUrl};

                try
                {
                    m_basicsConnector.InstallHostPatchV2_Task(resultHander, patchManagerMor, metaUrls, bundleUrls, vibUrls, spec);
                }
                catch (VMwareFaultException ex)
                {
                    HandleVMwareFault("Failed to add patch to host " + hostMor.Value, ex);
                }
                catch (Exception e)
                {
                    Error(e, "Failed to add patch to host {0}", hostMor.Value);
                }

                s_logger.Info("Succeeded to add patch to host {0}", new object[] { hostMor.Value });
            }
        }

        /// <summary>
        /// Reads the host's XML reply to a VIB install. A missing or wrong-typed result, or XML
        /// that does not parse, is only logged as a warning. No error element under the root counts
        /// as success.
        /// </summary>
        private static void VibInstallationResultHandler(object resultXml)
        {
            var hostPatchManagerResult = resultXml as HostPatchManagerResult;
            if (hostPatchManagerResult == null)
            {
                s_logger.Warn("Vib installation task has returned en empty result. Possibly the installation has failed");
                return;
            }

            XDocument doc;
            try
            {
                doc = XDocument.Parse(hostPatchManagerResult.xmlResult);
            }
            catch (Exception)
            {
                s_logger.Warn(
                    "failed to parse vib installation task result XML. Possibly the installation has failed");
                return;
            }

            var errorNode = doc.Root.Element("error");
            if (errorNode == null)
            {
                return;
            }

            // Two error codes are accepted: installation on a stateless host, and a host left
            // unchanged because the VIB was already installed. Both are logged as information
            // only.
            if (DoesErrorCodeIndicateStatelessHost(errorNode))
            {
                s_logger.Info(
                    "The Vib has been installed on a stateless host. It will be removed upon host restart");
            }
            else if (VibAlreadyInstalled(errorNode))
            {
                s_logger.Info("The Vib already been installed.");
            }
            else
            {
                // Any other error is thrown as VibException carrying the error element's text and
                // its error code. The code is empty when the errorCode element is missing.
                var errorCode = GetErrorCode(errorNode);
                var errorCodeValue = errorCode?.Value;
                var vibException = new VibException(
                    "Vib installation has failed. Error Xml: " + errorNode.Value + " Error code: " + errorCodeValue);
                s_logger.Error(vibException, "Please refer to the logs on the ESXi machine at /var/log/ixdavan_vib_<vib_name>.log and /var/log/esxupdate.log for more information");
                 
                throw vibException;
            }
        }

        /// <summary>
        /// True only when an errorCode child exists and its text equals
        /// c_vibInstallationUnchangedHostErrorCode.
        /// </summary>
        private static bool VibAlreadyInstalled(XElement errorNode)
        {
            var errorCode = GetErrorCode(errorNode);
            return errorCode != null && errorCode.Value == c_vibInstallationUnchangedHostErrorCode;
        }

        /// <summary>
        /// Looks only at direct children of the error element and returns null when there is no
        /// errorCode child.
        /// </summary>
        private static XElement GetErrorCode(XContainer errorNode)
        {
            return errorNode.Element("errorCode");
        }

        /// <summary>
        /// True only when an errorCode child exists and its text equals
        /// c_vibInstallationOnStatelessHostErrorCode.
        /// </summary>
        private static bool DoesErrorCodeIndicateStatelessHost(XElement errorNode)
        {
            var errorCode = GetErrorCode(errorNode);
            return errorCode != null && errorCode.Value == c_vibInstallationOnStatelessHostErrorCode;
        }
    }
}
