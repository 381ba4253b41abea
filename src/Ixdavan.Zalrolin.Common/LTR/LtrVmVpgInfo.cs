/*
 * Pairs a VM with a VPG that holds its backups and gives the pair value equality, so it can serve
 * as a dictionary key or set element.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.LTR
{
    /// <summary>
    /// A VM and a VPG that holds backups of it; equal when both are equal.
    /// </summary>
    [DataContract, Serializable]
    public class LtrVmVpgInfo : IEquatable<LtrVmVpgInfo>
    {
        public LtrVmVpgInfo(NamedIdentifier<LtrVmIdentifier> vm, NamedIdentifier<ProtectionGroupIdentifier> vpg)
        {
            Vm = vm;
            Vpg = vpg;
        }

        [DataMember]
        public NamedIdentifier<LtrVmIdentifier> Vm { get; private set; }

        [DataMember]
        public NamedIdentifier<ProtectionGroupIdentifier> Vpg { get; private set; }

        public bool Equals(LtrVmVpgInfo other)
        {
            // The static object.Equals treats two nulls as equal and otherwise calls
            // NamedIdentifier's Equals override. As a result, pairs built from separate but equal
            // named identifiers compare equal.
            return other != null && Equals(Vm, other.Vm) && Equals(Vpg, other.Vpg);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LtrVmVpgInfo);
        }

        public override int GetHashCode()
        {
            // A null part contributes 0. Equal pairs have equal parts, so they also get equal
            // hashes.
            return (Vm?.GetHashCode() ?? 0) ^ (Vpg?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            return $"vm={Vm} vpg={Vpg}";
        }
    }
}
