/*
 * Requires the ViewBackupRepository privilege on the repository the identifier names, storing the
 * identifier unchecked.
 */
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges
{
    public class ViewBackupRepositoryRequiredPrivilege : RequiredPrivilege
    {
        public ViewBackupRepositoryRequiredPrivilege(RepositoryIdentifier identifier) : base(Privilege.ViewBackupRepository, identifier)
        {
        }
    }
}
