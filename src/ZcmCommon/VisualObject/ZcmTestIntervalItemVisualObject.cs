using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the TestInterval value and the display text for the drop down in the ServiceProfile screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmTestIntervalItemVisualObject : IEquatable<ZcmTestIntervalItemVisualObject>
    {
        /// <summary>
        /// Gets the TestInterval
        /// </summary>
        [DataMember]
        public uint TestIntervalInMinutes { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmTestIntervalItemVisualObject class
        /// </summary>
        /// <param name="testIntervalInMinutes">the TestIntervalInMinutes</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmTestIntervalItemVisualObject(uint testIntervalInMinutes, string displayName)
        {
            // The interval is held in whole minutes and is unsigned. No range check is applied.
            this.TestIntervalInMinutes = testIntervalInMinutes;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmTestIntervalItemVisualObject: TestIntervalInMinutes={0} DisplayName={1}", this.TestIntervalInMinutes, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmTestIntervalItemVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Both the minutes and the display text must match. DisplayName must be non-null on
            // this instance.
            return this.TestIntervalInMinutes.Equals(other.TestIntervalInMinutes) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmTestIntervalItemVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmTestIntervalItemVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The uint hashes as its value. For example, 43200 minutes contributes 43200, XORed
            // with the display name's hash.
            return this.TestIntervalInMinutes.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
