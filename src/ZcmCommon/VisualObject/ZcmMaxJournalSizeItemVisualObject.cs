using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the MaxJournalSize value and the display text for the drop down in the ServiceProfile screen
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmMaxJournalSizeItemVisualObject : IEquatable<ZcmMaxJournalSizeItemVisualObject>
    {
        /// <summary>
        /// Gets the MaxJournalSize in percent
        /// </summary>
        [DataMember]
        public uint MaxJournalSizeInPercent { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmMaxJournalSizeItemVisualObject class
        /// </summary>
        /// <param name="maxJournalSizeInPercent">the MaxJournalSizeInPercent</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmMaxJournalSizeItemVisualObject(uint maxJournalSizeInPercent, string displayName)
        {
            // The value is unsigned and is not range-checked, so a percentage above 100 is stored
            // as given.
            this.MaxJournalSizeInPercent = maxJournalSizeInPercent;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmMaxJournalSizeItemVisualObject: MaxJournalSizeInPercent={0} DisplayName={1}", this.MaxJournalSizeInPercent, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmMaxJournalSizeItemVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Both the percentage and the display text must match. DisplayName must be non-null on
            // this instance.
            return this.MaxJournalSizeInPercent.Equals(other.MaxJournalSizeInPercent) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmMaxJournalSizeItemVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmMaxJournalSizeItemVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The uint hashes as itself. For example, 10 percent contributes 10, XORed with the
            // display name's hash.
            return this.MaxJournalSizeInPercent.GetHashCode() ^ this.DisplayName.GetHashCode();
        }
    }
}
