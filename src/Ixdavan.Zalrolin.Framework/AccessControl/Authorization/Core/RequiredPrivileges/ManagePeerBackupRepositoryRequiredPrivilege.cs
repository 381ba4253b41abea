/*
 * Requires the ManagePeerBackupRepository privilege on the repository the identifier names; the
 * identifier is stored as given, unchecked.
 */
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges
{
    public class ManagePeerBackupRepositoryRequiredPrivilege : RequiredPrivilege
    {
        public ManagePeerBackupRepositoryRequiredPrivilege(RepositoryIdentifier identifier) : base(Privilege.ManagePeerBackupRepository, identifier)
        {
        }
    }
}
