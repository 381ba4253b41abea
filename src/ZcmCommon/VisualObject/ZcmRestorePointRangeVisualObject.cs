using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

    /// <summary>
    /// Contains the ZcmRestorePointRangeType value and the display text for the option
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmRestorePointRangeVisualObject : IEquatable<ZcmRestorePointRangeVisualObject>
    {
        /// <summary>
        /// Gets the ZcmRestorePointRangeType value
        /// </summary>
        [DataMember]
        public ZcmRestorePointRangeType RestorePointRange { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmRestorePointRangeVisualObject class
        /// </summary>
        /// <param name="restorePointRange">the RestorePointRange value</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmRestorePointRangeVisualObject(ZcmRestorePointRangeType restorePointRange, string displayName)
        {
            // The range value is later passed unchanged into ServiceProfileBackupInfo by
            // ServiceProfileVisualObject.ConvertToServiceProfileBackupInfo.
            this.RestorePointRange = restorePointRange;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmRestorePointRangeVisualObject: RestorePointRange={0} DisplayName={1}", this.RestorePointRange, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmRestorePointRangeVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Both the range value and the display text must match. DisplayName must be non-null
            // on this instance.
            return this.RestorePointRange.Equals(other.RestorePointRange) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmRestorePointRangeVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmRestorePointRangeVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The enum value's hash is XORed with the display name's hash, consistent with the two
            // members compared in Equals.
            return this.RestorePointRange.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
