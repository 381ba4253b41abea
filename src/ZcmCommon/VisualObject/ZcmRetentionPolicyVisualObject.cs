namespace ZcmCommon.VisualObject
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

    /// <summary>
    /// Contains the retention policy value and the display text for the drop down in the Service Profile screen.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmRetentionPolicyVisualObject : IEquatable<ZcmRetentionPolicyVisualObject>
    {
        /// <summary>
        /// The retention policy values of ServiceProfile
        /// </summary>
        public enum ZcmVQRetentionPolicyEnum
        {
            /// <summary>
            /// Standard is the only member. Both converters below map only Standard and throw for
            /// anything else, so a new member here needs a case in each of them.
            /// </summary>
            Standard = 0,
        }

        /// <summary>
        /// Gets the RetentionPolicy value
        /// </summary>
        [DataMember]
        public ZcmVQRetentionPolicyEnum RetentionPolicy { get; private set; }

        /// <summary>
        /// Gets the display name in the screen
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmRetentionPolicyVisualObject class
        /// </summary>
        /// <param name="retentionPolicy">the RetentionPolicy value</param>
        /// <param name="displayName">the ZcmDisplayName</param>
        public ZcmRetentionPolicyVisualObject(ZcmServiceProfileRetentionPolicyEnum retentionPolicy, string displayName)
        {
            // The conversion throws InvalidEnumArgumentException for any policy other than
            // Standard, so construction fails for such input. Deserialization skips this
            // constructor and keeps whatever value arrives.
            this.RetentionPolicy = ConvertToVQRetentionPolicyEnum(retentionPolicy);
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmRetentionPolicyVisualObject: RetentionPolicy={0} DisplayName={1}", this.RetentionPolicy, this.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ZcmRetentionPolicyVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // The policy and the display text must both match. DisplayName must be non-null on
            // this instance.
            return this.RetentionPolicy.Equals(other.RetentionPolicy) && this.DisplayName.Equals(other.DisplayName);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The is-check rejects null and other types before the as-cast.
            if (!(obj is ZcmRetentionPolicyVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ZcmRetentionPolicyVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // The enum hash is XORed with the display name's hash, matching the members compared
            // in Equals.
            return this.RetentionPolicy.GetHashCode() ^ this.DisplayName.GetHashCode();
        }

        /// <summary>
        /// Converts the ServiceProfileZcmRetentionPolicy to VQ retention policy
        /// </summary>
        /// <param name="retentionPolicy">the ServiceProfileZcmRetentionPolicy value</param>
        /// <returns>the VQ retention policy value</returns>
        public static ZcmVQRetentionPolicyEnum ConvertToVQRetentionPolicyEnum(ZcmServiceProfileRetentionPolicyEnum retentionPolicy)
        {
            // The overload is chosen by argument type. This one maps the service-profile enum to
            // the VQ enum.
            switch (retentionPolicy)
            {
                case ZcmServiceProfileRetentionPolicyEnum.Standard:
                    return ZcmVQRetentionPolicyEnum.Standard;
                default:
                    throw new InvalidEnumArgumentException("Invalid ServiceProfileRetentionPolicyEnum value for VQ");
            }
        }

        /// <summary>
        /// Converts the VQ retention policy to ServiceProfileZcmRetentionPolicy
        /// </summary>
        /// <param name="retentionPolicy">the VQ retention policy value</param>
        /// <returns>the ServiceProfileZcmRetentionPolicy value</returns>
        public static ZcmServiceProfileRetentionPolicyEnum ConvertToVQRetentionPolicyEnum(ZcmVQRetentionPolicyEnum retentionPolicy)
        {
            // This has the same name but converts in the opposite direction. It is selected when
            // the argument is a ZcmVQRetentionPolicyEnum.
            switch (retentionPolicy)
            {
                case ZcmVQRetentionPolicyEnum.Standard:
                    return ZcmServiceProfileRetentionPolicyEnum.Standard;
                default:
                    throw new InvalidEnumArgumentException("Invalid VQRetentionPolicyEnum value for ServiceProfile");
            }
        }
    }
}
