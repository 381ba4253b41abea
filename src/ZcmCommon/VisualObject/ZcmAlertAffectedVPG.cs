using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

namespace ZcmCommon.VisualObject
{
    /// <summary>
    /// Contains the attributes of the VPG affected by an alert.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmAlertAffectedVPG
    {
        /// <summary>
        /// Gets the VPG identifier
        /// </summary>
        [DataMember]
        public ProtectionGroupIdentifier Identifier { get; private set; }

        /// <summary>
        /// Gets the VPG name
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Gets a sample of the VPG's VM
        /// </summary>
        [DataMember]
        public VMIdentifier SampleVM { get; private set; }

        /// <summary>
        /// Gets a string representing the direction (Outgoing/Incoming)
        /// </summary>
        [DataMember]
        public ZcmProtectionGroupStateVisual Direction { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmAlertAffectedVPG class
        /// </summary>
        /// <param name="identifier">the VPG Identifier</param>
        /// <param name="name">the VPG VpgName</param>
        /// <param name="sampleVM">a sample of the VPGs VM</param>
        /// <param name="direction">the ZcmProtectionGroupStateVisual</param>
        public ZcmAlertAffectedVPG(ProtectionGroupIdentifier identifier, string name, VMIdentifier sampleVM, ZcmProtectionGroupStateVisual direction)
        {
            // Stored as given. Equals compares these values, so two instances describing the
            // same protection group are equal.
            this.Identifier = identifier;
            this.Name = name;
            this.SampleVM = sampleVM;
            this.Direction = direction;
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>the object's string conversion</returns>
        public override string ToString()
        {
            // Used for logging only. Direction prints through its own ToString.
            return string.Format("Id={0} Name={1} sampleVM={2} Direction={3}", this.Identifier, this.Name, this.SampleVM, this.Direction);
        }

        /// <summary>
        /// Determines whether the specified object describes the same affected VPG
        /// </summary>
        /// <param name="obj">the object to compare with</param>
        /// <returns>true if all attributes are equal</returns>
        public override bool Equals(object obj)
        {
            ZcmAlertAffectedVPG other = obj as ZcmAlertAffectedVPG;
            if (other == null)
            {
                return false;
            }

            return object.Equals(this.Identifier, other.Identifier)
                && string.Equals(this.Name, other.Name)
                && object.Equals(this.SampleVM, other.SampleVM)
                && this.Direction == other.Direction;
        }

        /// <summary>
        /// Gets a hash code based on the object's attributes
        /// </summary>
        /// <returns>the hash code</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = (hash * 31) + (this.Identifier?.GetHashCode() ?? 0);
                hash = (hash * 31) + (this.Name?.GetHashCode() ?? 0);
                hash = (hash * 31) + (this.SampleVM?.GetHashCode() ?? 0);
                hash = (hash * 31) + this.Direction.GetHashCode();
                return hash;
            }
        }
    }
}
