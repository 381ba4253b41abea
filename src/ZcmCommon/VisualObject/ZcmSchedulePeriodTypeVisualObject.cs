using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

    /// <summary>
    /// Contains the ZcmSchedulePeriodType value and the display text for the option
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmSchedulePeriodTypeVisualObject
    {
        /// <summary>
        /// Gets the SchedulePeriodType value
        /// </summary>
        [DataMember]
        public ZcmSchedulePeriodType SchedulePeriodType { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmSchedulePeriodTypeVisualObject class
        /// </summary>
        /// <param name="schedulePeriodType">the SchedulePeriodType value</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmSchedulePeriodTypeVisualObject(ZcmSchedulePeriodType schedulePeriodType, string displayName)
        {
            // The period type is later passed unchanged into ServiceProfileBackupInfo. The display
            // text is for the screen only.
            this.SchedulePeriodType = schedulePeriodType;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmSchedulePeriodTypeVisualObject: SchedulePeriodType={0} DisplayName={1}",
                                 this.SchedulePeriodType,
                                 this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmSchedulePeriodTypeVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // This class does not declare IEquatable, so collections reach this method through
            // Equals(object). Both members must match, and DisplayName must be non-null on this
            // instance.
            return this.SchedulePeriodType.Equals(other.SchedulePeriodType) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmSchedulePeriodTypeVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmSchedulePeriodTypeVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The enum hash is XORed with the display name's hash, consistent with the two members
            // compared in Equals.
            return this.SchedulePeriodType.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
