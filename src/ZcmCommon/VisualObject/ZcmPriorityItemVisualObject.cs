using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Common.Protection;

    /// <summary>
    /// Contains the priority value and the display text for the drop down in the Create VPG screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmPriorityItemVisualObject : IEquatable<ZcmPriorityItemVisualObject>
    {
        /// <summary>
        /// Gets the priority
        /// </summary>
        [DataMember]
        public ProtectionGroupPriority Priority { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmPriorityItemVisualObject class
        /// </summary>
        /// <param name="priority">the ProtectionGroupPriority</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmPriorityItemVisualObject(ProtectionGroupPriority priority, string displayName)
        {
            // The priority and its display text are stored together without validation.
            this.Priority = priority;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmPriorityItemVisualObject: Priority={0} DisplayName={1}", this.Priority, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmPriorityItemVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Priority is compared with its own Equals, and DisplayName must be non-null on this
            // instance. The same priority with a different display text is unequal.
            return this.Priority.Equals(other.Priority) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmPriorityItemVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmPriorityItemVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // Equal priorities hash equally, and DisplayName's hash is XORed in. Any change to
            // Equals must be reflected here.
            return this.Priority.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
