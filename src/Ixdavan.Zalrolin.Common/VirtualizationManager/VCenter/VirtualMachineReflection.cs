using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Reflection of a VM.
    /// </summary>
    [DataContract]
    public class VirtualMachineReflection
    {
    }
}
