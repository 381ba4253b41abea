/*
 * Builds a partitions provider for a single disk content provider.
 */
namespace CommonFsSharp.Interfaces
{
    public interface IPartitionsProviderFactory
    {
        IPartitionsProvider Create(IDiskContentProvider contentProvider);
    }
}
