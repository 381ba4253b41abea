/*
 * Requires the ViewPeerBackupRepository privilege on the repository the identifier names; ToString
 * shows it as "ViewPeerBackupRepository on" followed by the identifier.
 */
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges
{
    public class ViewPeerBackupRepositoryRequiredPrivilege : RequiredPrivilege
    {
        public ViewPeerBackupRepositoryRequiredPrivilege(RepositoryIdentifier identifier) : base(Privilege.ViewPeerBackupRepository, identifier)
        {
        }
    }
}
