using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the history value and the display text for the drop down in the ServiceProfile screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmHistoryItemVisualObject : IEquatable<ZcmHistoryItemVisualObject>
    {
        /// <summary>
        /// Gets the History in minutes
        /// </summary>
        [DataMember]
        public uint HistoryInMinutes { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmHistoryItemVisualObject class
        /// </summary>
        /// <param name="historyInMinutes">the History</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmHistoryItemVisualObject(uint historyInMinutes, string displayName)
        {
            // HistoryInMinutes is unsigned, so negative values cannot occur. There is no upper
            // bound check.
            this.HistoryInMinutes = historyInMinutes;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmHistoryItemVisualObject: HistoryInMinutes={0} DisplayName={1}", this.HistoryInMinutes, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmHistoryItemVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Both the minutes and the display text must match, and DisplayName must be non-null
            // on this instance. The same minutes with different text count as different items.
            return this.HistoryInMinutes.Equals(other.HistoryInMinutes) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types, so the as-cast below never yields null.
            if (!(obj is ZcmHistoryItemVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmHistoryItemVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // uint.GetHashCode returns the value's bits. For example, 1440 minutes contributes
            // 1440, XORed with the display name's hash.
            return this.HistoryInMinutes.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
