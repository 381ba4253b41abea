/*
 * Holds ten lists of candidate values for a service profile, covering priority, RPO, history,
 * journal size, test interval, journal warning threshold, retention policy, restore-point range,
 * schedule period type and schedule day of week. It is a serializable data contract whose lists
 * are set once by the constructor. ManageServiceProfileVisualObject compares it by value through
 * Equals and GetHashCode, which both walk the ten lists pairwise in the same order.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ixdavan.Infra;

    [Serializable]
    [DataContract]
    public class PotentialServiceProfileSelection : IEquatable<PotentialServiceProfileSelection>
    {
        /// <summary>
        /// Each setter is private, but the list itself is a mutable List, so any holder can still
        /// change its contents.
        /// </summary>
        [DataMember]
        public List<ZcmPriorityItemVisualObject> PotentialPriority { get; private set; }

        [DataMember]
        public List<ZcmRpoItemVisualObject> PotentialRpo { get; private set; }

        [DataMember]
        public List<ZcmHistoryItemVisualObject> PotentialHistory { get; private set; }

        [DataMember]
        public List<ZcmMaxJournalSizeItemVisualObject> PotentialMaxJournalSize { get; private set; }

        [DataMember]
        public List<ZcmTestIntervalItemVisualObject> PotentialTestInterval { get; private set; }

        [DataMember]
        public List<ZcmJournalWarningThresholdItemVisualObject> PotentialJournalWarningThreshold { get; private set; }

        [DataMember]
        public List<ZcmRetentionPolicyVisualObject> PotentialRetentionPolicy { get; private set; }

        [DataMember]
        public List<ZcmRestorePointRangeVisualObject> PotentialRestorePointRange { get; private set; }

        [DataMember]
        public List<ZcmSchedulePeriodTypeVisualObject> PotentialSchedulePeriodType { get; private set; }

        [DataMember]
        public List<ZcmScheduleDayOfWeekVisualObject> PotentialScheduleDayOfWeek { get; private set; }

        /// <summary>
        /// The lists are stored by reference, not copied, and Equals and GetHashCode read them
        /// live. A caller that changes a list after using this object as a hash set entry or
        /// dictionary key breaks lookups. The potentialWarningThreshold argument fills
        /// PotentialJournalWarningThreshold.
        /// </summary>
        public PotentialServiceProfileSelection(
            List<ZcmPriorityItemVisualObject> potentialPriority,
            List<ZcmRpoItemVisualObject> potentialRpo,
            List<ZcmHistoryItemVisualObject> potentialHistory,
            List<ZcmMaxJournalSizeItemVisualObject> potentialMaxJournalSize,
            List<ZcmTestIntervalItemVisualObject> potentialTestInterval,
            List<ZcmJournalWarningThresholdItemVisualObject> potentialWarningThreshold,
            List<ZcmRetentionPolicyVisualObject> potentialRetentionPolicy,
            List<ZcmRestorePointRangeVisualObject> potentialRestorePointRange,
            List<ZcmSchedulePeriodTypeVisualObject> potentialSchedulePeriodType,
            List<ZcmScheduleDayOfWeekVisualObject> potentialScheduleDayOfWeek)
        {
            this.PotentialPriority = potentialPriority;
            this.PotentialRpo = potentialRpo;
            this.PotentialHistory = potentialHistory;
            this.PotentialMaxJournalSize = potentialMaxJournalSize;
            this.PotentialTestInterval = potentialTestInterval;
            this.PotentialJournalWarningThreshold = potentialWarningThreshold;
            this.PotentialRetentionPolicy = potentialRetentionPolicy;
            this.PotentialRestorePointRange = potentialRestorePointRange;
            this.PotentialSchedulePeriodType = potentialSchedulePeriodType;
            this.PotentialScheduleDayOfWeek = potentialScheduleDayOfWeek;
        }

        public override string ToString()
        {
            // Writes every list through Utils.ListAsString with a comma-and-space separator, in
            // the same order as the properties.
            return string.Format("PotentialServiceProfileSelection: PotentialPriority={0}, PotentialRpo={1}, PotentialHistory={2}, PotentialMaxJournalSize={3}, PotentialTestInterval={4}, PotentialJournalWarningThreshold={5}, PotentialRetentionPolicy={6}, PotentialRestorePointRange={7}, PotentialSchedulePeriodType={8}, PotentialScheduleDayOfWeek={9}", Utils.ListAsString(this.PotentialPriority, ", "), Utils.ListAsString(this.PotentialRpo, ", "), Utils.ListAsString(this.PotentialHistory, ", "), Utils.ListAsString(this.PotentialMaxJournalSize, ", "), Utils.ListAsString(this.PotentialTestInterval, ", "), Utils.ListAsString(this.PotentialJournalWarningThreshold, ", "), Utils.ListAsString(this.PotentialRetentionPolicy, ", "), Utils.ListAsString(this.PotentialRestorePointRange, ", "), Utils.ListAsString(this.PotentialSchedulePeriodType, ", "), Utils.ListAsString(this.PotentialScheduleDayOfWeek, ", "));
        }

        /// <summary>
        /// Returns false for null; otherwise true only when all ten list pairs match.
        /// </summary>
        public bool Equals(PotentialServiceProfileSelection other)
        {
            if (other == null)
            {
                return false;
            }

            // The && chain stops at the first pair of lists that EqualityUtil.EqualLists rejects,
            // so later lists are not read. Each property is compared only with the same property
            // of the other object.
            return EqualityUtil.EqualLists(this.PotentialPriority, other.PotentialPriority) &&
                EqualityUtil.EqualLists(this.PotentialRpo, other.PotentialRpo) &&
                EqualityUtil.EqualLists(this.PotentialHistory, other.PotentialHistory) &&
                EqualityUtil.EqualLists(this.PotentialMaxJournalSize, other.PotentialMaxJournalSize) &&
                EqualityUtil.EqualLists(this.PotentialTestInterval, other.PotentialTestInterval) &&
                EqualityUtil.EqualLists(this.PotentialJournalWarningThreshold, other.PotentialJournalWarningThreshold) &&
                EqualityUtil.EqualLists(this.PotentialRetentionPolicy, other.PotentialRetentionPolicy) &&
                EqualityUtil.EqualLists(this.PotentialRestorePointRange, other.PotentialRestorePointRange) &&
                EqualityUtil.EqualLists(this.PotentialSchedulePeriodType, other.PotentialSchedulePeriodType) &&
                EqualityUtil.EqualLists(this.PotentialScheduleDayOfWeek, other.PotentialScheduleDayOfWeek);
        }

        public override bool Equals(object obj)
        {
            // A null argument fails the is test and returns false. Derived instances pass and are
            // compared by the typed Equals.
            if (!(obj is PotentialServiceProfileSelection))
            {
                return false;
            }

            return this.Equals(obj as PotentialServiceProfileSelection);
        }

        public override int GetHashCode()
        {
            // Combines the ten list hashes by XOR, which ignores which list produced which hash.
            // For example, if PotentialRpo and PotentialHistory both hash to h, then h ^ h is 0
            // and the two cancel, giving the same result as if both were left out. Such collisions
            // are allowed, because Equals still decides equality.
            return Utils.EnumerableGetHashCode(this.PotentialPriority) ^
                Utils.EnumerableGetHashCode(this.PotentialRpo) ^
                Utils.EnumerableGetHashCode(this.PotentialHistory) ^
                Utils.EnumerableGetHashCode(this.PotentialMaxJournalSize) ^
                Utils.EnumerableGetHashCode(this.PotentialTestInterval) ^
                Utils.EnumerableGetHashCode(this.PotentialJournalWarningThreshold) ^
                Utils.EnumerableGetHashCode(this.PotentialRetentionPolicy) ^
                Utils.EnumerableGetHashCode(this.PotentialRestorePointRange) ^
                Utils.EnumerableGetHashCode(this.PotentialSchedulePeriodType) ^
                Utils.EnumerableGetHashCode(this.PotentialScheduleDayOfWeek);
        }
    }
}
