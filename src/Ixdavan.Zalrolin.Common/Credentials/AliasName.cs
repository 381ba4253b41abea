using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Credentials
{
    /// <summary>
    /// Name of stored credentials.
    /// </summary>
    [DataContract]
    public class AliasName
    {
    }
}
