/*
 * Tests console model types. Most checks send an object through a DataContractSerializer round
 * trip and expect the copy to be equal to the original with the same hash code. Other checks cover
 * how a site alert group maps into an alert container and an alert row, value equality of
 * containers and group components (including null inputs), the masked-name fallback of a cloud
 * resource, service profile conversion and retention-policy enum checks. A separate class checks
 * console tweaks loaded from text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Ixdavan.Common.Alerts;
using Ixdavan.Common.RolesAndPermissions;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Licensing;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.ServiceProfiles;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;
using Ixdavan.Zalrolin.Common.Zcm;
using Ixdavan.Zalrolin.Zcm.Interfaces;
using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;
using Xunit;
using ZcmCommon;
using ZcmCommon.SystemState;
using ZcmCommon.SystemState.Alerts;
using ZcmCommon.VisualObject;

namespace Ixdavan.Tests
{
    public class ZcmCommonTests
    {
        /// <summary>
        /// Serializes with the contract of the static type T into memory, then reads a new object
        /// graph back. Equality assertions on the result therefore test value equality, not
        /// reference identity. Internal so other test classes in the assembly can share it.
        /// </summary>
        internal static T RoundTrip<T>(T original)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, original);
                // WriteObject leaves the stream at its end, so it must be rewound before
                // ReadObject can read anything.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Builds an Error-level Vra group with one protection group and one organisation. Only the
        /// key varies, so calls with the same key give equal groups and calls with different keys
        /// do not.
        /// </summary>
        private static ZalrolinAlertGroup AlertGroup(string key)
        {
            return new ZalrolinAlertGroup(new AlertKey(key), SystemStateAlertLevel.Error, "VRA on host h1 is down", AlertEntity.Vra,
                new AlertHelpId("VRA0001"), "site-a", new List<ProtectionGroupIdentifier> { new ProtectionGroupIdentifier("pg1") },
                new List<AlertAffectedOrg> { new AlertAffectedOrg(new IxdavanOrganizationIdentifier("org1"), "Org One") });
        }

        [Fact]
        public void ScreenModelsBuiltFromSiteDataSurviveADataContractRoundTrip()
        {
            var session = new SessionIdentifier("s1");
            // Both rows share the session and GUI port 9669 and differ in identifier, name, alert
            // status, direction and GUI host.
            var rows = new List<ZcmVPGListScreenItem>
            {
                new ZcmVPGListScreenItem(new VPGListItemDTO(new ProtectionGroupIdentifier("pg1"), "vpg one", ZcmProtectionGroupAlertStatus.Warning, ZcmProtectionGroupStateVisual.Outgoing), "gui-a", 9669, session),
                new ZcmVPGListScreenItem(new VPGListItemDTO(new ProtectionGroupIdentifier("pg2"), "vpg two", ZcmProtectionGroupAlertStatus.Normal, ZcmProtectionGroupStateVisual.Incoming), "gui-b", 9669, session),
            };
            var vpgScreen = new ZcmVPGListScreenVisualObject(rows);
            var vpgCopy = RoundTrip(vpgScreen);
            Assert.Equal(vpgScreen, vpgCopy);
            // Equal objects must also hash alike, or sets and dictionaries holding a copy would
            // miss the original.
            Assert.Equal(vpgScreen.GetHashCode(), vpgCopy.GetHashCode());
            // Checking index 1 confirms the round trip keeps row order.
            Assert.Equal("gui-b", vpgCopy.ProtectionGroups[1].GuiHost);

            // The console turns a site's alert group into an alert row the way the container reads it.
            var alert = new ZcmAlertContainerOfZalrolinAlerts(AlertGroup("k1"));
            // The row is filled from the container's own properties, and uses a fixed UTC time so
            // the expected string below is stable.
            var row = new ZcmAlertVisualObject(alert.AlertLevel, new List<ZcmAlertAffectedVPG>(), new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                alert.SiteName, alert.Description, alert.AlertEntity.ToString(), alert.AlertKey.Id, false, alert.HelpId, alert.AffectedOrgs);
            var alertsScreen = new ZcmAlertsScreenVisualObject(new List<ZcmAlertVisualObject> { row });
            var alertsCopy = RoundTrip(alertsScreen);
            Assert.Equal(alertsScreen, alertsCopy);
            Assert.Equal(alertsScreen.GetHashCode(), alertsCopy.GetHashCode());
            // "Entities=" is empty because the row was given no affected VPGs. Dismissal, help id
            // and organisations follow the key in the order the string shows.
            Assert.Equal("Level=Error Entities= StartTime=" + row.StartTime + " SiteName=site-a Description=VRA on host h1 is down AlertEntity=Vra, Id=k1 IsDismissed=False HelpId=VRA0001 AffectedOrgs=AlertAffectedOrg: Identifier=IxdavanOrganizationIdentifier(org1) Name=Org One", alertsCopy.Alerts[0].ToString());

            // A site's serialized alert; its Equals compares the org lists by reference, so the copy is checked by value.
            var orgs = new List<AlertAffectedOrg> { new AlertAffectedOrg(new IxdavanOrganizationIdentifier("org1"), "Org One") };
            var alertInfo = RoundTrip(new ZcmAlertInfo(SystemStateAlertLevel.Warning, "low journal", AlertEntity.Vpg, row.StartTime, new SiteIdentifier("site-a"),
                new List<ProtectionGroupIdentifier> { new ProtectionGroupIdentifier("pg1") }, "a1", FailedEntityType.Vpg, "vpg one", null,
                AlertEffectFlag.AffectsReplication | AlertEffectFlag.AffectsRecovery, new HostIdentifier("h1"), true, new AlertHelpId("VPG0004"), orgs));
            // Assert.Equal on lists compares item by item, so this passes only if AlertAffectedOrg
            // compares by value.
            Assert.Equal(orgs, alertInfo.AffectedOrg);
            Assert.Equal(new AlertHelpId("VPG0004"), alertInfo.AlertHelpId);
            // Two flags combined with | must survive the round trip as one value.
            Assert.Equal(AlertEffectFlag.AffectsReplication | AlertEffectFlag.AffectsRecovery, alertInfo.EffectFlags);
            Assert.True(alertInfo.IsDismissed);

            var info = new ZalrolinInfo(new SiteIdentifier("site-a"), "Site A", "zal-a", 9080, new ContactInfo("Ann", "ann@example.com", "555"), "https://gui-a:9669", session,
                "gui-a", 9669, new IxdavanVersion(9, 5, 2, 180), SiteType.OnPremises, HypervisorType.vCenter, false, PublicCloudType.None, "hash",
                new License("Enterprise", 100, new DateTime(2027, 1, 1, 0, 0, 0, DateTimeKind.Utc)), "code");
            var infoCopy = RoundTrip(info);
            Assert.Equal(info, infoCopy);
            Assert.Equal(info.GetHashCode(), infoCopy.GetHashCode());
            // Traced through the about screen, version 9, 5, 2 renders as "9.5 Update 2": the
            // third part becomes the update number.
            Assert.Equal("9.5 Update 2", RoundTrip(new ZcmAboutScreenVisualObject(infoCopy.IxdavanVersion)).Version);
        }

        [Fact]
        public void AnAlertRowWithAffectedVpgsAndNoHelpIdEqualsItsCopy()
        {
            // One affected VPG and a null help id cover the cases the first test leaves out.
            var vpgs = new List<ZcmAlertAffectedVPG> { new ZcmAlertAffectedVPG(new ProtectionGroupIdentifier("pg1"), "vpg one", new VMIdentifier("vm-1"), ZcmProtectionGroupStateVisual.Outgoing) };
            var row = new ZcmAlertVisualObject(SystemStateAlertLevel.Warning, vpgs, new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                "site-a", "low journal", "Vpg", "k1", false, null, new List<AlertAffectedOrg>());
            var copy = RoundTrip(row);
            // The copy holds its own list instance, so equality here means Equals compares the VPG
            // lists by content and copes with a null help id.
            Assert.Equal(row, copy);
            Assert.Equal(row.GetHashCode(), copy.GetHashCode());
        }

        [Fact]
        public void AlertContainersOfEqualGroupsAreOneKeyAndANullGroupFallsBack()
        {
            var first = new ZcmAlertContainerOfZalrolinAlerts(AlertGroup("k1"));
            // Two of the three containers wrap equal "k1" groups, one of them round-tripped, so
            // the set keeps two entries.
            var set = new HashSet<ZcmAlert> { first, new ZcmAlertContainerOfZalrolinAlerts(RoundTrip(AlertGroup("k1"))), new ZcmAlertContainerOfZalrolinAlerts(AlertGroup("k2")) };
            Assert.Equal(2, set.Count);
            Assert.Equal(new[] { new ProtectionGroupIdentifier("pg1") }, first.AffectedPGs);
            Assert.Equal("VRA0001", first.HelpId);

            // A null group does not throw: the container reports Passive level, an empty site name
            // and empty lists.
            var empty = new ZcmAlertContainerOfZalrolinAlerts(null);
            Assert.Equal(SystemStateAlertLevel.Passive, empty.AlertLevel);
            Assert.Equal(string.Empty, empty.SiteName);
            Assert.Empty(empty.AffectedPGs);
            Assert.Empty(empty.AffectedOrgs);
            Assert.False(first.Equals((ZcmAlert)null));

            var site = new SiteIdentifier("site-a");
            var dto = new ZalrolinAlertDTO("a1", SystemStateAlertLevel.Warning, "low journal", new DateTime(2026, 1, 1));
            // Component equality compares site and alert by value, so round-tripped parts still
            // match.
            Assert.Equal(new AlertGroupComponent(site, dto), new AlertGroupComponent(RoundTrip(site), RoundTrip(dto)));
            // Two components with both parts null are equal.
            Assert.Equal(new AlertGroupComponent(null, null), new AlertGroupComponent(null, null));
        }

        [Theory]
        [InlineData("", "ds1")]
        [InlineData("gold", "gold")]
        public void CloudResourceTakesTheResourceNameWhenItsMaskIsUnconfigured(string maskedName, string expected)
        {
            // With an empty masked name the resource name "ds1" is used, while "gold" is kept as
            // given. A datastore identifier gives ResourceType Datastore.
            var resource = new IxdavanOrganizationCloudResourceVisualObject(new DatastoreIdentifier("ds-1"), maskedName, "ds1", new SiteIdentifier("s"), CloudSiteType.VCenter, "cloud", 10, 100);
            Assert.Equal(expected, resource.MaskedName);
            Assert.Equal(ResourceType.Datastore, resource.ResourceType);
            var copy = RoundTrip(resource);
            Assert.Equal(resource, copy);
            Assert.Equal(resource.GetHashCode(), copy.GetHashCode());
        }

        [Fact]
        public void ServiceProfileConvertsToBackupInfoAndOnlyTheStandardRetentionPolicyConverts()
        {
            // The profile uses Standard retention, a three-month restore range and a weekly Friday
            // schedule.
            var profile = new ServiceProfileVisualObject(new ServiceProfileIdentifier("sp1"), "Gold", new ZcmRpoItemVisualObject(300, "5 min"),
                new ZcmHistoryItemVisualObject(1440, "1 day"), new ZcmMaxJournalSizeItemVisualObject(50, "50%"), new ZcmTestIntervalItemVisualObject(43200, "1 month"),
                "gold profile", new ZcmJournalWarningThresholdItemVisualObject(40, "40%"),
                new ZcmRetentionPolicyVisualObject(ZcmServiceProfileRetentionPolicyEnum.Standard, "Standard"),
                new ZcmRestorePointRangeVisualObject(ZcmRestorePointRangeType.ThreeMonths, "3 months"),
                new ZcmSchedulePeriodTypeVisualObject(ZcmSchedulePeriodType.Weekly, "Weekly"), new ZcmScheduleDayOfWeekVisualObject(DayOfWeek.Friday, "Friday"));
            // The backup info carries only range, period and day, and must come out the same from
            // a round-tripped profile.
            Assert.Equal(new ServiceProfileBackupInfo(ZcmRestorePointRangeType.ThreeMonths, ZcmSchedulePeriodType.Weekly, DayOfWeek.Friday),
                RoundTrip(profile).ConvertToServiceProfileBackupInfo());
            Assert.Equal(ZcmServiceProfileRetentionPolicyEnum.Standard, ZcmRetentionPolicyVisualObject.ConvertToVQRetentionPolicyEnum(profile.RetentionPolicy.RetentionPolicy));

            // The value 7, cast into either enum, is rejected with InvalidEnumArgumentException by
            // both the constructor and the converter.
            Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => new ZcmRetentionPolicyVisualObject((ZcmServiceProfileRetentionPolicyEnum)7, "other"));
            Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => ZcmRetentionPolicyVisualObject.ConvertToVQRetentionPolicyEnum((ZcmRetentionPolicyVisualObject.ZcmVQRetentionPolicyEnum)7));
        }
    }

    [Collection("Tweaks")]
    public class ZcmTweaksTests
    {
        [Fact]
        public void ConsoleTweaksRegisterThroughTweaksAndAFileOverridesThem()
        {
            // Before any tweak file is loaded, the defaults are a 30-minute session timeout and an
            // empty proxy address.
            var tweaks = Tweaks.Get<ZcmTweaksRepository>();
            Assert.Equal(30, (int)tweaks.ZcmSessionTimeoutMinutes);
            Assert.Equal(string.Empty, (string)tweaks.ZcmWebApiClientProxyAddress);
            // The text holds a comment line, keys with both capital and lower-case first letters
            // after "t_", spaces around "=", and a non-numeric value. The asserts show the comment
            // is ignored, the spaces are trimmed, and "many" leaves the interval at its default of
            // 86400.
            TweaksCollection.WithTweaks("# comment\nt_ZcmSessionTimeoutMinutes=45\nt_zcmCallHomeEnabled=0\nt_zcmWebApiClientProxyAddress = http://127.0.0.1:3128\nt_zcmCallHomeSleepIntervalInSeconds=many\n", () =>
            {
                Assert.True(Tweaks.IsLoaded());
                Assert.Equal(45, (int)tweaks.ZcmSessionTimeoutMinutes);
                Assert.Equal(0, (int)tweaks.ZcmCallHomeEnabled);
                Assert.Equal("http://127.0.0.1:3128", (string)tweaks.ZcmWebApiClientProxyAddress);
                Assert.Equal(86400, (int)tweaks.ZcmCallHomeSleepIntervalInSeconds);

                // Loading a path that names no file puts the timeout back to its default of 30.
                Tweaks.Load(Path.GetTempFileName() + ".missing");
                Assert.Equal(30, (int)tweaks.ZcmSessionTimeoutMinutes);
            });
        }
    }
}
