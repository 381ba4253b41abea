namespace Ixdavan.Infra.Concurrency.Utils
{
    /// <summary>
    /// Runs work items concurrently; the reflection caches hold one to send reflections to peers.
    /// </summary>
    public interface IConcurrencyUtils
    {
    }
}
