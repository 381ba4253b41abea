using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the JournalWarningThreshold value and the display text for the drop down in the ServiceProfile screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmJournalWarningThresholdItemVisualObject : IEquatable<ZcmJournalWarningThresholdItemVisualObject>
    {
        /// <summary>
        /// Gets the JournalWarningThreshold value
        /// </summary>
        [DataMember]
        public uint JournalWarningThresholdInPercent { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmJournalWarningThresholdItemVisualObject class
        /// </summary>
        /// <param name="warningThresholdInPercent">the JournalWarningThreshold value</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmJournalWarningThresholdItemVisualObject(uint warningThresholdInPercent, string displayName)
        {
            // The parameter name differs from the property it fills. The value is unsigned, and
            // nothing limits it to 100, so any uint is accepted.
            this.JournalWarningThresholdInPercent = warningThresholdInPercent;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmJournalWarningThresholdItemVisualObject: JournalWarningThresholdInPercent={0} DisplayName={1}", this.JournalWarningThresholdInPercent, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmJournalWarningThresholdItemVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality needs the same percentage and the same display text. DisplayName must be
            // non-null on this instance.
            return this.JournalWarningThresholdInPercent.Equals(other.JournalWarningThresholdInPercent) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmJournalWarningThresholdItemVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmJournalWarningThresholdItemVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The percentage hashes as its own value. For example, 80 contributes 80, XORed with
            // the display name's hash.
            return this.JournalWarningThresholdInPercent.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
