namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Stored data of one protection group, as read for synchronization.
    /// </summary>
    public interface IProtectionGroupStorageObject
    {
    }
}
