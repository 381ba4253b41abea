using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// Configuration of a VM.
    /// </summary>
    [DataContract]
    public class VMConfiguration
    {
    }
}
