namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// A datastore file path and its size in bytes (0 when unknown).
    /// </summary>
    public class BasicFileAndSize
    {
        public BasicFileAndSize(string path, ulong size)
        {
            Path = path;
            Size = size;
        }

        public string Path { get; private set; }
        public ulong Size { get; private set; }
    }
}
