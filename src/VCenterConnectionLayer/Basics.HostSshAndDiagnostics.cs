/*
 * Wraps vSphere host operations done through m_basicsConnector: patch query and removal, kernel
 * module options, diagnostic logs and bundles, SSH daemon, firewall and lockdown control, event
 * posting and querying, and role privileges. Most methods read the host's configManager or config
 * property with GetDynamicProperty, then call the connector on the referenced host subsystem.
 * Failures go through HandleVMwareFault or the Error overloads, which log and end by throwing
 * VMBasicsException or a mapped subtype. Patch calls share m_patchManagerLock and run one at a
 * time. Diagnostic bundles come from one generation task, waited on with a timeout scaled by
 * entity count, then each bundle is downloaded and appended to its output file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml.Linq;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication.ServicePoint;
using Ixdavan.Infra.Concurrency;
using Ixdavan.Infra.Diagnostics;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <exception cref="VMBasicsException"/>
        public IEnumerable<string> QueryPatch(ManagedObjectReference hostMor)
        {
            // The wait is logged before taking the lock, so a call blocked by another patch
            // operation shows up in the log.
            s_logger.Info("Waiting for patch manager lock");
            // Added lock to handle concurrent requests
            lock (m_patchManagerLock)
            {
                s_logger.Info("Acquired for patch manager lock");
                // The patch manager reference is read inside the lock from the host's
                // configManager property; failures of this lookup are not wrapped by the catch
                // handlers below.
                var configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
                ManagedObjectReference patchManagerRef = configManager.patchManager;

                // An empty operation spec is passed, so the query runs with the host's default
                // options.
                HostPatchManagerPatchManagerOperationSpec installedPatches = new HostPatchManagerPatchManagerOperationSpec();

                try
                {
                    ManagedObjectReference patchTaskMor = m_basicsConnector.QueryHostPatch_Task(patchManagerRef, installedPatches);

                    // The task's info is read right after the task starts, and its result is cast
                    // to HostPatchManagerResult. A null result makes the xmlResult access throw,
                    // which the generic catch turns into a VMBasicsException.
                    TaskInfo patchTaskInfo = GetDynamicProperty<TaskInfo>(patchTaskMor, "info");
                    var taskResult = (HostPatchManagerResult)(patchTaskInfo.result);
                    // ASCII encoding turns any non-ASCII character in the XML into '?' before
                    // parsing.
                    var buffer = Encoding.ASCII.GetBytes(taskResult.xmlResult);
                    using (var stream = new MemoryStream(buffer))
                    {
                        var document = XDocument.Load(stream);
                        // Only id elements whose direct parent is bulletin are returned. For
                        // example, <bulletin><id>B1</id></bulletin> yields "B1", and an id under
                        // any other element is skipped. The query is lazy, but XDocument.Load has
                        // already read the whole stream, so disposing the stream and leaving the
                        // lock before enumeration does not affect the results.
                        return (from bulletin in document.Descendants("id")
                            where bulletin.Parent != null && bulletin.Parent.Name == "bulletin"
                            select bulletin.Value);
                    }
                }
                catch (VMwareFaultException e)
                {
                    // HandleVMwareFault always throws, so this path never reaches the log line
                    // after the try.
                    HandleVMwareFault("Failed to add patch to host " + hostMor.Value, e);
                }
                catch (Exception e)
                {
                    // Error always throws VMBasicsException wrapping e, so only a successful query
                    // leaves this method with a value.
                    Error(e, "Failed to add patch to host {0}", hostMor.Value);
                }

                s_logger.Info("Succeeded to get patch information from  host {0}", hostMor.Value);
            }

            return null;
        }

        /// <exception cref="VMBasicsException"/>
        public void UninstallPatch(ManagedObjectReference hostMor, string bulletinId)
        {
            s_logger.Info("Waiting for patch manager lock");
            // Added lock to handle concurrent requests
            lock (m_patchManagerLock)
            {
                s_logger.Info("Acquired for patch manager lock");
                var configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
                ManagedObjectReference patchManagerRef = configManager.patchManager;

                HostPatchManagerPatchManagerOperationSpec installedPatches = new HostPatchManagerPatchManagerOperationSpec();
                // The single bulletin is wrapped in an array because the connector takes a list of
                // bulletin ids.
                string[] bulletinIdArray = new string[] { bulletinId };

                try
                {
                    // The returned task reference is not waited on here, so success means the
                    // uninstall task was submitted.
                    m_basicsConnector.UninstallHostPatch_Task(patchManagerRef, bulletinIdArray, installedPatches);
                }
                catch (VMwareFaultException e)
                {
                    HandleVMwareFault("Failed to remove patch from host " + hostMor.Value, e);
                }
                catch (Exception e)
                {
                    Error(e, "Failed to remove patch from host {0}", hostMor.Value);
                }

                // This line is reached only when no exception was raised, because both catch
                // handlers throw.
                s_logger.Info("Succeeded to remove patch from host {0}", hostMor.Value);
            }
        }

        /// <exception cref="VMBasicsException"/>
        public void UpdateModuleOptionsString(ManagedObjectReference hostMor, string moduleName, string moduleOptionsString)
        {
            // This lookup sits outside the try, so its failures reach the caller without the
            // module-specific message.
            var configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            ManagedObjectReference kernelModuleSystemMor = configManager.kernelModuleSystem;

            try
            {
                m_basicsConnector.UpdateModuleOptionString(kernelModuleSystemMor, moduleName, moduleOptionsString);
            }
            catch (VMwareFaultException e)
            {
                // The message names module, options and host so the failing update can be
                // identified from the exception alone.
                HandleVMwareFault("Failed to update module options module=" + moduleName + " options=" + moduleOptionsString + " host=" + hostMor.Value, e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to update module options module={0} options={1} host={2}", moduleName, moduleOptionsString, hostMor.Value);
            }

            s_logger.Info("Succeeded to to update module options string {0}", hostMor.Value);
        }

        /// <exception cref="VMBasicsException"/>
        public DiagnosticManagerLogDescriptor[] QueryDescriptions(ManagedObjectReference hostMor)
        {
            try
            {
                // Any failure, including a SOAP fault, goes to Error, which throws
                // VMBasicsException instead of returning.
                return m_basicsConnector.VimQueryDescriptions(hostMor);
            }
            catch (Exception e)
            {
                Error(e, "Failed to get get diagnostics descriptions of file");
                return null;
            }
        }

        /// <exception cref="VMBasicsException"/>
        public IEnumerable<string> GetDiagnosticBundle(Dictionary<ManagedObjectReference, string> morToOutputFile, string optionalVcenterLogsPath)
        {
            // Example: with a per-entity value of 600 and three hosts, the wait uses 1800 unless
            // the connector's Timeout is larger.
            int timeoutPerEntity = (int)m_tweaksRepository.DiagnosticsTimeoutPerEntity;
            int timeout = Math.Max(timeoutPerEntity * morToOutputFile.Count, m_basicsConnector.Timeout);
            // A non-null vCenter log path is what asks the task to include vCenter's own logs.
            bool includeVcLogs = optionalVcenterLogsPath != null;
            ManagedObjectReference taskmor = m_basicsConnector.GenerateLogBundles_Task(morToOutputFile, includeVcLogs);
            // Without report settings, WaitForTask delegates to the connector's wait, and
            // PerformActionWithTimeout bounds the whole wait.
            PerformActionWithTimeout(() => WaitForTask(taskmor), timeout);
            var taskInfo = m_basicsConnector.GetDynamicProperty<TaskInfo>(taskmor, "info");
            if (taskInfo.result == null)
            {
                // Error throws, so a task with no result ends the method with VMBasicsException.
                Error("failed to get diagnostics bundle.");
            }
            
            var bundles = (DiagnosticManagerBundleInfo[])taskInfo.result;
            if (bundles == null)
            {
                Error("failed to get diagnostics bundle (2).");
                return new List<string>();
            }

            var ret = new List<string>();
            // Each returned bundle is matched to an output path, either the vCenter path or the
            // file registered for its host.
            foreach (DiagnosticManagerBundleInfo bundle in bundles)
            {
                string path;
                ManagedObjectReference matchingHostMor = null;
                // A bundle with no system is treated as the vCenter bundle and needs the vCenter
                // path to have somewhere to go.
                if (bundle.system == null)
                {
                    if (optionalVcenterLogsPath == null)
                    {
                        Error("received info for unknown entity");
                        continue;
                    }

                    path = optionalVcenterLogsPath;
                }
                else
                {
                    ManagedObjectReference bundleHostMor = bundle.system;
                    // Hosts are matched by type and value rather than by reference, because the
                    // returned ManagedObjectReference is a different object from the dictionary
                    // keys.
                    matchingHostMor = morToOutputFile.Keys.FirstOrDefault(m => m.type.Equals(bundleHostMor.type) && m.Value.Equals(bundleHostMor.Value));
                    if (matchingHostMor == null)
                    {
                        Error("received info for unknown host " + bundleHostMor.Value);
                        continue;
                    }
                    path = morToOutputFile[matchingHostMor];
                }

                // Get the bundle from the URL
                // can fail with some problem on the far end, and we still want to download the other bundles.
                string bundleUrl = bundle.url;
                try
                {
                    s_logger.Info("copying diagnostics bundle from {0}", bundleUrl);
                    if (matchingHostMor != null)
                    {
                        if (bundleUrl.Contains("/*/"))
                        {
                            s_logger.Info("Replacing URL wild card with host name");
                            string hostName = m_basicsConnector.GetDynamicProperty<string>(matchingHostMor, "name");
                            bundleUrl = bundleUrl.Replace("/*/", "/" + hostName + "/");
                            s_logger.Info("Actual url is {0}", bundleUrl);
                        }
                    }
                    else
                    {
                        // vCenter bundle URLs can carry "*:" before the port. It is replaced with
                        // the host part taken from m_url.
                        if (bundleUrl.Contains("*:"))
                        {
                            string vcenterHostName = GetVcenterHostName();
                            s_logger.Info("Replacing URL wild card with vc address");
                            bundleUrl = bundleUrl.Replace("*:", vcenterHostName + ":");
                            s_logger.Info("Actual url is {0}", bundleUrl);
                        }
                    }
                    
                    // Setup basic HTTPS configuration
                    string bundleHostName = GetHostNameFromUrl(bundleUrl);
                    // The bundle host is registered with CertificatesTrustManager before the
                    // request is created, so the HTTPS download proceeds despite certificate
                    // problems on that host.
                    CertificatesTrustManager.IgnoreCertificateProblemsOnHost(bundleHostName);
                    var webRequest = (HttpWebRequest)WebRequest.Create(bundleUrl);
                    // The using declaration disposes the response at the end of the try block,
                    // after the copy loop finishes.
                    using var webResponse = (HttpWebResponse)webRequest.GetResponse();
                    Stream webStream = webResponse.GetResponseStream();

                    // Copy the diagnostics bundle to the output file
                    using (FileStream outputFileStream = new FileStream(path, FileMode.Append, FileAccess.Write))
                    {
                        // The copy reads 100000-byte chunks until Read returns 0 and sums the byte
                        // counts only for the log.
                        byte[] buffer = new byte[100000];
                        int totalSize = 0;
                        while (true)
                        {
                            int size = webStream.Read(buffer, 0, buffer.Length);
                            if (size == 0)
                            {
                                s_logger.Info("diagnostics bundle total size is {0}", totalSize);
                                break;
                            }

                            totalSize += size;
                            outputFileStream.Write(buffer, 0, size);
                        }
                    }

                    // The path is added only after a complete copy, so the returned list names
                    // only files that were written.
                    ret.Add(path);
                }
                catch (Exception e)
                {
                    // The failure is logged directly rather than through Error, so the loop
                    // carries on with the next bundle.
                    s_logger.Error(e, "Failed to get diagnostics bundle from url");
                }
            }

            return ret;
        }

        internal string GetHostNameFromUrl(string fullUrl)
        {
            // new Uri throws on a malformed or relative URL; the caller's catch logs it and skips
            // that bundle.
            var uri = new Uri(fullUrl);
            return uri.Host;
        }

        private string GetVcenterHostName()
        {
            return m_url.Replace("https://", "").Replace("/sdk", "");
        }

        /// <exception cref="VMBasicsException"/>
        public DiagnosticManagerLogHeader BrowseDiagnosticLog(ManagedObjectReference hostMor, string key)
        {
            try
            {
                // Any failure goes to Error, which throws, so this method returns only the
                // connector's result.
                return m_basicsConnector.BrowseDiagnosticLog(hostMor, key, 0, false, 0, false);
            }
            catch (Exception e)
            {
                Error(e, "Failed to get get diagnostics log of file");
                return null;
            }
        }

        private string SshServiceName(HostConfigInfo hostConfigInfo)
        {
            string hostVersion = hostConfigInfo.product.version;
            s_logger.Info("hostVersion is '{0}'", hostVersion);
            // Version.Parse needs at least major and minor parts. "4.1.0" and "5.5.0" select
            // SshServiceName, while "4.0.0" selects SshServiceName40.
            Version ver = Version.Parse(hostVersion);
            string ret;
            if (ver >= Version.Parse("4.1"))
            {
                ret = m_tweaksRepository.SshServiceName;
            }
            else
            {
                ret = m_tweaksRepository.SshServiceName40;
            }
            s_logger.Info("ssh name is '{0}'", ret);
            return ret;
        }

        /// <summary>
        /// This is a linear search of the host's services by key. An SSH service that is not listed
        /// is reported as not running.
        /// </summary>
        private static bool GetSshDaemonRunning(HostConfigInfo hostConfigInfo, string sshServiceName)
        {
            foreach (HostService hostService in hostConfigInfo.service.service)
            {
                s_logger.Info("Got host service {0} running {1}", hostService.key, hostService.running);
                if (hostService.key == sshServiceName)
                {
                    return hostService.running;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns "" when the service is not found; Enum.Parse in the public overload then throws
        /// ArgumentException.
        /// </summary>
        private static string GetSshDaemonPolicy(HostConfigInfo hostConfigInfo, string sshServiceName)
        {
            foreach (HostService hostService in hostConfigInfo.service.service)
            {
                s_logger.Info("Got host service {0} running {1}", hostService.key, hostService.running);
                if (hostService.key == sshServiceName)
                {
                    return hostService.policy;
                }
            }
            return "";
        }

        public void ChangeSshDaemonPolicy(ManagedObjectReference hostMor, HostServicePolicy hostServicePolicy)
        {
            // The policy is sent as the enum member's name, so the HostServicePolicy names must
            // match the strings the host accepts.
            var configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            ManagedObjectReference serviceSystemMor = configManager.serviceSystem;
            HostConfigInfo hostConfigInfo = m_basicsConnector.GetDynamicProperty<HostConfigInfo>(hostMor, "config");
            string sshServiceName = SshServiceName(hostConfigInfo);
            s_logger.Info("Setting ssh daemon policy to {0}", hostServicePolicy.ToString());
            m_basicsConnector.UpdateServicePolicy(serviceSystemMor, sshServiceName, hostServicePolicy.ToString());
        }

        public HostServicePolicy GetSshDaemonPolicy(ManagedObjectReference hostMor)
        {
            HostConfigInfo hostConfigInfo = m_basicsConnector.GetDynamicProperty<HostConfigInfo>(hostMor, "config");
            string sshServiceName = SshServiceName(hostConfigInfo);
            string policyString = GetSshDaemonPolicy(hostConfigInfo, sshServiceName);
            // The parse ignores case, so the host's policy string matches the enum names
            // regardless of letter case.
            return (HostServicePolicy)Enum.Parse(typeof(HostServicePolicy), policyString, true);
        }

        public void SetSshDaemonRunning(ManagedObjectReference hostMor, string sshServiceName, bool isRunning)
        {
            s_logger.Info("Trying to start/stop ssh daemon host={0} is running={1} services name={2}", hostMor, isRunning,
                sshServiceName);
            var configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            ManagedObjectReference serviceSystemMor = configManager.serviceSystem;

            if (isRunning)
            {
                m_basicsConnector.StartService(serviceSystemMor, sshServiceName);
            }
            else
            {
                try
                {
                    // When a stop fails with a SoapException, the host is queried again. The
                    // failure is ignored if the daemon has stopped; otherwise the bare throw
                    // rethrows it with its original stack. Note that the out argument overwrites
                    // sshServiceName.
                    m_basicsConnector.StopService(serviceSystemMor, sshServiceName);
                }
                catch (SoapException ex)
                {
                    string errorMsg = String.Format("Failed to stop daemon, error={0}.", ex);
                    errorMsg += " Sometimes this happens when daemon is coupled with SSH firewall, and firewall settings on /etc/vmware/firewall/service.xml says 'requried'.";
                    errorMsg += " In this case exception string should 'Cannot change the host configuration'";
                    errorMsg += " If daemon is stopped, we'll consider this operation successful";
                    s_logger.Warn(errorMsg);

                    bool daemonRunning, firewallEnabled, firewallEnabledValid, lockdownMode;
                    GetSshAccessibility(hostMor, out daemonRunning, out sshServiceName, out firewallEnabled, out firewallEnabledValid, out lockdownMode);
                    if (daemonRunning)   // The daemon is still running. act as though this method failed
                        throw;          // maintain full stack info.
                }
            }
        }

        private static HostFirewallRuleset GetSshServerFirewallRuleSet(HostConfigInfo hostConfigInfo)
        {
            // Two outcomes must be kept apart. A null return means the host reported no rulesets
            // at all, while a missing rule with this tweak key throws
            // VMBasicsObjectNotFoundException.
            string sshServerRuleSetKey = Tweaks.Get<ZTweaksRepository>().SshServerRuleSetKey.Value;
            HostFirewallInfo hostFirewallInfo = hostConfigInfo.firewall;

            if (hostFirewallInfo.ruleset == null)
            {
                s_logger.Info("There's no firewall information. Firewall module must be unloaded");
                return null;
            }
            foreach (HostFirewallRuleset firewallRule in hostFirewallInfo.ruleset)
            {
                HostFirewallRuleset hostFirewallRuleset = firewallRule;
                s_logger.Info("Got host firewall rule {0} of service {1} label {2} running {3}", hostFirewallRuleset.key, hostFirewallRuleset.service, hostFirewallRuleset.label, hostFirewallRuleset.enabled);
                if (hostFirewallRuleset.key == sshServerRuleSetKey)
                {
                    return hostFirewallRuleset;
                }
            }
            s_logger.Error("Failed to find ssh server firewall rule set!");
            throw new VMBasicsObjectNotFoundException("Failed to find SSH rule set!");
        }

        private static bool GetSshFirewallEnabled(HostConfigInfo hostConfigInfo)
        {
            // Null means no firewall information, which is reported as disabled. A missing SSH
            // rule still throws from the lookup.
            HostFirewallRuleset hostFirewallRuleset = GetSshServerFirewallRuleSet(hostConfigInfo);
            if (hostFirewallRuleset == null)
            {
                s_logger.Error("Firewall module is disabled!");
                return false;
            }

            return hostFirewallRuleset.enabled;
        }

        private static bool GetSshFirewallModuleLoaded(HostConfigInfo hostConfigInfo)
        {
            // True when the SSH rule exists; the lookup can also throw when rulesets exist but
            // none has the SSH key.
            return GetSshServerFirewallRuleSet(hostConfigInfo) != null;
        }

        public void SetSshFirewallEnabled(ManagedObjectReference hostMor, bool isEnabled)
        {
            s_logger.Info("Trying to open/close ssh port  host={0} is open={1}", hostMor, isEnabled);
            HostConfigInfo hostConfigInfo = m_basicsConnector.GetDynamicProperty<HostConfigInfo>(hostMor, "config");
            HostFirewallRuleset firewallRuleset = GetSshServerFirewallRuleSet(hostConfigInfo);
            // Without firewall information the method logs and returns without changing anything.
            if (firewallRuleset == null)
            {
                s_logger.Error("Firewall module is unloaded!");
                return;
            }
            string firewallSshSevicesKey = firewallRuleset.key;
            var configManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            ManagedObjectReference firewallSystem = configManager.firewallSystem;
            if (isEnabled)
                m_basicsConnector.EnableRuleset(firewallSystem, firewallSshSevicesKey);
            else
                m_basicsConnector.DisableRuleset(firewallSystem, firewallSshSevicesKey);
        }

        private static bool GetLockdownMode(HostConfigInfo hostConfigInfo)
        {
            s_logger.Info("Lockdown mode  is {0}", hostConfigInfo.adminDisabled);
            // The host's adminDisabled flag is what this code reads as lockdown mode.
            return hostConfigInfo.adminDisabled;
        }

        public void SetLockdownMode(ManagedObjectReference hostMor, bool isEnter)
        {
            HostConfigInfo hostConfigInfo = m_basicsConnector.GetDynamicProperty<HostConfigInfo>(hostMor, "config");
            // No call is made when the host is already in the requested mode.
            if (isEnter == GetLockdownMode(hostConfigInfo))
            {
            }
            else if (isEnter)
            {
                m_basicsConnector.EnterLockdownMode(hostMor);
            }
            else
            {
                m_basicsConnector.ExitLockdownMode(hostMor);
            }
        }

        /// <exception cref="VMBasicsException"/>
        public void GetSshAccessibility(ManagedObjectReference hostMor, out bool isDaemonRunning, out string sshServiceName, out bool isFirewallEnabled, out bool isFirewallEnabledValid, out bool isLockdownMode)
        {
            // All values come from one read of the host config, so they describe the same
            // snapshot.
            HostConfigInfo hostConfigInfo = m_basicsConnector.GetDynamicProperty<HostConfigInfo>(hostMor, "config");
            sshServiceName = SshServiceName(hostConfigInfo);
            isDaemonRunning = GetSshDaemonRunning(hostConfigInfo, sshServiceName);

            string versionAsString = hostConfigInfo.product.version;
            // Parse this to a comparison-able version object.
            HostVersion version = EsxHostVersions.EsxVersionStringToHostVersion(versionAsString);

            // Because && short-circuits, firewall rulesets are read only for version 5.0 or later.
            // On those hosts a missing SSH rule throws rather than giving false.
            isFirewallEnabledValid = (version.IsLargerOrEqualsTo(EsxHostVersions.Version50)) && GetSshFirewallModuleLoaded(hostConfigInfo);
            // When the firewall state is not valid, isFirewallEnabled is reported as true. For
            // example, a 4.1 host gives valid false and enabled true, so callers should check
            // validity first.
            isFirewallEnabled = !isFirewallEnabledValid || GetSshFirewallEnabled(hostConfigInfo);
            isLockdownMode = GetLockdownMode(hostConfigInfo);
        }

        public void PostEventEx(string eventTypeId, Dictionary<string, object> eventArguments, TaskInfo taskInfo, DateTime dateTime)
        {
            EventEx eventToPost = new EventEx { eventTypeId = eventTypeId };
            // The arguments are projected outside the try, so a null dictionary throws to the
            // caller. Connector failures, by contrast, are only logged.
            eventToPost.arguments = eventArguments.Select(kvp => new KeyAnyValue { key = kvp.Key, value = kvp.Value }).ToArray();
            eventToPost.createdTime = dateTime;
            eventToPost.userName = "Ixdavan";

            try
            {
                m_basicsConnector.PostEvent(taskInfo, eventToPost);
            }
            catch (Exception e)
            {
                s_logger.Info(e);
            }
        }

        /// <exception cref="VMBasicsException"/>
        public List<string> QueryEvents(TimeSpan timeSpan)
        {
            s_logger.Info("timespan={0}", timeSpan);

            // At most pagesCount times pageSize events are read; with 10 pages of 100, for
            // example, anything past the first 1000 events is dropped.
            int pagesCount = (int)m_tweaksRepository.EventCollectionMaxPages;
            int pageSize = (int)m_tweaksRepository.EventCollectionPageSize;
            try
            {
                // The window is based on vCenter's clock so that local clock skew does not move
                // it. The skew is added to give the local-time column.
                DateTime vCenterHostTime = GetServerTime();
                DateTime now = DateTime.Now;

                TimeSpan difference = now - vCenterHostTime;
                s_logger.Info("vCenterHostTime={0} now={1} diff={2}", vCenterHostTime, now, difference);

                s_logger.Trace("call server");
                // Example: server time 10:00 and a one-hour span query events from 09:00. If local
                // time is 10:05, an event at 09:30 is listed as 09:30 and 09:35.
                DateTime beginTimeToQuery = vCenterHostTime - timeSpan;
                EventFilterSpec eventFilterSpec = new EventFilterSpec();
                eventFilterSpec.time = new EventFilterSpecByTime() { beginTime = beginTimeToQuery, beginTimeSpecified = true };
                ManagedObjectReference eventCollectorMor = m_basicsConnector.CreateCollectorForEvents(eventFilterSpec);
                // Rewinding puts the collector at the start of the filtered history, so
                // ReadNextEvents pages forward from the oldest matching event.
                m_basicsConnector.RewindCollector(eventCollectorMor);

                // The first entry is a header row naming the four comma-separated columns built
                // below.
                var ret = new List<string>(){"time(vCenterHost),time(ZALROLIN),user,message"};
                for (int i = 0; i < pagesCount; i++)
                {
                    s_logger.Info("page={0}", i);

                    Event[] events = m_basicsConnector.ReadNextEvents(eventCollectorMor, pageSize);

                    // A null page or an empty page ends collection early; otherwise the loop stops
                    // after pagesCount pages.
                    if (events == null)
                    {
                        s_logger.Info("all done");
                        return ret;
                    }

                    foreach (Event eventHere in events)
                    {
                        // Events without a formatted message are logged and left out of the
                        // result.
                        if (eventHere.fullFormattedMessage == null)
                        {
                            s_logger.Info("event without description");
                        }
                        else
                        {
                            string s = string.Format("{0},{1},{2},{3}", eventHere.createdTime, eventHere.createdTime + difference, eventHere.userName, eventHere.fullFormattedMessage);
                            ret.Add(s);
                        }
                    }

                    s_logger.Info("done page");
                    if (!events.Any())
                    {
                        s_logger.Info("no events recieved in this bunch - completing");
                        break;
                    }
                }

                return ret;
            }
            catch (Exception e)
            {
                // Any failure is logged at Info level and yields an empty list, without even the
                // header row.
                s_logger.Info(e, "error");
                return new List<string>();
            }
        }

        private void HandleVMwareFault(string errorMessage, VMwareFaultException serviceUtilFaultException)
        {
            string message = errorMessage + " " + serviceUtilFaultException;
            s_logger.Info(message);
            // The lookup uses the fault's exact runtime type, so a subclass of a mapped fault
            // falls through to the generic VMBasicsException.
            Type faultType = serviceUtilFaultException.Fault.GetType();
            if (FaultsTypesToExceptionsTypesMap.ContainsKey(faultType))
            {
                Type exceptionTypeToThrow = FaultsTypesToExceptionsTypesMap[faultType];
                // Each mapped exception type must have a constructor taking a single string
                // message; only the message is passed, not the original fault.
                var exceptionInstance = (VMBasicsException)Activator.CreateInstance(exceptionTypeToThrow, message);
                throw exceptionInstance;
            }

            throw new VMBasicsException(message, serviceUtilFaultException);
        }

        public static void Error(string format, params object[] args)
        {
            // Like the other overloads, this one always ends by throwing, so code after a call to
            // it does not run.
            Error(null, format, args);
        }

        private static void Error(Exception e, string format, params object[] args)
        {
            Error(LogLevel.Error, e, format, args);
        }

        private static void Error(LogLevel logLevel, Exception e, string format, params object[] args)
        {
            // format and args follow string.Format rules, so braces in a message without args
            // still have to be valid.
            string s = string.Format(format, args);
            s_logger.Log(logLevel, s);

            if (e as SoapException != null)
            {
                // SOAP exceptions are first passed to ProcessSoapException with
                // s_soapFaultsToExceptions; the method name passed is that of this Error overload.
                SoapExceptionUtils.ProcessSoapException(System.Reflection.MethodBase.GetCurrentMethod().Name, (SoapException)e, Basics.s_soapFaultsToExceptions);
            }

            throw new VMBasicsException(s, e);
        }

        /// <exception cref="VMBasicsObjectNotFoundException"/>
        public int[] GetEffectiveRoleOfRootFolder()
        {
            int[] rootFolderEffectiveRoles = m_basicsConnector.GetDynamicProperty<int[]>(
                    GetRootFolder(),
                    "effectiveRole");

            s_logger.Info("Effective roles of root folder = {0}", Utils.ListAsString(rootFolderEffectiveRoles, ", "));

            return rootFolderEffectiveRoles;
        }

        /// <exception cref="VMBasicsObjectNotFoundException"/>
        public string[] GetPrivilegeListOfRole(int roleId)
        {
            // Roles are matched by id, and the first match wins. A role with a null privilege list
            // yields an empty array, as does an unknown role id.
            AuthorizationRole[] roleArray = m_basicsConnector.GetDynamicProperty<AuthorizationRole[]>(m_basicsConnector.AuthorizationManager, "roleList");
            foreach (AuthorizationRole role in roleArray.Where(role => role.roleId == roleId))
            {
                return role.privilege ?? new string[0];
            }

            s_logger.Error("Couldn't find roleId={0}", roleId);
            return new string[0];
        }

        private void WaitForTask(ManagedObjectReference taskmor, BasicsReportTaskStatusSettings reportSettings = null, int timeoutInMilliseconds = -1)
        {
            // Without report settings the wait goes straight to the connector, and -1 means no
            // deadline.
            if (reportSettings == null)
            {
                m_basicsConnector.WaitForTask(taskmor, timeoutInMilliseconds, null);
                return;
            }

            // DateTime.MaxValue stands for no deadline when the timeout is -1, so the deadline
            // check below can never fire.
            DateTime maxDateTime = DateTime.MaxValue;
            if (timeoutInMilliseconds != -1)
                maxDateTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(timeoutInMilliseconds);

            while (true)
            {
                var taskInfo = GetDynamicProperty<TaskInfo>(taskmor, "info");
                // The status callback runs on every poll, including the final one that sees
                // success or error.
                reportSettings.ReportStatusFunc(taskInfo);
                if (taskInfo.state == TaskInfoState.success || taskInfo.state == TaskInfoState.error)
                {
                    // Once the task is finished, the connector's wait is called without settings
                    // or timeout to complete it the same way as the non-reporting path.
                    WaitForTask(taskmor);
                    return;
                }
                // The deadline is checked only after a poll, so the actual wait can exceed the
                // timeout by up to one poll interval.
                if (DateTime.UtcNow >= maxDateTime) throw new WebException("WaitForTaskReportStatus operation has timed out", WebExceptionStatus.Timeout);
                Thread.Sleep(reportSettings.PollIntervalMs);
            }
        }
    }
}
