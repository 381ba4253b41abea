namespace Ixdavan.Infra.Concurrency.Locks
{
    /// <summary>
    /// A reader or writer lock taken on a site's reflection.
    /// </summary>
    public interface IReaderWriterLockWrapper
    {
    }
}
