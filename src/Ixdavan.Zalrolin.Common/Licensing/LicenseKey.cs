using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Licensing
{
    /// <summary>
    /// A licence key as sites exchange it.
    /// </summary>
    [DataContract]
    public class LicenseKey
    {
    }
}
