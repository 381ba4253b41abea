/*
 * Manages one reader-writer lock per site. Callers create, delete and test for a lock by
 * SiteIdentifier, then obtain reader, upgradeable-reader, writer or upgrade-to-writer wrappers.
 */
using Ixdavan.Infra.Concurrency.Locks;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces
{
    public interface IReflectionLocksManager
    {
        void CreateLock(SiteIdentifier siteIdentifier);
        void DeleteLock(SiteIdentifier siteIdentifier);
        bool IsLockExists(SiteIdentifier siteIdentifier);
        IReaderWriterLockWrapper GetReaderLock(SiteIdentifier siteIdentifier);
        IReaderWriterLockWrapper GetUpgradeableReaderLock(SiteIdentifier siteIdentifier);
        IReaderWriterLockWrapper GetWriterLock(SiteIdentifier siteIdentifier);
        IReaderWriterLockWrapper GetUpgradeToWriterLock(SiteIdentifier siteIdentifier);
    }
}
