/*
 * Requires the ManageBackupRepository privilege on the repository the identifier names; the
 * identifier is stored as given and may be null.
 */
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges
{
    public class ManageBackupRepositoryRequiredPrivilege : RequiredPrivilege
    {
        public ManageBackupRepositoryRequiredPrivilege(RepositoryIdentifier identifier) : base(Privilege.ManageBackupRepository, identifier)
        {
        }
    }
}
