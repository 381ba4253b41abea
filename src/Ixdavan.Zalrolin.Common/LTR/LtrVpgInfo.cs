/*
 * Holds one VPG entry of the LTR catalog as an immutable value with field-by-field equality. Equal
 * entries can therefore be deduplicated in hash sets and dictionaries.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.LTR
{
    /// <summary>
    /// A VPG as the LTR catalog lists it; equal when every field is equal.
    /// </summary>
    [DataContract, Serializable]
    public class LtrVpgInfo : IEquatable<LtrVpgInfo>
    {
        public LtrVpgInfo(ProtectionGroupIdentifier vpgIdentifier, string vpgName, string zorgName, bool isVpgExists, bool hasManageableSets)
        {
            VpgIdentifier = vpgIdentifier;
            VpgName = vpgName;
            ZorgName = zorgName;
            IsVpgExists = isVpgExists;
            HasManageableSets = hasManageableSets;
        }

        [DataMember]
        public ProtectionGroupIdentifier VpgIdentifier { get; private set; }

        [DataMember]
        public string VpgName { get; private set; }

        [DataMember]
        public string ZorgName { get; private set; }

        [DataMember]
        public bool IsVpgExists { get; private set; }

        [DataMember]
        public bool HasManageableSets { get; private set; }

        public bool Equals(LtrVpgInfo other)
        {
            // Names compare with string ==, which is ordinal and case-sensitive. The identifier
            // goes through the static object.Equals, so two null identifiers count as equal.
            return other != null && Equals(VpgIdentifier, other.VpgIdentifier) && VpgName == other.VpgName &&
                   ZorgName == other.ZorgName && IsVpgExists == other.IsVpgExists && HasManageableSets == other.HasManageableSets;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LtrVpgInfo);
        }

        public override int GetHashCode()
        {
            // ZorgName is left out of the hash, so two entries that differ only in organization
            // name are unequal but share a hash. The flags contribute the bit values 1 and 2, so
            // flipping IsVpgExists alone toggles the lowest bit of the result.
            return (VpgIdentifier?.GetHashCode() ?? 0) ^ (VpgName?.GetHashCode() ?? 0) ^ (IsVpgExists ? 1 : 0) ^ (HasManageableSets ? 2 : 0);
        }

        public override string ToString()
        {
            return $"{VpgIdentifier} ({VpgName}) zorg={ZorgName} exists={IsVpgExists} manageable={HasManageableSets}";
        }
    }
}
