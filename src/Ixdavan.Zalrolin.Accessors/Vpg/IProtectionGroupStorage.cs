/*
 * Answers questions about the VPGs this site keeps settings for, by identifier. The reads of a
 * single VPG take an identifier that must be known, and IsProtectionGroupExists tests for that
 * without throwing.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Accessors.Vpg
{
    /// <summary>
    /// The VPGs this site keeps settings for.
    /// </summary>
    public interface IProtectionGroupStorage
    {
        bool IsProtectionGroupExists(ProtectionGroupIdentifier identifier);

        IEnumerable<ProtectionGroupIdentifier> GetAllProtectionGroupIdentifiers();

        bool IsRecoveryProtectionGroup(ProtectionGroupIdentifier identifier);

        ProtectionGroupSettings GetProtectionGroupSettings(ProtectionGroupIdentifier identifier);

        string GetProtectionGroupName(ProtectionGroupIdentifier identifier);

        OwnersIdentifier GetProtectionGroupOwnersIdentifier(ProtectionGroupIdentifier identifier);
    }
}
