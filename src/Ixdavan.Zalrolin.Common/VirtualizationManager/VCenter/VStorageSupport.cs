namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Whether a datastore supports storage acceleration; the names are the server's values.
    /// </summary>
    public enum VStorageSupport
    {
        vStorageSupported,
        vStorageUnsupported,
        vStorageUnknown
    }
}
