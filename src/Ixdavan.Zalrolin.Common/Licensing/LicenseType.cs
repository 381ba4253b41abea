using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Licensing
{
    /// <summary>
    /// Type of a licence.
    /// </summary>
    [DataContract]
    public enum LicenseType
    {
    }
}
