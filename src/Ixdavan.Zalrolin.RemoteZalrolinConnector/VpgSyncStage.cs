/*
 * Serializable data-contract enum naming three stages of a VPG storage read: a dry run, and wet
 * runs before and after sync.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Carries both Serializable and DataContract, with EnumMember on every value, so all three
    /// stages serialize under either scheme.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum VpgSyncStage
    {
        [EnumMember]
        DryRun,
        [EnumMember]
        WetRunBeforeSync,
        [EnumMember]
        WetRunAfterSync
    }
}
