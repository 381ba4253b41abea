/*
 * Registers the product's tweaks with the store passed to the constructor and keeps each returned
 * TweakRef for callers to read through the properties. Every tweak gets a key, a typed default and
 * a description. Tweaks.Get builds and caches a single instance on the process-wide store. The
 * values are strings, bools and ints, and some ints serve as flags, modes or sentinels rather than
 * amounts. The units differ from tweak to tweak (milliseconds, seconds or counts), so each
 * property's name or description gives its unit.
 */
namespace Ixdavan.Infra
{
    using Ixdavan.Infra.Configuration.Tweaks;

    /// <summary>
    /// The product's tweaks that the vCenter layer, the programs and the services read; each
    /// default is what the product uses when no tweak is loaded for it.
    /// </summary>
    public sealed class ZTweaksRepository : TweaksRepositoryBase
    {
        public TweakRef<string> IxdavanTagId { get; }

        public TweakRef<int> ZalrolinMinimalReflectionScanIntervalInSeconds { get; }

        public TweakRef<int> ZalrolinMaximalReflectionScanIntervalInSeconds { get; }

        public TweakRef<int> ZalrolinReflectionIntervalMultiplier { get; }

        public TweakRef<int> ZalrolinVirtualizationManagerReflectionExceptionDelayInSec { get; }

        public TweakRef<int> ReflectionUpdaterWaitIntervalInSeconds { get; }

        public TweakRef<int> ScvmmProxyCreationTimeoutInSec { get; }

        public TweakRef<int> ScvmmAppDomainInitTimeoutInSec { get; }

        public TweakRef<bool> PublishGuiUsingWebApi { get; }

        public TweakRef<int> VAppPowerOnTimeoutPerVm { get; }

        public TweakRef<int> VAppPowerOffTimeoutPerVm { get; }

        public TweakRef<string> SshServerRuleSetKey { get; }

        public TweakRef<int> IgnoreProtocolViolationExceptionOnOvfDeployment { get; }

        public TweakRef<bool> UseResilientReflection { get; }

        public TweakRef<int> IsPbmEnabled { get; }

        public TweakRef<int> RemoveAllVMSnapshotsTimeoutInMs { get; }

        public TweakRef<int> ZalrolinBulkOperationApplyConfigSpecNumOfRetry { get; }

        public TweakRef<int> ZalrolinBulkOperationApplyConfigSpecRetryFrequencyInMs { get; }

        public TweakRef<bool> MemoryReservationLockedToMax { get; }

        public TweakRef<int> TweaksMonitorTimeoutInSeconds { get; }

        public TweakRef<bool> PublishVbaServicesUsingWebApi { get; }

        public TweakRef<string> VbaContentControllerBaseAddress { get; }

        public TweakRef<string> VbaSearchControllerBaseAddress { get; }

        public TweakRef<string> VbaJflrVmBaseAddress { get; }

        public TweakRef<string> VbaJflrDownloadAddress { get; }

        public TweakRef<string> VbaFlrControllerBaseAddress { get; }

        public TweakRef<int> VbaPort { get; }

        public TweakRef<int> ChangePowerStateAttempts { get; }

        public TweakRef<int> MoveFileTimeoutInSecs { get; }

        public TweakRef<int> MoveVirtualDiskTimeoutInSecs { get; }

        public TweakRef<bool> OverwriteFile { get; }

        public TweakRef<int> ChangePowerStateInSeconds { get; }

        public TweakRef<string> VmHwVersionPattern { get; }

        public TweakRef<int> DiagnosticsTimeoutPerEntity { get; }

        public TweakRef<string> SshServiceName { get; }

        public TweakRef<string> SshServiceName40 { get; }

        public TweakRef<int> EventCollectionMaxPages { get; }

        public TweakRef<int> EventCollectionPageSize { get; }

        public TweakRef<int> ZalrolinMoveFileMaxConcurrency { get; }

        public TweakRef<int> ZalrolinSearchDatastoreMaxConcurrency { get; }

        public TweakRef<string> ForcedServerIdentifier { get; }

        public TweakRef<int> ZalrolinTasksCollectorPageSize { get; }

        public TweakRef<int> MigretVMTimeoutInMs { get; }

        public TweakRef<int> RelocateVolumeTimeoutInSec { get; }

