/*
 * Requires the ReadVpg privilege on the protection group the identifier names; a null identifier
 * prints as none.
 */
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges
{
    public class ReadVpgRequiredPrivilege : RequiredPrivilege
    {
        public ReadVpgRequiredPrivilege(ProtectionGroupIdentifier identifier) : base(Privilege.ReadVpg, identifier)
        {
        }
    }
}
