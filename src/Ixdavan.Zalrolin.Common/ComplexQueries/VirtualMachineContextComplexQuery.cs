using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries
{
    /// <summary>
    /// Context of a VM on the local site.
    /// </summary>
    [DataContract]
    public class VirtualMachineContextComplexQuery
    {
    }
}