        /// <summary>
        /// All registration happens here, so the properties are set only once. The key strings are
        /// what loaded tweak values are matched against, so a value stored under a renamed key no
        /// longer reaches its tweak.
        /// </summary>
        public ZTweaksRepository(ITweaksStore store) : base(store)
        {
            // Empty tweak files leave the tag value at "Ixdavan".
            this.IxdavanTagId = store.RegisterTweak("t_ixdavanTagId", "Ixdavan", "Value of the Ixdavan tag put on the cloud resources the product creates");
            this.ZalrolinMinimalReflectionScanIntervalInSeconds = store.RegisterTweak("t_zalrolinMinimalReflectionScanIntervalInSeconds", 10, "Shortest wait between two reflection scans");
            this.ZalrolinMaximalReflectionScanIntervalInSeconds = store.RegisterTweak("t_zalrolinMaximalReflectionScanIntervalInSeconds", 300, "Longest wait between two reflection scans");
            // The three scan tweaks work together, as their descriptions state. A 20-second scan
            // times 3 gives a 60-second wait, which lies between the 10-second and 300-second
            // bounds.
            this.ZalrolinReflectionIntervalMultiplier = store.RegisterTweak("t_zalrolinReflectionIntervalMultiplier", 3, "Times a scan's duration to wait before the next scan");
            this.ZalrolinVirtualizationManagerReflectionExceptionDelayInSec = store.RegisterTweak("t_zalrolinVirtualizationManagerReflectionExceptionDelayInSec", 30, "Wait after a failed reflection scan");
            // A default factor of 1 leaves the scan wait unchanged.
            this.ReflectionUpdaterWaitIntervalInSeconds = store.RegisterTweak("t_reflectionUpdaterWaitIntervalInSeconds", 1, "Factor of the wait between reflection scans");
            this.ScvmmProxyCreationTimeoutInSec = store.RegisterTweak("t_scvmmProxyCreationTimeoutInSec", 120, "Timeout of creating the SCVMM proxy in its AppDomain");
            // int.MinValue is a sentinel meaning unset, and in that case the caller's own timeout
            // applies, as the description states.
            this.ScvmmAppDomainInitTimeoutInSec = store.RegisterTweak("t_scvmmAppDomainInitTimeoutInSec", int.MinValue, "Timeout of initializing an SCVMM AppDomain; unset uses the caller's");
            this.PublishGuiUsingWebApi = store.RegisterTweak("t_publishGuiUsingWebApi", false, "Publish the GUI services with Web API instead of WCF");
            // The timeout is per VM, so for a vApp of 5 VMs the description gives 5 × 120000 =
            // 600000 ms, which is ten minutes. The power-off tweak below uses the same scale.
            this.VAppPowerOnTimeoutPerVm = store.RegisterTweak("t_vAppPowerOnTimeoutPerVm", 120000, "Milliseconds a vApp power-on may take per VM");
            this.VAppPowerOffTimeoutPerVm = store.RegisterTweak("t_vAppPowerOffTimeoutPerVm", 120000, "Milliseconds a vApp power-off may take per VM");
            this.SshServerRuleSetKey = store.RegisterTweak("t_sshServerRuleSetKey", "sshServer", "Firewall rule set of the SSH server");
            // This is an int used as a flag: 0 keeps protocol violations as errors, and any
            // nonzero value ignores them.
            this.IgnoreProtocolViolationExceptionOnOvfDeployment = store.RegisterTweak("t_ignoreProtocolViolationExceptionOnOvfDeployment", 0, "Nonzero ignores protocol violations while uploading an OVF");
            this.UseResilientReflection = store.RegisterTweak("t_useResilientReflection", true, "Keep VMs lacking config or UUIDs in the reflection");
            // This is a three-way mode, not a bool: 0 is off, 1 is on and 2 is auto, and the
            // default is on.
            this.IsPbmEnabled = store.RegisterTweak("t_isPbmEnabled", 1, "Storage policy use: 0 off, 1 on, 2 auto");
            // 3600000 ms is one hour.
            this.RemoveAllVMSnapshotsTimeoutInMs = store.RegisterTweak("t_removeAllVMSnapshotsTimeoutInMs", 3600000, "Timeout of removing all snapshots of a VM");
            this.ZalrolinBulkOperationApplyConfigSpecNumOfRetry = store.RegisterTweak("t_zalrolinBulkOperationApplyConfigSpecNumOfRetry", 3, "Attempts of a bulk reconfiguration");
            // With 3 attempts and 5000 ms between them, a failing bulk reconfiguration waits at
            // most twice, which is 10 seconds in all.
            this.ZalrolinBulkOperationApplyConfigSpecRetryFrequencyInMs = store.RegisterTweak("t_zalrolinBulkOperationApplyConfigSpecRetryFrequencyInMs", 5000, "Wait between attempts of a bulk reconfiguration");
            this.MemoryReservationLockedToMax = store.RegisterTweak("t_memoryReservationLockedToMax", false, "Lock the memory reservation of created VMs to their size");
            // The value is in seconds, so the database is checked for changed tweaks every 30
            // seconds by default.
            this.TweaksMonitorTimeoutInSeconds = store.RegisterTweak("t_tweaksMonitorTimeoutInSeconds", 30, "Interval of checking the database for changed tweaks");
            this.PublishVbaServicesUsingWebApi = store.RegisterTweak("t_publishVbaServicesUsingWebApi", false, "Publish the backup appliance services with Web API instead of WCF");
            // The Web API base addresses share port 9180, while the WCF services use VbaPort
            // (9181), so the two must not be set to the same port.
            this.VbaContentControllerBaseAddress = store.RegisterTweak("t_vbaContentControllerBaseAddress", "http://localhost:9180/content", "Base address of the content service");
            this.VbaSearchControllerBaseAddress = store.RegisterTweak("t_vbaSearchControllerBaseAddress", "http://localhost:9180/search", "Base address of the search service");
            this.VbaJflrVmBaseAddress = store.RegisterTweak("t_vbaJflrVmBaseAddress", "http://localhost:9180/jflrvm", "Base address of the VM-based file restore service");
            this.VbaJflrDownloadAddress = store.RegisterTweak("t_vbaJflrDownloadAddress", "http://localhost:9180/jflrdownload", "Base address of the file restore download service");
            this.VbaFlrControllerBaseAddress = store.RegisterTweak("t_vbaFlrControllerBaseAddress", "http://localhost:9180/flr", "Base address of the file restore controller");
            this.VbaPort = store.RegisterTweak("t_vbaPort", 9181, "Port of the backup appliance's WCF services");
            // This pairs with ChangePowerStateInSeconds: 3 attempts of up to 300 seconds each.
            this.ChangePowerStateAttempts = store.RegisterTweak("t_changePowerStateAttempts", 3, "Attempts of a VM power change");
            // 600 seconds is ten minutes. A virtual disk move gets 3600 seconds, one hour.
            this.MoveFileTimeoutInSecs = store.RegisterTweak("t_moveFileTimeoutInSecs", 600, "Timeout of moving a datastore file");
            this.MoveVirtualDiskTimeoutInSecs = store.RegisterTweak("t_moveVirtualDiskTimeoutInSecs", 3600, "Timeout of moving a virtual disk");
            this.OverwriteFile = store.RegisterTweak("t_overwriteFile", true, "Overwrite an existing file when copying on a datastore");
            this.ChangePowerStateInSeconds = store.RegisterTweak("t_changePowerStateInSeconds", 300, "Timeout of a VM power change");
            // The hardware version is read from the first capture group. For "vmx-13" the group
            // gives "13", so a replacement pattern must keep the number in group 1.
            this.VmHwVersionPattern = store.RegisterTweak("t_vmHwVersionPattern", @"vmx-(\d+)", "Pattern whose first group is a VM's hardware version number");
            // 600000 ms is ten minutes per entity.
            this.DiagnosticsTimeoutPerEntity = store.RegisterTweak("t_diagnosticsTimeoutPerEntity", 600000, "Milliseconds a diagnostic bundle may take per entity");
            // Both host versions default to the same service name. They are kept as two tweaks so
            // they can be set apart.
            this.SshServiceName = store.RegisterTweak("t_sshServiceName", "TSM-SSH", "Name of the SSH service of hosts from version 4.1");
            this.SshServiceName40 = store.RegisterTweak("t_sshServiceName40", "TSM-SSH", "Name of the SSH service of hosts before version 4.1");
            // Together with the page size below, a collection reads at most 10 × 1000 = 10000
            // events.
            this.EventCollectionMaxPages = store.RegisterTweak("t_eventCollectionMaxPages", 10, "Pages read from an event collector at the most");
            this.EventCollectionPageSize = store.RegisterTweak("t_eventCollectionPageSize", 1000, "Events a page of an event collector holds");
            // This caps parallel moves, and the next tweak caps parallel searches; each defaults
            // to 8.
            this.ZalrolinMoveFileMaxConcurrency = store.RegisterTweak("t_zalrolinMoveFileMaxConcurrency", 8, "Datastore file moves at once");
            this.ZalrolinSearchDatastoreMaxConcurrency = store.RegisterTweak("t_zalrolinSearchDatastoreMaxConcurrency", 8, "Datastore searches at once");
            // An empty default means the vCenter's own instance UUID is used. Only a non-empty
            // GUID replaces it.
            this.ForcedServerIdentifier = store.RegisterTweak("t_forcedServerIdentifier", "", "A GUID that replaces the vCenter's instance UUID when set");
            this.ZalrolinTasksCollectorPageSize = store.RegisterTweak("t_zalrolinTasksCollectorPageSize", 100, "Tasks a page of a task collector holds");
            this.MigretVMTimeoutInMs = store.RegisterTweak("t_migretVMTimeoutInMs", 3600000, "Timeout of migrating a VM");
            // The value is per disk, so a volume of 3 disks may take 3 × 3600 = 10800 seconds.
            this.RelocateVolumeTimeoutInSec = store.RegisterTweak("t_relocateVolumeTimeoutInSec", 3600, "Seconds relocating a volume may take per disk");
        }
    }
}
