/*
 * Carries one protection group row for the console list, with its identifier, name, alert status
 * and direction, and compares rows by value over all four so rows in the same state are equal.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

namespace Ixdavan.Zalrolin.Zcm.Interfaces
{
    /// <summary>
    /// One protection group row of the console's VPG list, as a site reports it.
    /// </summary>
    [DataContract, Serializable]
    public class VPGListItemDTO : IEquatable<VPGListItemDTO>
    {
        public VPGListItemDTO(ProtectionGroupIdentifier identifier, string name, ZcmProtectionGroupAlertStatus alertStatus, ZcmProtectionGroupStateVisual direction)
        {
            Identifier = identifier;
            Name = name;
            AlertStatus = alertStatus;
            Direction = direction;
        }

        [DataMember]
        public ProtectionGroupIdentifier Identifier { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public ZcmProtectionGroupAlertStatus AlertStatus { get; private set; }

        [DataMember]
        public ZcmProtectionGroupStateVisual Direction { get; private set; }

        public bool Equals(VPGListItemDTO other)
        {
            // The enums compare by value with Equals; the other two fields go through
            // EqualityUtil.SafeEquals, and a null other short-circuits to false.
            return other != null && EqualityUtil.SafeEquals(Identifier, other.Identifier) && EqualityUtil.SafeEquals(Name, other.Name) && AlertStatus.Equals(other.AlertStatus) && Direction.Equals(other.Direction);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as VPGListItemDTO);
        }

        public override int GetHashCode()
        {
            // Enum hash codes are their underlying values, so the two enums can cancel: Warning
            // (1) with Incoming (1) XORs to 0, the same as Normal (0) with Outgoing (0), leaving
            // the hash to identifier and name.
            return Utils.SafeGetHashCode(Identifier) ^ Utils.SafeGetHashCode(Name) ^ AlertStatus.GetHashCode() ^ Direction.GetHashCode();
        }

        public override string ToString()
        {
            return $"VPGListItemDTO: Identifier={Identifier} Name={Name} AlertStatus={AlertStatus} Direction={Direction}";
        }
    }
}
