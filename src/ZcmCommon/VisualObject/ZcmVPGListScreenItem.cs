/*
 * Pairs one protection group list row with a GUI host, port and session identifier. The four
 * values are readonly fields, set once by the constructor and serialized as data members. Equals
 * and GetHashCode use the same four fields, so equal items always hash alike.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Zcm.Interfaces;
using Ixdavan.Common.RolesAndPermissions;

namespace ZcmCommon.VisualObject
{
    [Serializable]
    [DataContract]
    public class ZcmVPGListScreenItem : IEquatable<ZcmVPGListScreenItem>
    {
        public ZcmVPGListScreenItem(VPGListItemDTO vpgListScreenItem, string guiHost,
            int guiPort, SessionIdentifier sessionIdentifier)
        {
            VPGListScreenItem = vpgListScreenItem;
            GuiHost = guiHost;
            GuiPort = guiPort;
            SessionIdentifier = sessionIdentifier;
        }

        [DataMember]
        public readonly VPGListItemDTO VPGListScreenItem;

        [DataMember]
        public readonly string GuiHost;

        [DataMember]
        public readonly int GuiPort;

        [DataMember]
        public readonly SessionIdentifier SessionIdentifier;

        public bool Equals(ZcmVPGListScreenItem other)
        {
            // The row DTO is compared with its own Equals, while the session, host and port go
            // through SafeEquals.
            return other != null && VPGListScreenItem.Equals(other.VPGListScreenItem) &&
                   SessionIdentifier.SafeEquals(other.SessionIdentifier) &&
                   GuiHost.SafeEquals(other.GuiHost) && GuiPort.SafeEquals(other.GuiPort);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ZcmVPGListScreenItem);
        }

        public override int GetHashCode()
        {
            // XOR of the same four fields that Equals compares.
            return VPGListScreenItem.GetHashCode() ^ SessionIdentifier.SafeGetHashCode() ^ GuiHost.SafeGetHashCode() ^
                   GuiPort.SafeGetHashCode();
        }

        public override string ToString()
        {
            return $"ZcmVPGListScreenItem: VPGListScreenItem={VPGListScreenItem}, " +
                   $"SessionIdentifier={SessionIdentifier}, GuiHost={GuiHost},  GuiPort={GuiPort}";
        }
    }
}
