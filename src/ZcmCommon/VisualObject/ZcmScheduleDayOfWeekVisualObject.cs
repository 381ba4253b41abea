using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the ZcmScheduleDayOfWeek value and the display text for the option
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmScheduleDayOfWeekVisualObject
    {
        /// <summary>
        /// Gets the DayOfWeek value
        /// </summary>
        [DataMember]
        public DayOfWeek DayOfWeek { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmScheduleDayOfWeekVisualObject class
        /// </summary>
        /// <param name="dayOfWeek">the DayOfWeek value</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmScheduleDayOfWeekVisualObject(DayOfWeek dayOfWeek, string displayName)
        {
            // DayOfWeek is System.DayOfWeek, which runs from Sunday = 0 to Saturday = 6. It is
            // later passed unchanged into ServiceProfileBackupInfo.
            this.DayOfWeek = dayOfWeek;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmScheduleDayOfWeekVisualObject: DayOfWeek={0} DisplayName={1}", this.DayOfWeek, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmScheduleDayOfWeekVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // This class does not declare IEquatable, so generic collections reach this method
            // through Equals(object). DisplayName must be non-null on this instance.
            return this.DayOfWeek.Equals(other.DayOfWeek) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmScheduleDayOfWeekVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmScheduleDayOfWeekVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // An enum hashes as its underlying value. For example, Monday contributes 1, XORed
            // with the display name's hash.
            return this.DayOfWeek.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
