/*
 * Turns a command type into the resource key and text pairs its extension task needs. Each public
 * method first builds the task id with TaskId, then looks up the command's label in AllTasks by
 * key. The summary and progress methods also add the site name. The two private dictionaries are
 * both keyed by site type and must cover the same site types. A command key missing from AllTasks,
 * or a site type missing from either dictionary, makes the indexer throw KeyNotFoundException.
 */
using System.Collections.Generic;

namespace Ixdavan.Zalrolin.Common.Commands
{
    /// <summary>
    /// The product's commands as vCenter extension tasks. A command runs as a task of its own for
    /// each site role: the task id is the role's prefix (LocalSite for the peer community,
    /// ProtectedSite, RecoverySite) and the command key, and its texts are the resources
    /// "&lt;task id&gt;.label", "&lt;task id&gt;.summary" and "&lt;task id&gt;.progress".
    /// </summary>
    public static class ExtensionTask
    {
        /// <summary>
        /// The commands that run as tasks (those that answer with a command task id), by key, with
        /// the label their tasks show.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> AllTasks = new Dictionary<string, string>
        {
            { "BackupVPG", "Backup VPG" },
            { "Clone", "Clone" },
            { "ConfigureVpgForAddedVolumes", "Configure VPG for added volumes" },
            { "CreateProtectionGroup", "Create VPG" },
            { "CreateProtectionGroupWithZorgValidation", "Create VPG with ZORG validation" },
            { "FailOverTest", "Failover test" },
            { "FailoverBeforeCommit", "Failover before commit" },
            { "ForceReconfigurationOfNewVM", "Force reconfiguration of new VM" },
            { "ForceRemoveProtectionGroup", "Force remove VPG" },
            { "ForceSetErroneousStatus", "Force set erroneous status" },
            { "ForceUpdateProtectionGroup", "Force update VPG" },
            { "HandleRemoteMirrorPromotion", "Handle remote mirror promotion" },
            { "InitFullSync", "Initialize full sync" },
            { "InitFullSyncForVMs", "Initialize full sync for VMs" },
            { "InsertTaggedCheckpoint", "Insert tagged checkpoint" },
            { "InternalRestore", "Restore files" },
            { "MoveBeforeCommit", "Move before commit" },
            { "MoveCommit", "Move commit" },
            { "MoveRollback", "Move rollback" },
            { "PauseProtectionGroup", "Pause VPG" },
            { "ProtectVM", "Protect VM" },
            { "RemoveProtectionGroup", "Remove VPG" },
            { "RemoveProtectionGroupKeepTargetDisks", "Remove VPG keeping target disks" },
            { "RemoveVMsFromProtectionGroupKeepTargetDisks", "Remove VMs from VPG keeping target disks" },
            { "Restore", "Restore" },
            { "ResumeProtectionGroup", "Resume VPG" },
            { "SignalPromotionEnded", "Signal promotion ended" },
            { "StartVMsWithOrder", "Start VMs in order" },
            { "StopFailOverTest", "Stop failover test" },
            { "UnmountFlrSession", "Unmount file restore session" },
            { "UnprotectVM", "Unprotect VM" },
            { "UnprotectVolumes", "Unprotect volumes" },
            { "UpdateProtectionGroup", "Update VPG" },
            { "UpdateProtectionGroupAfterRecovery", "Update VPG after recovery" }
        };

        /// <summary>
        /// Prefix placed in front of the command key to form the task id. A command keeps one key,
        /// so this prefix is what gives each site role a task of its own.
        /// </summary>
        private static readonly Dictionary<ZCommandType.CommandSiteType, string> s_taskIdPrefixes = new Dictionary<ZCommandType.CommandSiteType, string>
        {
            { ZCommandType.CommandSiteType.peerCommunity, "LocalSite" },
            { ZCommandType.CommandSiteType.protectedSite, "ProtectedSite" },
            { ZCommandType.CommandSiteType.recoverySite, "RecoverySite" }
        };

        /// <summary>
        /// Words appended to the summary and progress texts. An entry here without a matching
        /// prefix entry, or the reverse, fails in only some of the methods.
        /// </summary>
        private static readonly Dictionary<ZCommandType.CommandSiteType, string> s_siteNames = new Dictionary<ZCommandType.CommandSiteType, string>
        {
            { ZCommandType.CommandSiteType.peerCommunity, "the local site" },
            { ZCommandType.CommandSiteType.protectedSite, "the protected site" },
            { ZCommandType.CommandSiteType.recoverySite, "the recovery site" }
        };

        /// <summary>
        /// For example, key PauseProtectionGroup on protectedSite yields
        /// "ProtectedSitePauseProtectionGroup.label" with the text "Pause VPG".
        /// </summary>
        public static KeyValuePair<string, string> LabelResource(ZCommandType commandType)
        {
            // The label is the same for every site role; only the key differs.
            return new KeyValuePair<string, string>(TaskId(commandType) + ".label", AllTasks[commandType.Key]);
        }

        /// <summary>
        /// Builds the summary pair; unlike the label, its text names the site the task runs on.
        /// </summary>
        public static KeyValuePair<string, string> SummaryResource(ZCommandType commandType)
        {
            // With the same example, the text is "Pause VPG on the protected site".
            return new KeyValuePair<string, string>(TaskId(commandType) + ".summary",
                AllTasks[commandType.Key] + " on " + s_siteNames[commandType.SiteType]);
        }

        /// <summary>
        /// The texts a running task of the command shows.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> ProgressDetailsResources(ZCommandType commandType)
        {
            // This is an iterator, so the lookups, and any KeyNotFoundException, happen only when
            // the caller enumerates the result. It yields one pair, for example "Pause VPG in
            // progress on the protected site".
            yield return new KeyValuePair<string, string>(TaskId(commandType) + ".progress",
                AllTasks[commandType.Key] + " in progress on " + s_siteNames[commandType.SiteType]);
        }

        /// <summary>
        /// Every resource key is built from this id, so the label, summary and progress keys of one
        /// task stay consistent.
        /// </summary>
        private static string TaskId(ZCommandType commandType)
        {
            // There is no separator between the prefix and the key, so PauseProtectionGroup on
            // recoverySite gives "RecoverySitePauseProtectionGroup".
            return s_taskIdPrefixes[commandType.SiteType] + commandType.Key;
        }
    }
}
