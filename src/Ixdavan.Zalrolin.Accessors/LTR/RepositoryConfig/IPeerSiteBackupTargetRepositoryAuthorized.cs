using Ixdavan.Storage.Interfaces;

namespace Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig
{
    /// <summary>
    /// The peer-site repositories behind the peer view and manage privileges.
    /// </summary>
    public interface IPeerSiteBackupTargetRepositoryAuthorized : IPeerSiteBackupTargetRepository
    {
    }
}
