namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core
{
    /// <summary>
    /// What a role may do.
    /// </summary>
    public enum Privilege
    {
        ReadVpg,
        ViewBackupRepository,
        ManageBackupRepository,
        ViewPeerBackupRepository,
        ManagePeerBackupRepository
    }
}
