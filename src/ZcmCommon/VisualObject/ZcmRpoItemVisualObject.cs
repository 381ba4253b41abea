using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the RPO in seconds and the display text for the drop down in the Create VPG screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmRpoItemVisualObject : IEquatable<ZcmRpoItemVisualObject>
    {
        /// <summary>
        /// Gets the RPO in seconds
        /// </summary>
        [DataMember]
        public uint RpoInSeconds { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmRpoItemVisualObject class
        /// </summary>
        /// <param name="rpoInSeconds">the RpoInSeconds</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmRpoItemVisualObject(uint rpoInSeconds, string displayName)
        {
            // RPO is held in whole seconds and is unsigned, so it cannot be negative. No range
            // check is applied.
            this.RpoInSeconds = rpoInSeconds;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmRpoItemVisualObject: RpoInSeconds={0} DisplayName={1}", this.RpoInSeconds, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmRpoItemVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // The same seconds with a different display text is unequal. DisplayName must be
            // non-null on this instance.
            return this.RpoInSeconds.Equals(other.RpoInSeconds) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmRpoItemVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmRpoItemVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The uint hashes as its value. For example, 300 seconds contributes 300, XORed with
            // the display name's hash.
            return this.RpoInSeconds.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
