/*
 * Wraps the list of protection group rows shown on the VPG list screen. The list is kept as
 * passed, not copied, so edits made by the caller change this object's equality and hash. Equals
 * compares the lists with EqualityUtil.EqualLists, and the hash comes from EnumerableGetHashCode
 * over the same list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace ZcmCommon.VisualObject
{
    [Serializable]
    [DataContract]
    public class ZcmVPGListScreenVisualObject : IEquatable<ZcmVPGListScreenVisualObject>
    {
        public ZcmVPGListScreenVisualObject(List<ZcmVPGListScreenItem> protectionGroups)
        {
            ProtectionGroups = protectionGroups;
        }

        [DataMember]
        public List<ZcmVPGListScreenItem> ProtectionGroups { get; private set; }

        public bool Equals(ZcmVPGListScreenVisualObject other)
        {
            return other != null && EqualityUtil.EqualLists(ProtectionGroups, other.ProtectionGroups);
        }

        public override bool Equals(object obj)
        {
            // Null or another type becomes null through as, and the typed Equals then returns
            // false.
            return Equals(obj as ZcmVPGListScreenVisualObject);
        }

        public override int GetHashCode()
        {
            return ProtectionGroups.EnumerableGetHashCode();
        }

        public override string ToString()
        {
            return $"VPGListScreenVisualObject: VPGs={ProtectionGroups.ListAsString()}";
        }
    }
}
