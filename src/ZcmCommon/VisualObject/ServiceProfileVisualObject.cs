namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Infra;
    using Ixdavan.Zalrolin.Common.ServiceProfiles;

    /// <summary>
    /// Represents a ServiceProfile item in the ServiceProfile Screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ServiceProfileVisualObject : IEquatable<ServiceProfileVisualObject>
    {
        /// <summary>
        /// Gets the Service Profile identifier
        /// </summary>
        [DataMember]
        public ServiceProfileIdentifier Identifier { get; private set; }

        /// <summary>
        /// Gets the Service Profile name
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Gets the Service Profile RPO
        /// </summary>
        [DataMember]
        public ZcmRpoItemVisualObject Rpo { get; private set; }

        /// <summary>
        /// Gets the Service Profile History
        /// </summary>
        [DataMember]
        public ZcmHistoryItemVisualObject History { get; private set; }

        /// <summary>
        /// Gets the Service Profile MaxJournalSize
        /// </summary>
        [DataMember]
        public ZcmMaxJournalSizeItemVisualObject MaxJournalSize { get; private set; }

        /// <summary>
        /// Gets the Service Profile TestInterval
        /// </summary>
        [DataMember]
        public ZcmTestIntervalItemVisualObject TestInterval { get; private set; }

        /// <summary>
        /// Gets the Service Profile Description
        /// </summary>
        [DataMember]
        public string Description { get; private set; }

        /// <summary>
        /// Gets the Service Profile JournalWarningThresholdItem
        /// </summary>
        [DataMember]
        public ZcmJournalWarningThresholdItemVisualObject JournalWarningThresholdItem { get; private set; }

        /// <summary>
        /// Gets the Service Profile RetentionPolicy
        /// </summary>
        [DataMember]
        public ZcmRetentionPolicyVisualObject RetentionPolicy { get; private set; }

        /// <summary>
        /// Gets the Service Profile RestorePointRange
        /// </summary>
        [DataMember]
        public ZcmRestorePointRangeVisualObject RestorePointRange { get; private set; }

        /// <summary>
        /// Gets the Service Profile SchedulePeriodType
        /// </summary>
        [DataMember]
        public ZcmSchedulePeriodTypeVisualObject SchedulePeriodType { get; private set; }

        /// <summary>
        /// Gets the Service Profile ScheduleDayOfWeek
        /// </summary>
        [DataMember]
        public ZcmScheduleDayOfWeekVisualObject ScheduleDayOfWeek { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceProfileVisualObject"/> class
        /// </summary>
        /// <param name="identifier">the ServiceProfileIdentifier</param>
        /// <param name="name">the ServiceProfilename</param>
        /// <param name="rpo">the ZcmRpoItemVisualObject</param>
        /// <param name="history">the ZcmHistoryItemVisualObject</param>
        /// <param name="maxJournalSize">the ZcmMaxJournalSizeItemVisualObject</param>
        /// <param name="testInterval">the ZcmTestIntervalItemVisualObject</param>
        /// <param name="description">the ServiceProfileDescription</param>
        /// <param name="journalWarningThresholdItem">the ZcmJournalWarningThresholdItemVisualObject</param>
        /// <param name="retentionPolicy">the RetentionPolicy</param>
        /// <param name="restorePointRange">the ZcmRestorePointRangeVisualObject</param>
        /// <param name="schedulePeriodType">the ZcmSchedulePeriodTypeVisualObject</param>
        /// <param name="scheduleDayOfWeek">the ZcmScheduleDayOfWeekVisualObject</param>
        public ServiceProfileVisualObject(
            ServiceProfileIdentifier identifier,
            string name,
            ZcmRpoItemVisualObject rpo,
            ZcmHistoryItemVisualObject history,
            ZcmMaxJournalSizeItemVisualObject maxJournalSize,
            ZcmTestIntervalItemVisualObject testInterval,
            string description,
            ZcmJournalWarningThresholdItemVisualObject journalWarningThresholdItem,
            ZcmRetentionPolicyVisualObject retentionPolicy,
            ZcmRestorePointRangeVisualObject restorePointRange,
            ZcmSchedulePeriodTypeVisualObject schedulePeriodType,
            ZcmScheduleDayOfWeekVisualObject scheduleDayOfWeek)
        {
            // Stored without validation. The schedule members are option objects carrying both a
            // value and a display text. DataContractSerializer deserialization skips this
            // constructor.
            this.Identifier = identifier;
            this.Name = name;
            this.Rpo = rpo;
            this.History = history;
            this.MaxJournalSize = maxJournalSize;
            this.TestInterval = testInterval;
            this.Description = description;
            this.JournalWarningThresholdItem = journalWarningThresholdItem;
            this.RetentionPolicy = retentionPolicy;
            this.RestorePointRange = restorePointRange;
            this.SchedulePeriodType = schedulePeriodType;
            this.ScheduleDayOfWeek = scheduleDayOfWeek;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>The object's string conversion</returns>
        public override string ToString()
        {
            // Nested members print through their own ToString. string.Format renders a null
            // argument as an empty string, so a missing member shows as nothing after its '='.
            return string.Format(
                "ServiceProfileVisualObject: Identifier={0}, Name={1}, Rpo={2}, History={3}, MaxJournalSize={4}, " +
                "TestInterval={5}, Description={6}, JournalWarningThresholdItem={7}, RetentionPolicy={8}, " +
                "RestorePointRange={9}, SchedulePeriodType={10}, ScheduleDayOfWeek={11}",
                this.Identifier,
                this.Name,
                this.Rpo,
                this.History,
                this.MaxJournalSize,
                this.TestInterval,
                this.Description,
                this.JournalWarningThresholdItem,
                this.RetentionPolicy,
                this.RestorePointRange,
                this.SchedulePeriodType,
                this.ScheduleDayOfWeek);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ServiceProfileVisualObject other)
        {
            // A null argument is unequal. Members of this instance are dereferenced below.
            if (other == null)
            {
                return false;
            }

            // Only Identifier, Name and Description go through EqualityUtil.SafeEquals. The other
            // nine members call Equals on this instance's value directly, so they must be non-null
            // here. If the other object has a null nested member, the typed Equals of the nested
            // class returns false for it.
            return EqualityUtil.SafeEquals(this.Identifier, other.Identifier) &&
                EqualityUtil.SafeEquals(this.Name, other.Name) &&
                this.Rpo.Equals(other.Rpo) &&
                this.History.Equals(other.History) &&
                this.MaxJournalSize.Equals(other.MaxJournalSize) &&
                this.TestInterval.Equals(other.TestInterval) &&
                EqualityUtil.SafeEquals(this.Description, other.Description) &&
                this.JournalWarningThresholdItem.Equals(other.JournalWarningThresholdItem) &&
                this.RetentionPolicy.Equals(other.RetentionPolicy) &&
                this.RestorePointRange.Equals(other.RestorePointRange) &&
                this.SchedulePeriodType.Equals(other.SchedulePeriodType) &&
                this.ScheduleDayOfWeek.Equals(other.ScheduleDayOfWeek);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and foreign types up front, so the as-cast below never
            // produces null.
            if (!(obj is ServiceProfileVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ServiceProfileVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // This mirrors Equals: the three members compared with SafeEquals hash through
            // Utils.SafeGetHashCode, and the rest call GetHashCode directly. Keep this member set
            // identical to the one in Equals.
            return Utils.SafeGetHashCode(this.Identifier) ^
                Utils.SafeGetHashCode(this.Name) ^
                this.Rpo.GetHashCode() ^
                this.History.GetHashCode() ^
                this.MaxJournalSize.GetHashCode() ^
                this.TestInterval.GetHashCode() ^
                Utils.SafeGetHashCode(this.Description) ^
                this.JournalWarningThresholdItem.GetHashCode() ^
                this.RetentionPolicy.GetHashCode() ^
                this.RestorePointRange.GetHashCode() ^
                this.SchedulePeriodType.GetHashCode() ^
                this.ScheduleDayOfWeek.GetHashCode();
        }

        /// <summary>
        /// Converts the current object into ZALROLIN ServiceProfileBackupInfo object
        /// </summary>
        /// <returns>a ServiceProfileBackupInfo object</returns>
        public ServiceProfileBackupInfo ConvertToServiceProfileBackupInfo()
        {
            // Only the three enum-like values reach ServiceProfileBackupInfo; their display names
            // are dropped. The argument order is range, period type, then day of week. All three
            // option objects must be non-null.
            return new ServiceProfileBackupInfo(
                    this.RestorePointRange.RestorePointRange,
                    this.SchedulePeriodType.SchedulePeriodType,
                    this.ScheduleDayOfWeek.DayOfWeek);
        }
    }
}
