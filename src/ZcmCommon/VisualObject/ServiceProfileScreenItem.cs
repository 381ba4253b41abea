namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Common.ServiceProfiles;
    using Ixdavan.Zalrolin.Zcm.Interfaces;

    /// <summary>
    /// Represents a single Service Profile item in the ServiceProfileScreenVisualObject
    /// </summary>
    [DataContract]
    [Serializable]
    public class ServiceProfileScreenItem : IEquatable<ServiceProfileScreenItem>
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
        /// Gets the Service Profile IsDefault
        /// </summary>
        [DataMember]
        public bool IsDefault { get; private set; }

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
        public string RestorePointRange { get; private set; }

        /// <summary>
        /// Gets the Service Profile SchedulePeriodPattern
        /// </summary>
        [DataMember]
        public string SchedulePeriodPattern { get; private set; }

        /// <summary>
        /// Gets the Service Profile ScheduleDayOfWeek
        /// </summary>
        [DataMember]
        public string ScheduleDayOfWeek { get; private set; }

        /// <summary>
        /// Gets the Service Profile SchedulePeriodType
        /// </summary>
        [DataMember]
        public string SchedulePeriodType { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceProfileScreenItem" /> class.
        /// </summary>
        /// <param name="identifier">the ServiceProfileIdentifier</param>
        /// <param name="name">the ServiceProfileName</param>
        /// <param name="rpo">the ServiceProfileRpo</param>
        /// <param name="history">the ServiceProfileHistory</param>
        /// <param name="maxJournalSize">the ServiceProfileMaxJournalSize</param>
        /// <param name="testInterval">the ServiceProfileTestInterval</param>
        /// <param name="description">the ServiceProfileDescription</param>
        /// <param name="isDefault">the ServiceProfileIsDefault</param>
        /// <param name="journalWarningThresholdItem">the ServiceProfileJournalWarningThresholdItem</param>
        /// <param name="retentionPolicy">the ServiceProfileRetentionPolicy</param>
        /// <param name="restorePointRange">the ServiceProfileRestorePointRange</param>
        /// <param name="schedulePeriodPattern">the ServiceProfileSchedulePeriodPattern</param>
        /// <param name="scheduleDayOfWeek">the ServiceProfileScheduleDayOfWeek</param>
        /// <param name="schedulePeriodType">the ServiceProfileSchedulePeriodType</param>
        public ServiceProfileScreenItem(
            ServiceProfileIdentifier identifier,
            string name,
            ZcmRpoItemVisualObject rpo,
            ZcmHistoryItemVisualObject history,
            ZcmMaxJournalSizeItemVisualObject maxJournalSize,
            ZcmTestIntervalItemVisualObject testInterval,
            string description,
            bool isDefault,
            ZcmJournalWarningThresholdItemVisualObject journalWarningThresholdItem,
            ZcmRetentionPolicyVisualObject retentionPolicy,
            string restorePointRange,
            string schedulePeriodPattern,
            string scheduleDayOfWeek,
            string schedulePeriodType)
        {
            // Values are stored exactly as passed, with no null checks. Equals and GetHashCode
            // call methods on almost every member, so all of them except IsDefault must be
            // non-null. The three schedule members here are plain strings, unlike the option
            // objects held by ServiceProfileVisualObject. When DataContractSerializer deserializes
            // this object, it fills the private setters without running this constructor.
            this.Identifier = identifier;
            this.Name = name;
            this.Rpo = rpo;
            this.History = history;
            this.MaxJournalSize = maxJournalSize;
            this.TestInterval = testInterval;
            this.Description = description;
            this.IsDefault = isDefault;
            this.JournalWarningThresholdItem = journalWarningThresholdItem;
            this.RetentionPolicy = retentionPolicy;
            this.RestorePointRange = restorePointRange;
            this.SchedulePeriodPattern = schedulePeriodPattern;
            this.ScheduleDayOfWeek = scheduleDayOfWeek;
            this.SchedulePeriodType = schedulePeriodType;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ServiceProfileScreenItem other)
        {
            // A null argument is unequal. The members of this instance, however, are dereferenced
            // below without any check.
            if (other == null)
            {
                return false;
            }

            // All fourteen members must match. String members use string.Equals, which is ordinal
            // and case-sensitive. Nested items compare both their value and their DisplayName, so
            // two profiles with the same RPO seconds but different display text are unequal.
            return this.Identifier.Equals(other.Identifier) &&
                this.Name.Equals(other.Name) &&
                this.Rpo.Equals(other.Rpo) &&
                this.History.Equals(other.History) &&
                this.MaxJournalSize.Equals(other.MaxJournalSize) &&
                this.TestInterval.Equals(other.TestInterval) &&
                this.Description.Equals(other.Description) &&
                this.IsDefault.Equals(other.IsDefault) &&
                this.JournalWarningThresholdItem.Equals(other.JournalWarningThresholdItem) &&
                this.RetentionPolicy.Equals(other.RetentionPolicy) &&
                this.RestorePointRange.Equals(other.RestorePointRange) &&
                this.SchedulePeriodPattern.Equals(other.SchedulePeriodPattern) &&
                this.ScheduleDayOfWeek.Equals(other.ScheduleDayOfWeek) &&
                this.SchedulePeriodType.Equals(other.SchedulePeriodType);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Anything that is not a ServiceProfileScreenItem, including null, turns into null
            // through the as-cast and returns false from the typed overload.
            return this.Equals(obj as ServiceProfileScreenItem);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The hash covers twelve of the fourteen members and leaves out ScheduleDayOfWeek and
            // SchedulePeriodType. Equal items still hash equal, but items that differ only in
            // schedule share a hash. A member added to the hash must also be compared in Equals.
            // IsDefault adds 1 when true and 0 when false.
            return this.Identifier.GetHashCode() ^
                this.Name.GetHashCode() ^
                this.Rpo.GetHashCode() ^
                this.History.GetHashCode() ^
                this.MaxJournalSize.GetHashCode() ^
                this.TestInterval.GetHashCode() ^
                this.Description.GetHashCode() ^
                this.IsDefault.GetHashCode() ^
                this.JournalWarningThresholdItem.GetHashCode() ^
                this.RetentionPolicy.GetHashCode() ^
                this.RestorePointRange.GetHashCode() ^
                this.SchedulePeriodPattern.GetHashCode();
        }
    }
}
